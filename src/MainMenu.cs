using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The menu buttons call these public methods.
/// </summary>
public class MainMenu : MonoBehaviour
{
    //-- Items in the main menu page I want to assing Game objects/ Audiosourcse these.
    [SerializeField]
    private GameObject AboutPage;
    [SerializeField]
    private GameObject SettingsPage;
    [SerializeField]
    private AudioSource ButtonSound;
    [SerializeField]
    private GameObject ByeMessage;
    
    // Start is called before the first frame update
    void Start()
    {
        
        Cursor.lockState = CursorLockMode.None; //unlocks the cursor so it can be moved around the menu. 
        
        //--- Tells me i dont want to see these on start up in the game.
        AboutPage.SetActive(false);
        ByeMessage.SetActive(false);
        SettingsPage.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Forced to 1 every frame so that scaled-time waits, such as the 2 s before quitting, run
        // at normal speed.
        Time.timeScale = 1; //---Sets the time scale to normal (1)
        
        Cursor.lockState = CursorLockMode.None; //Called in the update lopp to make sure the cursor stays unlocked for the menu page even after run time.
        Cursor.visible = true; //tells me i want the cursor to be visible for the mouse method of the button clicking. I tried doing a similar method to menu using e which is the crosshair button but this didnt work
        
    }
    
    public void About()
    {
        AboutPage.SetActive(true);
        ButtonSound.Play();
    }

    /// <summary>
    /// Back only hides the About page. SettingsPage is not closed here.
    /// </summary>
    public void Back()
    {
        AboutPage.SetActive(false);
        ButtonSound.Play();
    }
    
    /// <summary>
    /// No button sound here. The bye message stays up for 2 s, then Application.Quit runs, which
    /// does nothing inside the editor.
    /// </summary>
    public void Exit()
    {
        ByeMessage.SetActive(true); //--- Sets a UI on the screen that the game is about to close.
        StartCoroutine(WaitToExit());
    }
    
    public void Settings()
    {
        SettingsPage.SetActive(true);
        ButtonSound.Play();
    }
    
    IEnumerator WaitToExit()
    {
        yield return new WaitForSeconds(2f); //-- Gives the bye message 2 seconds on screen before closing the game.
        
        Application.Quit();
    }
}
