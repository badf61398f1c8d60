/*
 * Runs the settings overlay. Escape toggles it, and showing it pauses time and frees the cursor,
 * while Back hides it the same way and plays a sound. Start fills the resolution dropdown from
 * Screen.resolutions and selects the entry that matches the current resolution. The public setters
 * apply volume, quality, fullscreen and resolution, and the chosen quality is also kept in
 * SaveScript.qualityIndexGlobal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SettingsMenu : MonoBehaviour
{
    [SerializeField]
     private GameObject Settings;
     /// <summary>
     /// Tracks whether the overlay is shown. Escape and Back both keep this flag in step with
     /// Settings.
     /// </summary>
     private bool SettingsIsActive;

    public AudioMixer audioMixer;

    Resolution[] resolutions;

    public Dropdown resolutionDropdown;

    [SerializeField]
    private AudioSource Sound;
    [SerializeField]
    private Dropdown GraphicsIndex;

    void Start()
    {
        Settings.SetActive(false);
        SettingsIsActive = false;
        resolutions = Screen.resolutions;

        resolutionDropdown.ClearOptions();
        List<string> options = new List<string>();
        int currentResolutionIndex = 0;

        for (int i = 0; i < resolutions.Length; i++)
        {
            string option = resolutions[i].width + "x" + resolutions[i].height ;
            options.Add(option);

            // If several entries share the current width and height, for example at different
            // refresh rates, the last one is selected. If none match, index 0 stays selected.
            if (resolutions[i].width == Screen.currentResolution.width && resolutions[i].height == Screen.currentResolution.height)
            {
                currentResolutionIndex = i;
            }
        }

        resolutionDropdown.AddOptions(options);
        resolutionDropdown.value = currentResolutionIndex;
        resolutionDropdown.RefreshShownValue();

        // Quality is reset to 4 on every Start and shown without firing the dropdown's change
        // event, so SetQuality is not called here.
        SaveScript.qualityIndexGlobal = 4;
        GraphicsIndex.SetValueWithoutNotify(SaveScript.qualityIndexGlobal);
    }

    void Update(){
         if(Input.GetKeyDown(KeyCode.Escape)){
             if(SettingsIsActive == false) {
                 Settings.SetActive(true);
                 Time.timeScale = 0;
                 Cursor.lockState = CursorLockMode.None;
                 Cursor.visible = true;
                 SettingsIsActive = true;
             }
             else if(SettingsIsActive == true) {
                 Settings.SetActive(false);
                 Time.timeScale = 1;
                 Cursor.lockState = CursorLockMode.Locked;
                 Cursor.visible = false;
                 SettingsIsActive = false;
             }
         }
     }

    public void SetVolume(float volume)
    {
        audioMixer.SetFloat("volume", volume);
    }
    public void SetQuality (int qualityIndex)
    {
        QualitySettings.SetQualityLevel(qualityIndex);
        SaveScript.qualityIndexGlobal = qualityIndex; 
        Debug.Log(qualityIndex); //To debug in the console and see what numbers are in accordance with what settings
    }
    public void SetFullscreen (bool isFullScreen)
    {
        Screen.fullScreen = isFullScreen;
    }
    public void SetResolution(int resolutionIndex)
    {
        // The index is a position in the dropdown, which lines up with resolutions because Start
        // builds both in the same order.
        Resolution resolution = resolutions[resolutionIndex];
        Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void Back()
    {
        Sound.Play();
        Settings.SetActive(false);
        Time.timeScale = 1;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        SettingsIsActive = false;
    }
}
