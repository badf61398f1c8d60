/*
 * Handles every E-key interaction by casting a ray from the camera each frame and branching on the
 * tag of the collider it hits. Each branch reads and writes static SaveScript flags, which are the
 * state shared with other scripts such as the crowbar arm. Those flags set the puzzle order: pried
 * planks unlock the windowed door, which allows breaking the power box lock, while the lever,
 * Patrick, ladder, wrench and bucket advance other steps. Coroutines hold state changes back until
 * animations or cutscenes have had time to play.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SandyPickups : MonoBehaviour
{
    [SerializeField] Transform playerCameraTransform;
    [SerializeField] float Distance = 4;
    [SerializeField] LayerMask pickUpLayerMask;
    [SerializeField] GameObject Crosshairs;
    /// <summary>
    /// Current ray length. It starts at Distance and grows to 1000 while an interactable is in
    /// view, so the player can step back without losing the target. It returns to Distance on the
    /// first frame that finds nothing interactable.
    /// </summary>
    float RayDistance;
    RaycastHit hit;
    /// <summary>
    /// Recomputed each frame. It drives the crosshair and the ray length at the end of Update.
    /// </summary>
    bool CanSeePickup;
    /// <summary>
    /// Ensures CutsceneIsPlaying is raised only on the first Patrick interaction.
    /// </summary>
    bool PatrickConvoLoopBreak;

    //Power Box
    [SerializeField] GameObject PowerBoxDoor;
    Animator PowerBoxAnim;

    //Lever
    [SerializeField] GameObject Lever;
    Animator LeverAnim;
    /// <summary>
    /// Makes the power lever usable once. Later presses do nothing.
    /// </summary>
    bool LeverBeenUsed;

    //Lock
    [SerializeField] GameObject Lock;
    Rigidbody LockPB;
    [SerializeField] GameObject LockPivot;
    Animator LockPivotAnim;

    //Audio
    [SerializeField] GameObject LockPowerBox;
    AudioSource LockPBSound;
    [SerializeField] GameObject LeverS;
    AudioSource LeverSound;
    [SerializeField] GameObject PBDoor;
    AudioSource PBDoorSound;
    [SerializeField] GameObject LockBreakSound;

    //Explosion
    [SerializeField] GameObject Embers;
    [SerializeField] GameObject Smoke;
    [SerializeField] GameObject Smoke2;


    //Planks
    [SerializeField] GameObject Plank1;
    [SerializeField] GameObject Plank2;
    [SerializeField] GameObject Plank3;
    Rigidbody Plank1Rigid;
    Rigidbody Plank2Rigid;
    Rigidbody Plank3Rigid;
    int plankCounter;

    //Window Door
    [SerializeField] GameObject WinDoor;
    Animator WinDoorAnim;
    [SerializeField] GameObject WinDoorSound;
    AudioSource WinDoorAudio;
    /// <summary>
    /// The door sound plays only on the first successful opening, while the open triggers fire on
    /// every press.
    /// </summary>
    bool WinDoorAudioPlayed;

    //Crowbar
    [SerializeField] GameObject Crowbar;
    /// <summary>
    /// CrowbarLoopBreaker lets the pickup grant the crowbar once. CrowbarLoopBreaker2 lets the
    /// ladder take it away once.
    /// </summary>
    bool CrowbarLoopBreaker;
    bool CrowbarLoopBreaker2;


    //Cutscene
    [SerializeField] GameObject FreePatrickTimeline;

    //Saw
    [SerializeField] GameObject Saw;
    Animator SawAnim;

    //Dinning door
    [SerializeField] GameObject Handle;
    Animator HandleAnim;
    [SerializeField] GameObject DinningDoor;
    Animator DinningDoorAnim;
    [SerializeField] GameObject DoorHandle;
    AudioSource DoorHandleSound;
    [SerializeField] GameObject CrowbarPickUpSound;

    //Lestger
    [SerializeField] GameObject ShelfAnimator;
    Animator ShelfAnimatorAnim;
    /// <summary>
    /// Toggle state of the handprint shelf. The ladder also resets it to closed.
    /// </summary>
    bool ShelfIsOpen;

    [SerializeField] GameObject SandyShelfVoiceline;
    AudioSource SandyShelfVoicelineS;
    [SerializeField] AudioSource ShelfDragS;

    //Second Shelf
    bool Shelf2IsOpen;
    [SerializeField] GameObject ShelfAnimator2nd;
    Animator ShelfAnimator2ndAnim;

    [SerializeField] AudioSource ShelfDrag2S;

    //Patrick convo
    [SerializeField] GameObject PatrickConvoCutscene;
    [SerializeField] GameObject PatrickUI;
    [SerializeField] GameObject CutsceneSandy;
    [SerializeField] GameObject PatrickDetectionZone;
    [SerializeField] CanvasGroup BlackScreen;

    //Power box lever
    [SerializeField] GameObject Wrench;
    [SerializeField] AudioSource WerenchSound;

    [SerializeField] GameObject Bucket;
    [SerializeField] AudioSource BucketSound;


    [SerializeField] AudioSource WaterSound;

    [SerializeField] GameObject WrenchArm;
    Animator WrenchAnim;


    [SerializeField] GameObject PowerBoxExplosion2;




    // Start is called before the first frame update
    void Start()
    {
        // Start resets the shared SaveScript flags to their opening values, so the puzzle chain
        // begins again whenever this component starts. It also caches each Animator, AudioSource
        // and Rigidbody once, so Update does not look them up every frame.
        Crosshairs.gameObject.SetActive(false);
        RayDistance = Distance;

        FreePatrickTimeline.SetActive(false);

        PowerBoxAnim = PowerBoxDoor.GetComponent<Animator>();

        LeverAnim = Lever.GetComponent<Animator>();

        Embers.SetActive(false);
        Smoke.SetActive(false);
        Smoke2.SetActive(false);

        SaveScript.PowerBoxLocked = true;
        LockPB = Lock.GetComponent<Rigidbody>();
        // A kinematic lock stays fixed on the box. WaitLockAnim later clears this so physics lets
        // it fall.
        LockPB.isKinematic = true;
        SaveScript.LeverDown = false;
        LockPBSound = LockPowerBox.GetComponent<AudioSource>();
        LeverSound = LeverS.GetComponent<AudioSource>();
        PBDoorSound = PBDoor.GetComponent<AudioSource>();
        LockBreakSound.SetActive(false);
        LockPivotAnim = LockPivot.GetComponent<Animator>();

        Plank1Rigid = Plank1.GetComponent<Rigidbody>();
        Plank2Rigid = Plank2.GetComponent<Rigidbody>();
        Plank3Rigid = Plank3.GetComponent<Rigidbody>();
        // Planks hang in place while kinematic. Each pry clears the flag, and PlankChecker treats
        // a non-kinematic plank as removed.
        Plank1Rigid.isKinematic = true;
        Plank2Rigid.isKinematic = true;
        Plank3Rigid.isKinematic = true;

        WinDoorAnim = WinDoor.GetComponent<Animator>();
        SaveScript.WinDoorIsLocked = true;
        WinDoorAudio = WinDoorSound.GetComponent<AudioSource>();

        SaveScript.HasCrowbar = false;

        SawAnim = Saw.GetComponent<Animator>();

        HandleAnim = Handle.GetComponent<Animator>();
        DinningDoorAnim = DinningDoor.GetComponent<Animator>();
        DoorHandleSound = DoorHandle.GetComponent<AudioSource>();
        CrowbarPickUpSound.SetActive(false);


        ShelfAnimatorAnim = ShelfAnimator.GetComponent<Animator>();
        ShelfIsOpen = false;
        SandyShelfVoicelineS = SandyShelfVoiceline.GetComponent<AudioSource>();

        Shelf2IsOpen = false;
        ShelfAnimator2ndAnim = ShelfAnimator2nd.GetComponent<Animator>();

        PatrickConvoCutscene.SetActive(false);
        SaveScript.PatrickConvoCutsceneHasPlayed = false;

        PatrickDetectionZone.GetComponent<PatrickFollow>().enabled = false;
        // LeanTween call with zero duration, which makes the fade overlay fully transparent at
        // once.
        BlackScreen.LeanAlpha(0f, 0f);

        SaveScript.IsHoldingObject = false;

        WrenchAnim = WrenchArm.GetComponent<Animator>();

        PowerBoxExplosion2.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.DrawRay(playerCameraTransform.position, playerCameraTransform.forward, Color.green);

        // Cleared first so that any frame where the ray misses, or hits an untagged or gated
        // object, hides the crosshair.
        CanSeePickup = false;

        // Only colliders on pickUpLayerMask within RayDistance count. The first hit along the
        // camera's forward axis decides the branch.
        if (Physics.Raycast(playerCameraTransform.position, playerCameraTransform.forward, out hit, RayDistance, pickUpLayerMask))
        {
            if (hit.collider.CompareTag("PowerBox"))
            {
                CanSeePickup = true;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    // An unlocked box opens. A locked box shakes its lock and raises
                    // ActivatesCrowbar, so the crowbar arm swings on the same press.
                    if (!SaveScript.PowerBoxLocked)
                    {
                        SaveScript.ActivatesCrowbar = false;
                        PBDoorSound.Play();
                        PowerBoxAnim.SetTrigger("Opening");
                        PowerBoxAnim.SetTrigger("Opened");
                    }
                    else if (SaveScript.PowerBoxLocked)
                    {
                        SaveScript.ActivatesCrowbar = true;
                        LockPivotAnim.SetTrigger("LockShaken");
                        LockPBSound.Play();
                    }

                }
            }
            else if (hit.collider.CompareTag("Lock"))
            {
                CanSeePickup = true;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    // Breaking the lock needs both the crowbar and an unlocked windowed door,
                    // which means all three planks are removed. Otherwise the lock only shakes.
                    if (SaveScript.HasCrowbar & !SaveScript.WinDoorIsLocked)
                    {
                        SaveScript.ActivatesCrowbar = true;
                        // The lock drops and PowerBoxLocked clears 0.6 s later, after the swing
                        // has had time to land.
                        StartCoroutine(WaitLockAnim());
                    }
                    else
                    {
                        LockPivotAnim.SetTrigger("LockShaken");
                        LockPBSound.Play();
                    }
                }
            }
            else if (hit.collider.CompareTag("PowerLever"))
            {
                CanSeePickup = true;
                // Set on sight rather than on the key press, so looking at the lever stops the
                // crowbar arm from swinging.
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    if (LeverBeenUsed == false)
                    {
                        LeverSound.Play();
                        LeverAnim.SetTrigger("LeverRotate");
                        LeverAnim.SetTrigger("LeverDown");
                        SaveScript.LeverDown = true;

                        Embers.SetActive(true);
                        Smoke.SetActive(true);
                        Smoke2.SetActive(true);
                        // Two chained coroutines run here. After 2 s the free-Patrick cutscene
                        // starts and CutsceneIsPlaying is set; PatrickGetUp clears it 4 s later, 6
                        // s after the press in total.
                        StartCoroutine(PowerLeverWait());
                        LeverBeenUsed = true;
                    }
                }

            }
            else if (hit.collider.CompareTag("Plank"))
            {
                CanSeePickup = true;
                // The plank tags map to the next-numbered Rigidbody: Plank frees Plank1Rigid,
                // Plank1 frees Plank2Rigid and Plank2 frees Plank3Rigid. ActivatesCrowbar is
                // raised on sight, and without the crowbar a press does nothing.
                SaveScript.ActivatesCrowbar = true;

                if (Input.GetKeyDown(KeyCode.E))
                {
                    if(SaveScript.HasCrowbar)
                    {
                        // The plank falls 0.6 s after the press, once the swing has had time to
                        // hit.
                        StartCoroutine(WaitForCrowbarAnim(Plank1Rigid));
                        plankCounter = plankCounter + 1;
                    }
                    
                }

            }
            else if (hit.collider.CompareTag("Plank1"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = true;

                if (Input.GetKeyDown(KeyCode.E))
                {
                    if (SaveScript.HasCrowbar)
                    {
                        StartCoroutine(WaitForCrowbarAnim(Plank2Rigid));
                        plankCounter = plankCounter + 1;
                    }
                }

            }
            else if (hit.collider.CompareTag("Plank2"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = true;

                if (Input.GetKeyDown(KeyCode.E))
                {
                    if (SaveScript.HasCrowbar)
                    {
                        StartCoroutine(WaitForCrowbarAnim(Plank3Rigid));
                        plankCounter = plankCounter + 1;
                    }
                }
            }
            else if (hit.collider.CompareTag("WindowedDoor"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    // The door's lock state is re-evaluated only here, on a press at the door, not
                    // when the last plank falls. WinDoorIsLocked, which also gates the power box
                    // lock, stays set until the player tries this door.
                    PlankChecker();
                    if (!SaveScript.WinDoorIsLocked)
                    {

                        if (!WinDoorAudioPlayed)
                        {
                            WinDoorAudio.Play();
                            WinDoorAudioPlayed = true;
                        }
                        // Both triggers are set in the same frame, and the door's Animator
                        // Controller decides how they are consumed. They are set on every press.
                        WinDoorAnim.SetTrigger("Opening");
                        WinDoorAnim.SetTrigger("Opened");

                    }
                    else if (SaveScript.WinDoorIsLocked)
                    {
                        Debug.Log("Door is blocked");
                    }
                }
            }
            else if (hit.collider.CompareTag("Crowbar"))
            {
                CanSeePickup = true;
                
                if (Input.GetKeyDown(KeyCode.E))
                {
                    CrowbarPickUpSound.SetActive(true);
                    Destroy(Crowbar);
                    if (CrowbarLoopBreaker == false)
                    {
                        // HasCrowbar is granted only on the first pickup, guarded by
                        // CrowbarLoopBreaker.
                        SaveScript.HasCrowbar = true;
                        CrowbarLoopBreaker = true;
                    }
                }
                
            }
            else if (hit.collider.CompareTag("DinningHandle"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    DoorHandleSound.Play();
                    HandleAnim.SetTrigger("HandleUsed");
                    // DoorState is set to 1 and then 2 within one call, so the value the Animator
                    // sees when it next evaluates is 2.
                    DinningDoorAnim.SetInteger("DoorState", 1);
                    DinningDoorAnim.SetInteger("DoorState", 2);
                    DoorHandleSound.Play();
                }
            }
            else if (hit.collider.CompareTag("Handprint"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    // The shelf toggles only once PatrickHasLeft is true. Before that, a press
                    // plays Sandy's voiceline instead.
                    if (SaveScript.PatrickHasLeft)
                    {
                        if (ShelfIsOpen == false)
                        {
                            ShelfDragS.Play();
                            ShelfAnimatorAnim.SetTrigger("ShelfOpen");
                            ShelfAnimatorAnim.SetTrigger("Shelf Opened");
                            ShelfIsOpen = true;
                        }
                        else if (ShelfIsOpen == true)
                        {
                            ShelfDragS.Play();
                            ShelfAnimatorAnim.SetTrigger("ShelfClosing");
                            ShelfAnimatorAnim.SetTrigger("ShelfClosed");
                            ShelfIsOpen = false;
                        }
                    }
                    else
                    {
                        Debug.Log("I must first save Patrick");
                        SandyShelfVoicelineS.Play();
                    }
                }
            }
            else if (hit.collider.CompareTag("PatrickAI"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    // This branch runs once, because PatrickConvoCutsceneHasPlayed is reset in
                    // Start and blocks repeats. The cutscene stays active for 17 s in
                    // PatrickConvoWait, and DespawnSquidward is raised for other scripts to read.
                    if (SaveScript.PatrickConvoCutsceneHasPlayed == false)
                    {
                        if (PatrickConvoLoopBreak == false)
                        {
                            SaveScript.CutsceneIsPlaying = true;
                            PatrickConvoLoopBreak = true;
                        }

                        SaveScript.PatrickConvoCutsceneHasPlayed = true;
                        PatrickUI.SetActive(false);
                        Debug.Log("Patrick conversation cutscene started");
                        PatrickConvoCutscene.SetActive(true);
                        StartCoroutine(PatrickConvoWait());
                        SaveScript.DespawnSquidward = true;
                    }
                }
            }
            else if (hit.collider.CompareTag("Ladder"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    // Fades to black over 0.3 s. Ladder waits 1 s before the teleport, so the move
                    // happens behind the black screen, and the handprint shelf is closed behind
                    // the player.
                    BlackScreen.LeanAlpha(1, 0.3f);
                    Debug.Log("Secret ladder used");
                    ShelfAnimatorAnim.SetTrigger("ShelfClosing");
                    ShelfAnimatorAnim.SetTrigger("ShelfClosed");
                    ShelfIsOpen = false;
                    // Using the ladder takes the crowbar away once, which also makes SandyRightArm
                    // lower and hide the crowbar arm.
                    if (CrowbarLoopBreaker2 == false)
                    {
                        SaveScript.HasCrowbar = false;
                        CrowbarLoopBreaker2 = true;
                    }
                    StartCoroutine(Ladder());
                }
            }
            else if (hit.collider.CompareTag("Shelf2nd"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    if (Shelf2IsOpen == false)
                    {
                        ShelfDrag2S.Play();
                        ShelfAnimator2ndAnim.SetTrigger("ShelfOpen");
                        ShelfAnimator2ndAnim.SetTrigger("ShelfOpened");
                        Shelf2IsOpen = true;
                    }
                    else if (Shelf2IsOpen == true)
                    {
                        ShelfDrag2S.Play();
                        ShelfAnimator2ndAnim.SetTrigger("ShelfClosing");
                        ShelfAnimator2ndAnim.SetTrigger("ShelfClosed");
                        Shelf2IsOpen = false;
                    }
                }
            }
            else if (hit.collider.CompareTag("Wrench"))
            {
                // The wrench and the bucket are ignored, with no crosshair, until
                // MachineObjectsActive is true. IsHoldingObject limits the player to one carried
                // item.
                if (SaveScript.MachineObjectsActive)
                {
                    CanSeePickup = true;
                    SaveScript.ActivatesCrowbar= false;
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        if (SaveScript.IsHoldingObject == false)
                        {
                            Destroy(Wrench);
                            WerenchSound.Play();
                            SaveScript.IsHoldingObject = true;
                            SaveScript.HoldingWrench = true;
                        }
                        else if (SaveScript.IsHoldingObject == true)
                        {
                            Debug.Log("Already holding something dum dum");
                        }
                        
                    }
                }
            }
            else if (hit.collider.CompareTag("Gear"))
            {
                // The gear reacts only while the wrench is held. Using it consumes the wrench and
                // frees the hand.
                if (SaveScript.HoldingWrench)
                {
                    CanSeePickup = true;
                    SaveScript.ActivatesCrowbar = false;
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        SaveScript.HoldingWrench = false;
                        SaveScript.UsedWrench = true;
                        SaveScript.IsHoldingObject = false;
                        
                        
                    }
                }
            }
            else if (hit.collider.CompareTag("Bucket"))
            {
                if (SaveScript.MachineObjectsActive)
                {
                    CanSeePickup = true;
                    SaveScript.ActivatesCrowbar = false;
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        if (SaveScript.IsHoldingObject == false)
                        {
                            Destroy(Bucket);
                            BucketSound.Play();
                            SaveScript.IsHoldingObject = true;
                            SaveScript.HoldingBucket = true;
                        }
                        else if (SaveScript.IsHoldingObject == true)
                        {
                            Debug.Log("Already holding something dum dum");
                        }
                    }
                }
            }
            else if (hit.collider.CompareTag("Bathtub"))
            {
                // The bathtub only fills a held bucket. HoldingBucket is not cleared here, so the
                // bucket stays in hand for the second power box.
                if (SaveScript.HoldingBucket)
                {
                    CanSeePickup = true;
                    SaveScript.ActivatesCrowbar = false;
                    if (Input.GetKeyDown(KeyCode.E))
                    {
                        SaveScript.FilledBucket = true;
                        WaterSound.Play();
                    }
                }
            }
            else if (hit.collider.CompareTag("PowerBox2"))
            {
                CanSeePickup = true;
                SaveScript.ActivatesCrowbar = false;
                if (Input.GetKeyDown(KeyCode.E))
                {
                    // Example sequence: pick up the bucket (HoldingBucket), press E at the bathtub
                    // (FilledBucket), then press E here to show the second explosion and set
                    // WaterIsSpilled.
                    if (SaveScript.HoldingBucket && SaveScript.FilledBucket)
                    {
                        LeverSound.Play();
                        PowerBoxExplosion2.SetActive(true);
                        Debug.Log("Powerbox explode");
                        SaveScript.WaterIsSpilled = true;
                    }
                }
            }

            else
            {
                CanSeePickup = false;
            }

        }
        // Example with Distance 4: a lever seen at 3 units turns on the crosshair and stretches
        // the ray to 1000. Backing off to 10 units while aiming at it keeps the crosshair, and E
        // still works. Looking away for one frame resets the ray to 4.
        if (CanSeePickup == true)
        {
            Crosshairs.gameObject.SetActive(true);
            RayDistance = 1000;
        }
        else if (CanSeePickup == false)
        {
            Crosshairs.gameObject.SetActive(false);
            RayDistance = Distance;
        }



    }

    /// <summary>
    /// Unlocks the windowed door when WaitForCrowbarAnim has made all three plank Rigidbodies
    /// non-kinematic. If any plank is still kinematic, the flag is left as it is.
    /// </summary>
    public void PlankChecker()
    {
        if (!Plank1Rigid.isKinematic && !Plank2Rigid.isKinematic && !Plank3Rigid.isKinematic)
        {
            SaveScript.WinDoorIsLocked = false;
        }
    }

    /// <summary>
    /// Called by PowerLeverWait. It turns on the free-Patrick timeline object and triggers the saw
    /// to slow and then stop.
    /// </summary>
    public void FreePatrickCutscene()
    {
        Debug.Log("Lever Down");
        FreePatrickTimeline.SetActive(true);
        SawAnim.SetTrigger("SlowSaw");
        SawAnim.SetTrigger("StopSaw");
    }

    /// <summary>
    /// The CharacterController is disabled around the position change, because an enabled
    /// controller can overwrite a directly set transform position. The fade back to clear starts
    /// only after the move.
    /// </summary>
    IEnumerator Ladder()
    {
        yield return new WaitForSeconds(1);
        GetComponent<CharacterController>().enabled = false;
        transform.position = new Vector3(393.544f, 1.752f, 852.861f);
        SaveScript.SandyUsedLadder = true;
        Debug.Log("Sandy position changed");
        GetComponent<CharacterController>().enabled = true;
        BlackScreen.LeanAlpha(0, 0.3f);
    }

    IEnumerator PowerLeverWait()
    {
        yield return new WaitForSeconds(2);
        SaveScript.CutsceneIsPlaying = true;
        FreePatrickCutscene();
        StartCoroutine(PatrickGetUp());
    }
    
    IEnumerator PatrickGetUp()
    {
        yield return new WaitForSeconds(4);
        SaveScript.CutsceneIsPlaying = false;
    }

    /// <summary>
    /// After the 17 s conversation, this hides the cutscene objects and enables PatrickFollow on
    /// the detection zone. Clearing CutsceneIsPlaying then returns control.
    /// </summary>
    IEnumerator PatrickConvoWait()
    {
        yield return new WaitForSeconds(17);
        PatrickConvoCutscene.SetActive(false);
        PatrickDetectionZone.GetComponent<PatrickFollow>().enabled = true;
        CutsceneSandy.SetActive(false);
        SaveScript.CutsceneIsPlaying = false;
    }

    /// <summary>
    /// Shared by all three planks. The Rigidbody passed in decides which plank drops.
    /// </summary>
    IEnumerator WaitForCrowbarAnim(Rigidbody Plank)
    {
        yield return new WaitForSeconds(0.6f);
        Plank.isKinematic = false;
    }    

    /// <summary>
    /// Turns on the break sound object, hands the lock to physics and unlocks the power box, so the
    /// next press on the PowerBox opens its door.
    /// </summary>
    IEnumerator WaitLockAnim()
    {
        yield return new WaitForSeconds(0.6f);
        LockBreakSound.SetActive(true);
        LockPB.isKinematic = false;
        SaveScript.PowerBoxLocked = false;
    }
}
