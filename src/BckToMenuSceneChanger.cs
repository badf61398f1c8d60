/*
 * Waits 55 seconds after the scene starts, then loads the scene at build index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BckToMenuSceneChanger : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(WaitForEndCutscene());
    }

    IEnumerator WaitForEndCutscene(){
        yield return new WaitForSeconds(55.0f);
        SceneManager.LoadScene(0);
    }
}
