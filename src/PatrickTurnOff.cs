/*
 * Once the shared LeverDown flag is set, waits CutsceneDuration seconds and then swaps the
 * cutscene Patrick for the AI Patrick and its UI. LoopBreaker stops the coroutine from starting
 * again while the flag stays true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PatrickTurnOff : MonoBehaviour
{
    public float CutsceneDuration = 6f;
    [SerializeField]
    private GameObject Patrick;
    [SerializeField]
    private GameObject PatrickAI;
    [SerializeField]
    private GameObject PatrickUI;

    private bool LoopBreaker;
    // Start is called before the first frame update
    void Start()
    {
        PatrickAI.SetActive(false);
        PatrickUI.SetActive(false);
        Patrick.SetActive(true);
        LoopBreaker = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(SaveScript.LeverDown == true && LoopBreaker == false){
            StartCoroutine(WaitToTurnOff());
            LoopBreaker = true;
        }
    }

    IEnumerator WaitToTurnOff(){
        yield return new WaitForSeconds(CutsceneDuration);
        Patrick.SetActive(false);
        PatrickAI.SetActive(true);
        PatrickUI.SetActive(true);
    }
}
