/*
 * Loads build index 2 as soon as this component is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OpeningCutsceneSceneChanger : MonoBehaviour
{
    void OnEnable()
    {

        SceneManager.LoadScene(2);
    }



}
