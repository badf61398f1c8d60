/*
 * Shows objective notifications one after another. For each one it activates the object, plays the
 * shared sound, and sets a Static trigger and then an Exit trigger on the object's Animator. The
 * first two are timed from scene start, at 2 and 7 seconds. The rest are started when a shared
 * SaveScript flag becomes true and appear after a delay. Each flag-driven notification has its own
 * loopBreaker field, so it starts only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NotificationController : MonoBehaviour
{
    [SerializeField]
    private GameObject Objective1;
    private Animator Objective1Anim;
    [SerializeField]
    private GameObject FlashlightNote;
    private Animator FlashlightNoteAnim;
    [SerializeField]
    private GameObject Objective2;
    private Animator Objective2Anim;
    [SerializeField]
    private GameObject Objective3;
    private Animator Objective3Anim;
    [SerializeField]
    private GameObject Objective4;
    private Animator Objective4Anim;
    [SerializeField]
    private AudioSource Sound;
    private bool loopBreaker;
    private bool loopBreaker2;
    private bool loopBreaker3;

    /// <summary>
    /// Each notification object is hidden here and only activated by its coroutine, so none appears
    /// before its delay ends.
    /// </summary>
    void Start()
    {
        Objective1.SetActive(false);
        Objective1Anim = Objective1.GetComponent<Animator>();
        StartCoroutine(WaitTime1());

        FlashlightNote.SetActive(false);
        FlashlightNoteAnim = FlashlightNote.GetComponent<Animator>();
        StartCoroutine(WaitTime2());

        Objective2.SetActive(false);
        Objective2Anim = Objective2.GetComponent<Animator>();

        Objective3.SetActive(false);
        Objective3Anim = Objective3.GetComponent<Animator>();

        Objective4.SetActive(false);
        Objective4Anim = Objective4.GetComponent<Animator>();
    }

    void Update()
    {
        // Delays count from the frame the flag is first seen true. For example, Objective2 appears
        // 18 seconds after PatrickConvoCutsceneHasPlayed, Objective3 appears 4 seconds after
        // PatrickHasLeft, and Objective4 appears 2 seconds after MoveSquidwardToSecondFloor.
        if(SaveScript.PatrickConvoCutsceneHasPlayed == true && loopBreaker == false){
            StartCoroutine(WaitTime3());
            loopBreaker = true;
        }
        if(SaveScript.PatrickHasLeft == true && loopBreaker2 == false){
            StartCoroutine(WaitTime4());
            loopBreaker2 = true;
        }
        if(SaveScript.MoveSquidwardToSecondFloor == true && loopBreaker3 == false){
            StartCoroutine(WaitTime5());
            loopBreaker3 = true;
        }
    }

    IEnumerator WaitTime1(){
        yield return new WaitForSeconds(2.0f);
        // Both triggers are set in the same frame, so the Animator controller's transitions decide
        // how long the notification stays before it exits.
        Sound.Play();
        Objective1.SetActive(true);
        Objective1Anim.SetTrigger("ObjectiveStatic");
        Objective1Anim.SetTrigger("ObjectiveExit");
    }

    IEnumerator WaitTime2(){
        yield return new WaitForSeconds(7.0f);
        Sound.Play();
        FlashlightNote.SetActive(true);
        FlashlightNoteAnim.SetTrigger("FlashlightStatic");
        FlashlightNoteAnim.SetTrigger("FlashlightExit");
    }

    IEnumerator WaitTime3(){
        yield return new WaitForSeconds(18.0f);
        Sound.Play();
        Objective2.SetActive(true);
        Objective2Anim.SetTrigger("PatrickStatic");
        Objective2Anim.SetTrigger("PatrickExit");
    }
    IEnumerator WaitTime4(){
        yield return new WaitForSeconds(4.0f);
        Sound.Play();
        Objective3.SetActive(true);
        Objective3Anim.SetTrigger("LivingRoomStatic");
        Objective3Anim.SetTrigger("LivingRoomExit");
    }
    IEnumerator WaitTime5(){
        yield return new WaitForSeconds(2.0f);
        Sound.Play();
        Objective4.SetActive(true);
        Objective4Anim.SetTrigger("FindWaysStatic");
        Objective4Anim.SetTrigger("FindWaysExit");
    }
}
