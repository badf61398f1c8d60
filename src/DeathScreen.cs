/*
 * Shows a death cutscene when the shared PlayerDied flag is set. After 11 seconds it fades in the
 * death panel and frees the cursor so the panel can be used. Respawn puts the shared SaveScript
 * flags back to their starting values before it reloads the current scene, because static fields
 * keep their values across scene loads. Exit loads the scene at build index 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DeathScreen : MonoBehaviour
{
    [SerializeField]
    private GameObject DeathCutscene;
    [SerializeField]
    private CanvasGroup DeathPanel;
    [SerializeField]
    private GameObject Player;

    void Start()
    {
        DeathCutscene.SetActive(false);
        // A zero duration makes the panel fully transparent at once.
        DeathPanel.LeanAlpha(0.0f, 0.0f);
        Cursor.lockState = CursorLockMode.Locked;
        SaveScript.PlayerDied = false;
    }

    void Update()
    {
        if(SaveScript.PlayerDied == true){
            DeathCutscene.SetActive(true);
            StartCoroutine(WaitForDeathCutscene());
        }
    }

    IEnumerator WaitForDeathCutscene(){
        yield return new WaitForSeconds(11.0f);
        DeathPanel.LeanAlpha(1.0f, 0.5f);
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
    public void Respawn(){
        DeathCutscene.SetActive(false);
        SaveScript.WinDoorIsLocked = true;
        SaveScript.HasCrowbar = false;
        SaveScript.PowerBoxLocked = true;
        SaveScript.LeverDown = false;
        SaveScript.PatrickConvoCutsceneHasPlayed = false;
        SaveScript.PatrickHasLeft = false;
        SaveScript.ActivatesCrowbar = false;
        SaveScript.SandyUsedLadder = false;
        SaveScript.CutsceneIsPlaying = false;
        SaveScript.MachineObjectsActive = false;
        SaveScript.IsHoldingObject = false;
        SaveScript.HoldingWrench = false;
        SaveScript.HoldingBucket = false;
        SaveScript.FilledBucket = false;
        SaveScript.WaterIsSpilled = false;
        SaveScript.UsedWrench = false;
        SaveScript.DespawnSquidward = false;
        SaveScript.MoveSquidwardToSecondFloor = false;
        SaveScript.PlayerDied = false;

        // Reloads by the active scene's build index, so this works in whichever scene holds the
        // component.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void Exit()
    {
        SceneManager.LoadScene(0);
    }

}
