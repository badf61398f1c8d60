/*
 * When a collider tagged PatrickAI enters this trigger, the exit cutscene replaces the Patrick AI
 * object and the cutscene flag is set. After 7 seconds it hides the cutscene and the cutscene
 * Sandy, clears that flag and sets PatrickHasLeft for other scripts to read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExitDoorTrigger : MonoBehaviour
{
    [SerializeField]
    private GameObject PatrickExitCutscene;
    [SerializeField]
    private GameObject PatrickAI;

    [SerializeField]
    private GameObject SandyForCutscenes;
    void Start()
    {
        PatrickExitCutscene.SetActive(false);
    }

    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.CompareTag("PatrickAI"))
        {
            Debug.Log("Patrick entered exit area");
            PatrickExitCutscene.SetActive(true);
            PatrickAI.SetActive(false);
            SaveScript.CutsceneIsPlaying = true;
            SaveScript.DespawnSquidward = false;

            StartCoroutine(WaitForExitCutscene());
        }
    }

    IEnumerator WaitForExitCutscene(){
        yield return new WaitForSeconds(7.0f);
        PatrickExitCutscene.SetActive(false);
        SandyForCutscenes.SetActive(false);
        SaveScript.CutsceneIsPlaying = false;
        SaveScript.PatrickHasLeft = true;
    }
}
