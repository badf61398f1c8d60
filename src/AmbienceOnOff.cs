/*
 * Each frame, checks six cutscene objects in turn and disables the AudioSource on this object
 * while any of them is active itself, then turns it back on once none is. The check uses
 * activeSelf, so a cutscene counts as playing even when a parent object is inactive. The
 * AudioSource is fetched with GetComponent in every branch on every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Turns this object's ambience sound off while a listed cutscene object is active.
/// </summary>
public class AmbienceOnOff : MonoBehaviour
{
    [SerializeField]
    private GameObject Cutscene1;
    [SerializeField]
    private GameObject Cutscene2;
    [SerializeField]
    private GameObject Cutscene3;
    [SerializeField]
    private GameObject Cutscene4;
    [SerializeField]
    private GameObject Cutscene5;
    [SerializeField]
    private GameObject Cutscene6;

    private void Start() {
        this.gameObject.SetActive(true);
    }

    private void Update() {
        // The first active cutscene in this chain ends the checks. Every branch applies the same
        // result, so the order of the checks does not change the outcome.
        if(Cutscene1.activeSelf == true) {
            GetComponent<AudioSource>().enabled = false;
            Debug.Log("Ambience off");
        }
        else if(Cutscene2.activeSelf == true) {
            GetComponent<AudioSource>().enabled = false;
            Debug.Log("Ambience off");
        }
        else if(Cutscene3.activeSelf == true) {
            GetComponent<AudioSource>().enabled = false;
            Debug.Log("Ambience off");
        }
        else if(Cutscene4.activeSelf == true) {
            GetComponent<AudioSource>().enabled = false;
            Debug.Log("Ambience off");
        }
        else if(Cutscene5.activeSelf == true) {
            GetComponent<AudioSource>().enabled = false;
            Debug.Log("Ambience off");
        }
        else if(Cutscene6.activeSelf == true) {
            GetComponent<AudioSource>().enabled = false;
            Debug.Log("Ambience off");
        }
        else {
            GetComponent<AudioSource>().enabled = true;
        }
    }
}
