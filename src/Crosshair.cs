using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro; //-- Used for anything with text mesh


/// <summary>
/// Drives every look-and-press-E interaction in the scene from one raycast per frame. On start it
/// also resets the shared SaveScript flags that this scene relies on.
/// </summary>
public class Crosshair : MonoBehaviour   /**MONO BEHAVIOR IS THE NUANCE THAT ALLOW THE SCRIPTS TO MAKE VARIABLES IN THE UNITY ENGINE**/
{
    
    [SerializeField]
    private float Distance = 4f;           /**SETTING A VARIABLE "DISTANCE" IN THE UNITY ENGINE.FLOAT MUST BE AN DEICMAL OR REAL NUMBER AND IT DEFAULTS TO ZERO IF YOU DO NOT EXPLICITY STATE WHAT IT EQUALS**/
                                           /**IT ALLOWS ME TO SET THE DISTANCE OF THE CROSSAHIRE COMAPRED TO THE EDGE OF THE OBJECT BECAUSE ALL OF THEM ARE NOT THE SAME SIZE E.G KEY ARE SMALLER THAN SAMMY**/
    
    public float turnSpeed = 0.01f;        /**SETTING A VARIABLE FOR THE SPEED THAT KRABS STANDS UP. IT EQUALS ZERO POINT ZERO ONE AS THIS MAKES KRABS ROTATE AND STAND UP SMOOTH BECAUSE IF I USED ONE, IT WOULD BE TOO FAST AND THEREFORE UGLY**/
    private float timeCount = 0.5f;       
    
    [SerializeField]
    private Transform playerCameraTransform; /**THIS SETS A VARIABLE IN THE UNITY ENGINE TO REFRENCE THE TRANSFORM OF THE PLAYERS CAMERA**/
    
    [SerializeField]
    private LayerMask pickUpLayerMask; /**SETS THE LAYER IN UNITY TO WHATEVER LAYER YOU SELECT E.G MY OBJECTS ARE NOT ON THE LAYER SELECTED**/
    
    [SerializeField]
    private GameObject Crosshairs;       /**SETS THE VARIABLE TO CROSSHAIRS SO I CAN ACCESS THE OBJECT IN SCRIPTS**/
    
    [SerializeField]
    private GameObject AK47;
    
    [SerializeField]
    private GameObject Key;
    
    [SerializeField]
    private GameObject Bullets;
    
    /// <summary>
    /// This is the live ray length. It starts equal to Distance and switches to 1000 while
    /// something interactable is in view, then drops back to Distance once an unhandled tag is hit.
    /// </summary>
    private float RayDistance;            /**SETS THE VARIABLE END RAY**/
    
    //--REF VAR
    private RaycastHit hit;             /** THIS ALLOWS ME TO INTERACT WITH WHAT THE RAY IS HITTING**/
    /// <summary>
    /// Only the raycast branches change this. A frame where the ray hits nothing, or hits the
    /// ladder before it is active, keeps the previous value.
    /// </summary>
    private bool CanSeePickup;          /**THIS CREATES THE VARIABLES FOR CANSEEPICKUP FOR A BOOLEAN VARIABLE. BOOLEAN MEANING IT IS ONLY TRUE AND FALSE W00T**/
    
    [SerializeField]
    private CanvasGroup BlackScreen;
    
    [SerializeField]
    private GameObject Handle;
    
    [SerializeField]
    private GameObject Door;
    private Animator HandleAnim;
    private Animator DoorAnim;
    
    [SerializeField]
    private GameObject ExitHandle;
    
    [SerializeField]
    private GameObject ExitDoor;
    private Animator ExitHandleAnim;
    private Animator ExitDoorAnim;
    
    [SerializeField]
    private GameObject Fridge;
    private Animator FridgeAnim;
    /// <summary>
    /// Chooses which fridge trigger pair fires next. It starts false, so the first E press opens
    /// the fridge.
    /// </summary>
    private bool FridgeOpen;
    
    [SerializeField]
    private GameObject Lid;
    private Animator LidAnim;
    /// <summary>
    /// True until the crate lid is opened. After that the lid is no longer interactable, so its
    /// sequence can only start once.
    /// </summary>
    private bool loopStop;
    
    [SerializeField]
    private GameObject Krabs;
    private Animator KrabAnim;
    
    [SerializeField]
    private GameObject GunPickUp;
    
    [SerializeField]
    private GameObject SoundKeyPickUp;
    
    [SerializeField]
    private GameObject SoundDoorLocked;
    private AudioSource LockedDoorSound;
    
    [SerializeField]
    private GameObject SoundVaultOpening;
    
    [SerializeField]
    private GameObject SoundFridgeOpen;
    private AudioSource FridgeOpening;
    
    [SerializeField]
    private GameObject SoundFridgeClose;
    private AudioSource FridgeClosing;
    
    [SerializeField]
    private GameObject SoundItsLocked;
    
    [SerializeField]
    private GameObject SoundCrateLid;
    
    [SerializeField]
    private GameObject SquidKrabConvo;
    
    
    //----- Rotating towards the player
	public Transform target;
	Quaternion rotGoal;
	Vector3 direction;
	
    //--- Needed for KrabsVariebleReset
    public static bool KrabsUncovered;
    
    [SerializeField]
    private GameObject KrabsParent;
    
    [SerializeField]
    private GameObject KrabsTrigger;

    
    
    
    void Start()
    {
        // Stays hidden until the first frame in which the ray finds a handled tag.
        Crosshairs.gameObject.SetActive(false); /**SETS CROSSHAIR AS NOT ACTIVE ON STAAAAAART**/ 
        
        RayDistance = Distance; /**THIS IS MENT A THE DEFUALT INTERACTION RANGE, I THEN CAN CHANGE IT WHEN A OBJECT IS LOOKED AT BY THE PLAYER**/

        //----save Scripts---**All of these say false as they are to make sure nothing changes if you have already play this game pevivously//
        SaveScript.GunActive = false; /**-DEFALTS GUN TO BENT NOT ON SO YOU HAVENT GOT IT--Script is called in the gunonoff script and in restart level functions**/
        //--- Restart level button already sets all these to false
        
        BlackScreen.LeanAlpha(0f, 0f); /**ALLOWS ME TO CONTROL THE BLACK CANVAS VIA LEAN TWEENING THE ANIM INTO THE BLACK THEN GOING FOWARDS ANOTHER STEP IN THE DIRECTION**/
        
        // Puts this object at the scene's start point on every load. WaitTime moves it again after
        // the ladder is used.
        transform.position = new Vector3(573.722f, 1.13f, 502.921f); /**MANIPULATION OF POSITION**/
        
        SaveScript.SquidPosChange = false;
        
        SaveScript.HasKey = false;
        
        
        
        // Bullets is hidden during the Krabs conversation and shown again 15 seconds after it
        // starts.
        Bullets.SetActive(true);

        
        HandleAnim = Handle.GetComponent<Animator>(); /**ALLOWS ME TO CONTROL THE ANIMATOR ONCE THE PAYER LOOKS AT AN OBJECT**/
        
        DoorAnim = Door.GetComponent<Animator>();
        
        ExitHandleAnim = ExitHandle.GetComponent<Animator>();
        ExitDoorAnim = ExitDoor.GetComponent<Animator>();
        
        FridgeAnim = Fridge.GetComponent<Animator>();
        
        LidAnim = Lid.GetComponent<Animator>();
        loopStop = true;
        
        KrabAnim = Krabs.GetComponent<Animator>();        
        
        GunPickUp.SetActive(false);
        
        SoundKeyPickUp.SetActive(false);
        LockedDoorSound = SoundDoorLocked.GetComponent<AudioSource>(); /**REFERES TO THE AUDIOSOURCE ATTACHED TO SOUNDDOORLOCKED AND CAN CHANGE ON IT**/
        SoundVaultOpening.SetActive(false);
        FridgeOpening = SoundFridgeOpen.GetComponent<AudioSource>();
        FridgeClosing = SoundFridgeClose.GetComponent<AudioSource>();
        SoundItsLocked.SetActive(false);
        SoundCrateLid.SetActive(false);
        
        SquidKrabConvo.SetActive(false);
        
        SaveScript.KrabsCanBeKilled = false;
        
        // Stays off until the crate lid is opened.
        KrabsTrigger.SetActive(false);
    }

    
    /// <summary>
    /// Only colliders on pickUpLayerMask within RayDistance count. The tag of the first hit chooses
    /// the branch.
    /// </summary>
    void Update()
    {
        CanSeePickup = false;
        //--- runs a ray through the playerCamereTransform
        if(Physics.Raycast(playerCameraTransform.position, playerCameraTransform.forward, out hit, RayDistance, pickUpLayerMask))

            
        
            
        {   
            
            //-----If a burger hits the ray
            //--Checks under the colider section if burger has a tag:"burger"
            if(hit.collider.CompareTag("Burger"))
            {
                CanSeePickup = true;
            }
            
            //if fishpeople hit by the ray the crosshair will extend ontop of th object
            else if(hit.collider.CompareTag("FishPeople"))
            {
                CanSeePickup = true;
            }
            
            else if(hit.collider.CompareTag("AK-47"))
            {
                CanSeePickup = true;
                // GetKeyDown fires on one frame only, so each press acts once even though the ray
                // hits on every frame.
                if(Input.GetKeyDown(KeyCode.E))
                {
                    // Destroys the AK47 object set in the Inspector. The hit collider's tag only
                    // decides that this branch runs.
                    Destroy(AK47);
                    SaveScript.GunActive = true; /**SETS GUN AS TRUE WITH ACCESS IN GUNONOFF**/ 
                    Debug.Log("GunActive is true");
                    
                    GunPickUp.SetActive(true);
                    
                }
            }
            
            else if(hit.collider.CompareTag("Ladder"))
            {
                if(SaveScript.LadderActive == true) 
                {
                    CanSeePickup = true;
                    if(Input.GetKeyDown(KeyCode.E))
                    {
                        Debug.Log("Ladder used");
                        
                        // The fade to black takes 0.6 s and the move happens at 1.5 s, so the jump
                        // happens on a fully black screen.
                        BlackScreen.LeanAlpha(1f, 0.6f);
                        StartCoroutine(WaitTime());
                    }
                }
            }
            
            
            else if(hit.collider.CompareTag("Key"))
            {
                CanSeePickup = true;
                if(Input.GetKeyDown(KeyCode.E))
                {
                    Destroy(Key);
                    SoundKeyPickUp.SetActive(true);
                    SaveScript.HasKey = true; /***SETS KEY AS TRUE FOR OTHER OBJECTS AND SCRIPTS IF THEY REQUIRE IT. THIS SCRIPT ISNT CALLED IN OTHER SCRIPTS BUT IN THE RESTART LEVEL ONE***/
                }
            }
            
            else if(hit.collider.CompareTag("Fridge"))
            {
                CanSeePickup = true;
                if(Input.GetKeyDown(KeyCode.E))
                {
                    
                    // Each press fires one open or close trigger pair and flips FridgeOpen, so the
                    // sound and the animation alternate.
                    if(FridgeOpen == false)
                    {
                        FridgeOpening.Play();
                        FridgeAnim.SetTrigger("FridgeOpening");
                        // Both triggers are set in the same frame. The Animator's transitions
                        // decide when the second one is used.
                        FridgeAnim.SetTrigger("FridgeOpened");
                        FridgeOpen = true;
                    }
                    
                    else if(FridgeOpen == true)
                    {
                        FridgeClosing.Play();
                        FridgeAnim.SetTrigger("FridgeClosing");
                        FridgeAnim.SetTrigger("FridgeClosed");
                        FridgeOpen = false;
                    }
                }
            }
            
            
            
            else if(hit.collider.CompareTag("KrabsDoor"))
            {
                
                CanSeePickup = true;
                if(Input.GetKeyDown(KeyCode.E))
                {
                    // HasKey is cleared in Start and set only by the Key branch, so the key must
                    // be picked up in this scene first.
                    if(SaveScript.HasKey == true)
                    {
                        Debug.Log("Door unlocked");
                        
                        SoundVaultOpening.SetActive(true);
                        HandleAnim.SetTrigger("Opened");
                        DoorAnim.SetTrigger("RotatorOpening");
                        // RotatorOpened is triggered 0.55 s later, after the opening animation.
                        StartCoroutine(RotatorOpeningWait());
                    }
                    
                    else
                    {
                        Debug.Log("Door locked");
                        HandleAnim.SetTrigger("Locked");
                        LockedDoorSound.Play();
                        SoundItsLocked.SetActive(true);
                    }
                }
            }
            
            
            else if(hit.collider.CompareTag("OfficeExitDoor"))
            {
                CanSeePickup = true;
                if(Input.GetKeyDown(KeyCode.E))
                {
                    // KrabsDead is cleared by KrustyKrabsVariableReset. The exit opens only once
                    // something else sets it true.
                    if(SaveScript.KrabsDead == true) //Script is called in the hard mode section
                    {
                        Debug.Log("Exit Door unlocked");
                        
                        SoundVaultOpening.SetActive(true);
                        ExitHandleAnim.SetTrigger("ExitOpened");
                        ExitDoorAnim.SetTrigger("ExitRotatorOpening");
                        ExitDoorAnim.SetTrigger("ExitRotatorOpened");
                    }
                    
                    else
                    {
                        Debug.Log("Door locked");
                        ExitHandleAnim.SetTrigger("ExitLocked");
                        LockedDoorSound.Play();
                    }
                }
            }
            
            
            else if(hit.collider.CompareTag("CrateLid"))
            {
                
                
                // After the first opening, looking at the lid neither shows the crosshair nor
                // restarts the sequence.
                if(loopStop == true)
                {
                    
                    CanSeePickup = true;
                    if(Input.GetKeyDown(KeyCode.E))
                    {   
                        SoundCrateLid.SetActive(true);
                        LidAnim.SetTrigger("Opening");
                        LidAnim.SetTrigger("Opened");
                        KrabsTrigger.SetActive(true);
                        StartCoroutine(KrabsHideToBeg());
                        loopStop = false;
                    } 
                }
            }
        
            else
            {
                // Cleared before the ray each frame, so a miss also leaves it false.
                CanSeePickup = false;
            }
        } 
        
        //--- Do these if i reach the if CanSeeEnd
        if(CanSeePickup == true)
        {
            Crosshairs.gameObject.SetActive(true);
            RayDistance = 1000f; /**HAS TO BE BIGGER THAN ZERO TO CHANGE AUTOMATICALL ONCE GAME STARTS**/
        }
        
        if(CanSeePickup == false)
        {
            Crosshairs.gameObject.SetActive(false);
            RayDistance = Distance;
        }
        
        
        
        
		// Runs every frame once KrabsUncovered is set. With turnSpeed 0.01 each frame covers 1% of
		// the angle between KrabsParent's rotation and rotGoal.
		if(KrabsUncovered == true)
		{
			
			direction = (target.position - KrabsParent.transform.position).normalized; //allows me to get the direction from krabs to the player

			rotGoal = Quaternion.LookRotation(direction); //retates Krabs to the direction the player is in
			KrabsParent.transform.rotation = Quaternion.Slerp(KrabsParent.transform.rotation, rotGoal, turnSpeed); //--Allows me to add a speed of turn for the animations. if i have only 0.01 it rotats to fast but if i have 1 it rotates too slow. By adding Slerp it gives me smoother rotation between 0.01 and 1
		}
    }
    
    /// <summary>
    /// Ladder sequence: hold the black screen, move the player up, shorten Distance to 2 for the
    /// rest of the scene, then fade back in over 0.6 s.
    /// </summary>
    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(1.5f);
        
        transform.position = new Vector3(574.214f, 3.2f, 475.764f);
        SaveScript.SquidPosChange = true; //--Sets squid position change to true and calls it in htecrosshiar script to get access to time counter
        
        // The new Distance only reaches RayDistance on a frame where CanSeePickup is false.
        Distance = 2f; //sets distatnce to another float apparently
        Debug.Log("Squid position changed");
        
        //--- Fades out of the black screen
        BlackScreen.LeanAlpha(0f, 0.6f);
    }
    
    IEnumerator RotatorOpeningWait()
    {
        yield return new WaitForSeconds(0.55f);
        DoorAnim.SetTrigger("RotatorOpened");
    }
    
    /// <summary>
    /// Starts 0.5 s after the lid opens. KrabsUncovered follows 1 s later and Bullets returns 15 s
    /// later, both counted from here.
    /// </summary>
    IEnumerator KrabsHideToBeg()
    {
        yield return new WaitForSeconds(0.5f);
        SoundVaultOpening.SetActive(false);
        
        
        
        //------Gun is hidden and krabs is launched into his talky animations
        Bullets.SetActive(false);
        SquidKrabConvo.SetActive(true);
        KrabAnim.SetTrigger("Rotate");
        Debug.Log("Krabs rotated");
        KrabAnim.SetTrigger("Beg");
        Debug.Log("Krabs begging");
        
        StartCoroutine(WaitForKrabsToTurn());
        
        StartCoroutine(WaitForConvo());
    }
    
    IEnumerator WaitForKrabsToTurn() //---AKA WERE DONE SIDLING
    {
        yield return new WaitForSeconds(1f);
        KrabsUncovered = true;
    }
    
    IEnumerator WaitForConvo()
    {
        yield return new WaitForSeconds(15f);
        Bullets.SetActive(true);
    }
}
