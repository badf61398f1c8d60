/*
 * Times three objects: all start hidden, ReadyToDie appears 0.7 s after start, Burninhell 1.8 s
 * after SaveScript.FishCounter reaches 4, and TimeMrKrabs 6 s after SaveScript.TimeToKillKrabsLine
 * turns true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SquidwardLines : MonoBehaviour
{
    [SerializeField] GameObject Burninhell;
    [SerializeField] GameObject ReadyToDie;

    [SerializeField] GameObject TimeMrKrabs;

    private void Start()
    {
        Burninhell.gameObject.SetActive(false);
        ReadyToDie.gameObject.SetActive(false);
        TimeMrKrabs.gameObject.SetActive(false);

        StartCoroutine(WaitTime3());
    }

    private void Update()
    {
        // Polled every frame, so a new WaitTime coroutine starts on each frame the counter equals
        // exactly 4; once it moves past 4 no more are started.
        if (SaveScript.FishCounter == 4)
        {
            StartCoroutine(WaitTime());
        }

        if (SaveScript.TimeToKillKrabsLine == true)
        {
            // Likewise started anew on every frame while the flag stays true.
            StartCoroutine(WaitTime4());
        }
    }

    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(1.8f);
        Burninhell.gameObject.SetActive(true);
    }


    IEnumerator WaitTime2()
    {
        yield return new WaitForSeconds(1.8f);
        Destroy(Burninhell);
    }

    IEnumerator WaitTime3()
    {
        yield return new WaitForSeconds(0.7f);
        ReadyToDie.gameObject.SetActive(true);
    }

    IEnumerator WaitTime4()
    {
        yield return new WaitForSeconds(6f);
        TimeMrKrabs.gameObject.SetActive(true);

    }


}
