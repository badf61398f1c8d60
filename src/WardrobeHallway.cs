/*
 * Implements hiding in the hallway wardrobe. With the Player-tagged collider inside this trigger,
 * each E press either hides the player or lets them out, depending on inWardrobe. Every press
 * plays its sound, fades a black CanvasGroup in, and animates both doors. It also starts a
 * coroutine that waits 0.5 seconds, repositions the player while the screen is black, and fades it
 * back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WardrobeHallway : MonoBehaviour
{
    [SerializeField] private Transform PlayerPosition;
    [SerializeField] private GameObject Player;
    [SerializeField] private GameObject MainCam;
    [SerializeField] private Transform RotationTarget;

    /// <summary>
    /// inArea is driven by the trigger events. inWardrobe alternates on every accepted E press.
    /// </summary>
    private bool inArea;
    private bool inWardrobe;

    [SerializeField] private GameObject DoorRight;
    [SerializeField] private GameObject DoorLeft;
    private Animator DoorRightAnim;
    private Animator DoorLeftAnim;
    [SerializeField] private CanvasGroup WardrobeBlackScreen;

    [SerializeField] private GameObject EnterAudio;
    [SerializeField] private GameObject ExitAudio;
    private AudioSource EnterAudioS;
    private AudioSource ExitAudioS;

    // Start is called before the first frame update
    void Start()
    {
        inArea = false;
        inWardrobe = false;

        DoorRightAnim = DoorRight.GetComponent<Animator>();
        DoorLeftAnim = DoorLeft.GetComponent<Animator>();

        // LeanAlpha to 0 with no duration hides the black overlay right away.
        WardrobeBlackScreen.LeanAlpha(0f, 0f);

        EnterAudioS = EnterAudio.GetComponent<AudioSource>();
        ExitAudioS = ExitAudio.GetComponent<AudioSource>();
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            inArea = true;
            Debug.Log(inArea);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            inArea = false;
            Debug.Log(inArea);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.E) && inArea == true)
        {
            if (inWardrobe == false)
            {
                EnterAudioS.Play();
                // The 0.25 s fade finishes before the 0.5 s wait in WaitTimeEntering, so the
                // player moves only once the screen is dark.
                WardrobeBlackScreen.LeanAlpha(1f, 0.25f);
                // The CharacterController is left disabled for the whole time inside the wardrobe.
                // WaitTimeExiting enables it again.
                Player.GetComponent<CharacterController>().enabled = false;
                StartCoroutine(WaitTimeEntering());
                DoorRightAnim.SetTrigger("WardrobeOpen");
                DoorLeftAnim.SetTrigger("WardrobeOpen");

                inWardrobe = true;
            }
            else if (inWardrobe == true)
            {
                ExitAudioS.Play();
                WardrobeBlackScreen.LeanAlpha(1f, 0.2f);
                DoorLeftAnim.SetTrigger("WardrobeClose");
                DoorRightAnim.SetTrigger("WardrobeClose");
                StartCoroutine(WaitTimeExiting());
                inWardrobe = false;
                // inArea goes false too, so E does nothing until OnTriggerEnter runs again.
                inArea = false;
            }
        }
    }

    IEnumerator WaitTimeEntering()
    {
        yield return new WaitForSeconds(0.5f);


        WardrobeBlackScreen.LeanAlpha(0f, 0.2f);

        // Hiding spot at y 2. The exit spot differs in all three axes, with x 290.824, y 1.683 and
        // z 823.288.
        Player.transform.position = new Vector3(288.88f, 2f, 823.57f);

        // SandyFPSController is switched on while the CharacterController is off. The doors then
        // get WardrobeHidden.
        Player.GetComponent<UnityStandardAssets.Characters.FirstPerson.SandyFPSController>().enabled = true;

        DoorLeftAnim.SetTrigger("WardrobeHidden");
        DoorRightAnim.SetTrigger("WardrobeHidden");


    }

    IEnumerator WaitTimeExiting()
    {
        yield return new WaitForSeconds(0.5f);
        // The move happens after the exit press's 0.2 s fade to black has completed. The screen
        // then fades back and the CharacterController is re-enabled.
        Player.transform.position = new Vector3(290.824f, 1.683f, 823.288f);
        WardrobeBlackScreen.LeanAlpha(0f, 0.2f);
        Player.GetComponent<CharacterController>().enabled = true;
    }

    
}
