/*
 * Waits 69 seconds after this component starts, then loads the scene at build index 4.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NewsReportSceneChanger : MonoBehaviour
{
    private void Start()
    {
        StartCoroutine(WaitForNewsCutscene());
    }


    IEnumerator WaitForNewsCutscene()
    {
        yield return new WaitForSeconds(69);
        SceneManager.LoadScene(4);
    }







}
