/*
 * Checks the menu, settings, death screen, notification, scene-changer and text-validator scripts,
 * plus the shared-flag reset at scene start, using the same helpers and simulated clock as the
 * house tests. Assertions read shown pages, played sounds, Time.timeScale, cursor lock, SaveScript
 * statics and the active build index. Scene loads go through the stub SceneManager, which destroys
 * every object before raising sceneLoaded, so a component outlives a load only if it is added
 * again.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Scene
{
    [Fact]
    public void MainMenuButtonsShowTheirPagesAndExitQuitsAfterTwoSeconds()
    {
        var menu = Add<MainMenu>();
        Engine.Step();
        Assert.False(Shown(menu, "AboutPage") || Shown(menu, "SettingsPage") || Shown(menu, "ByeMessage"));
        menu.About();
        Assert.True(Shown(menu, "AboutPage") && Playing(menu, "ButtonSound"));
        menu.Back();
        Assert.False(Shown(menu, "AboutPage"));
        menu.Settings();
        Assert.True(Shown(menu, "SettingsPage"));
        // Time.timeScale is zeroed before Exit, yet the quit request still lands between 1.9 and
        // 2.1 s, so the two-second wait does not depend on scaled time.
        Time.timeScale = 0;
        menu.Exit();
        Assert.True(Shown(menu, "ByeMessage"));
        Engine.Run(1.9f);
        Assert.False(Engine.QuitRequested);
        Engine.Run(0.2f);
        Assert.True(Engine.QuitRequested);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void SettingsMenuListsResolutionsPausesWithEscapeAndAppliesSettings()
    {
        var settings = Add<SettingsMenu>();
        Engine.Step();
        // The resolution list mirrors Screen.resolutions as width x height text with index 1
        // selected, and the graphics dropdown starts at 4.
        var resolutions = F<Dropdown>(settings, "resolutionDropdown");
        Assert.Equal(Screen.resolutions.Select(r => r.width + "x" + r.height), resolutions.options.Select(o => o.text));
        Assert.Equal(1, resolutions.value);
        Assert.Equal(4, F<Dropdown>(settings, "GraphicsIndex").value);
        // Escape toggles the panel as a pause: opening freezes time and frees the cursor, and
        // closing restores timeScale 1 and locks the cursor.
        Tap(KeyCode.Escape);
        Assert.True(Shown(settings, "Settings") && Time.timeScale == 0 && Cursor.lockState == CursorLockMode.None);
        Tap(KeyCode.Escape);
        Assert.True(!Shown(settings, "Settings") && Time.timeScale == 1 && Cursor.lockState == CursorLockMode.Locked);

        // Quality lands in both QualitySettings and SaveScript.qualityIndexGlobal, volume in the
        // mixer's volume parameter, and resolution index 2 as a 2560-wide windowed screen.
        settings.SetQuality(2);
        settings.SetVolume(-20);
        settings.SetResolution(2);
        settings.SetFullscreen(false);
        Assert.Equal((2, 2), (QualitySettings.GetQualityLevel(), SaveScript.qualityIndexGlobal));
        Assert.True(F<AudioMixer>(settings, "audioMixer").GetFloat("volume", out float volume) && volume == -20);
        Assert.Equal((2560, false), (Screen.currentResolution.width, Screen.fullScreen));

        // Back closes the panel with a sound and the same unpause as Escape, after which Escape
        // opens it again.
        Tap(KeyCode.Escape);
        settings.Back();
        Assert.True(!Shown(settings, "Settings") && Playing(settings, "Sound") && Time.timeScale == 1 && Cursor.lockState == CursorLockMode.Locked);
        Tap(KeyCode.Escape);
        Assert.True(Shown(settings, "Settings"));
    }

    [Fact]
    public void DeathScreenFadesInAfterTheCutsceneAndRespawnReloads()
    {
        // Loading scene 4 first lets the respawn check tell a reload of the current scene from a
        // load of scene 0.
        SceneManager.LoadScene(4);
        var death = Add<DeathScreen>();
        Engine.Step();
        SaveScript.PlayerDied = true;
        SaveScript.HasCrowbar = true;
        Engine.Step();
        Assert.True(Shown(death, "DeathCutscene"));
        // By 11.6 s after death the panel is fully faded in and the cursor freed.
        Engine.Run(11.6f);
        Assert.Equal(1f, F<CanvasGroup>(death, "DeathPanel").alpha);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        int loaded = -1;
        SceneManager.sceneLoaded = (scene, mode) => loaded = scene.buildIndex;
        // Respawn reloads scene 4, clears PlayerDied and HasCrowbar and relocks the power box.
        // That load destroys every object, so Exit is called on a new DeathScreen and loads scene
        // 0.
        death.Respawn();
        Assert.True(loaded == 4 && !SaveScript.PlayerDied && !SaveScript.HasCrowbar && SaveScript.PowerBoxLocked);
        Add<DeathScreen>().Exit();
        Assert.Equal(0, loaded);
    }

    [Fact]
    public void NotificationsFollowTheirTimersAndFlags()
    {
        // Objective1 appears between 1.9 and 2.1 s with its sound and both animations, and the
        // flashlight note is up by 7.1 s.
        var notes = Add<NotificationController>();
        Engine.Run(1.9f);
        Assert.False(Shown(notes, "Objective1"));
        Engine.Run(0.2f);
        Assert.True(Shown(notes, "Objective1") && Playing(notes, "Sound"));
        Assert.True(Trigger(notes, "Objective1", "ObjectiveStatic") && Trigger(notes, "Objective1", "ObjectiveExit"));
        Engine.Run(5);
        Assert.True(Shown(notes, "FlashlightNote"));
        // Objective2 waits for PatrickConvoCutsceneHasPlayed and appears between 17.9 and 18.1 s
        // after it is set; a stopped sound is not replayed on the next frame.
        SaveScript.PatrickConvoCutsceneHasPlayed = true;
        Engine.Run(17.9f);
        Assert.False(Shown(notes, "Objective2"));
        Engine.Run(0.2f);
        Assert.True(Shown(notes, "Objective2") && Trigger(notes, "Objective2", "PatrickExit"));
        F<AudioSource>(notes, "Sound").Stop();
        Engine.Step();
        Assert.False(Playing(notes, "Sound"));
    }

    [Fact]
    public void DropdownSampleShowsBothValuesOrAsksForASelection()
    {
        var sample = Add<DropdownSample>();
        F<TMP_Dropdown>(sample, "dropdownWithoutPlaceholder").value = 1;
        F<TMP_Dropdown>(sample, "dropdownWithPlaceholder").value = 2;
        sample.OnButtonClick();
        Assert.Equal("Selected values:\n1 - 2", F<TextMeshProUGUI>(sample, "text").text);
        // A value of -1 in the placeholder dropdown counts as no selection and yields the error
        // text.
        F<TMP_Dropdown>(sample, "dropdownWithPlaceholder").value = -1;
        sample.OnButtonClick();
        Assert.Equal("Error: Please make a selection", F<TextMeshProUGUI>(sample, "text").text);
    }

    [Fact]
    public void DigitValidatorAppendsDigitsOnly()
    {
        string text = "12";
        int pos = 2;
        Assert.Equal('3', new TMP_DigitValidator().Validate(ref text, ref pos, '3'));
        Assert.Equal(("123", 3), (text, pos));
        // A non-digit returns char 0 and leaves the text unchanged.
        Assert.Equal((char)0, new TMP_DigitValidator().Validate(ref text, ref pos, 'a'));
        Assert.Equal("123", text);
    }

    [Fact]
    public void PhoneValidatorFormatsDigitsAsTheyAreTyped()
    {
        var validator = new TMP_PhoneNumberValidator();
        string text = "";
        int pos = 0;
        foreach (char ch in "1234567890") validator.Validate(ref text, ref pos, ch);
        Assert.Equal(("(123) 456-7890", 14), (text, pos));
        // With text "(123)" and pos still at 14, typing 4 adds the separating space first, giving
        // "(123) 4"; a letter is refused with char 0.
        text = "(123)";
        validator.Validate(ref text, ref pos, '4');
        Assert.Equal("(123) 4", text);
        Assert.Equal((char)0, validator.Validate(ref text, ref pos, 'x'));
        Assert.Equal("(123) 4", text);
    }

    [Fact]
    public void SceneChangersLoadTheirScenesOnTime()
    {
        // A frame with the opening changer's object inactive changes nothing; activating it loads
        // scene 2 at once, with no further step.
        var opening = new GameObject("Opening");
        opening.SetActive(false);
        opening.AddComponent<OpeningCutsceneSceneChanger>();
        Engine.Step();
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        opening.SetActive(true);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        // The news report loads scene 4 between 68.9 and 69.1 s, and the back-to-menu changer
        // loads 0 between 54.9 and 55.1 s; each load destroys the earlier changer, so their timers
        // never overlap.
        Add<NewsReportSceneChanger>();
        Engine.Run(68.9f);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.2f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);

        Add<BckToMenuSceneChanger>();
        Engine.Run(54.9f);
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.2f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);

        var ender = Add<KrustKrabsSceneEnder>();
        Engine.Step();
        // An untagged entry is ignored; after the Player enters, the black screen is opaque by 0.7
        // s and scene 3 loads between 3.9 and 4.1 s.
        Enter(ender, "Untagged");
        Enter(ender, "Player");
        Engine.Run(0.7f);
        Assert.Equal(1f, F<CanvasGroup>(ender, "BlackScreen").alpha, 2);
        Engine.Run(3.2f);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(0.2f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void SceneStartClearsTheSharedFlags()
    {
        SaveScript.GunActive = SaveScript.HasKey = SaveScript.KrabsDead = SaveScript.HasCrowbar = SaveScript.PlayerDied = true;
        SaveScript.FishCounter = 9;
        SaveScript.WalkSpeed = 5;
        SaveScript.WinDoorIsLocked = SaveScript.PowerBoxLocked = false;
        SaveScript.qualityIndexGlobal = 2;
        // After one frame with KrustyKrabsVariableReset and SaveScript present, the game flags and
        // counters return to false or 0 and the door and power box are locked again, while
        // qualityIndexGlobal keeps its value.
        Add<KrustyKrabsVariableReset>();
        Add<SaveScript>();
        Engine.Step();
        Assert.False(SaveScript.GunActive || SaveScript.HasKey || SaveScript.KrabsDead || SaveScript.HasCrowbar || SaveScript.PlayerDied);
        Assert.Equal((0, 0f), (SaveScript.FishCounter, SaveScript.WalkSpeed));
        Assert.True(SaveScript.WinDoorIsLocked && SaveScript.PowerBoxLocked);
        Assert.Equal(2, SaveScript.qualityIndexGlobal);
    }
}
