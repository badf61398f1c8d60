/*
 * Fades a black CanvasGroup to opaque over 0.7 seconds when the Player-tagged object enters the
 * trigger, then loads scene build index 3 four seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KrustKrabsSceneEnder : MonoBehaviour
{
    [SerializeField]CanvasGroup BlackScreen;


    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            BlackScreen.LeanAlpha(1, 0.7f);
            StartCoroutine(WaitTime());
        }
    }

    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene(3);
    }
}
