// The start: does the host's part for the main menu scene (build index 0) on the stand-in engine,
// then clicks each menu button named on the command line, e.g. About Back Settings Exit.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

var aboutPage = new GameObject("AboutPage");
var settingsPage = new GameObject("SettingsPage");
var byeMessage = new GameObject("ByeMessage");
var buttonSound = new GameObject("ButtonSound").AddComponent<AudioSource>();
buttonSound.playOnAwake = false;
var menu = new GameObject("MainMenu").AddComponent<MainMenu>()
    .Set("AboutPage", aboutPage).Set("SettingsPage", settingsPage).Set("ButtonSound", buttonSound).Set("ByeMessage", byeMessage);
new GameObject("Canvas").AddComponent<SettingsMenu>()
    .Set("Settings", settingsPage).Set("audioMixer", new AudioMixer()).Set("Sound", buttonSound)
    .Set("resolutionDropdown", new GameObject("Resolution").AddComponent<Dropdown>())
    .Set("GraphicsIndex", new GameObject("Quality").AddComponent<Dropdown>());

string Pages() => $"about page {(aboutPage.activeSelf ? "shown" : "hidden")}, settings page {(settingsPage.activeSelf ? "shown" : "hidden")}, bye message {(byeMessage.activeSelf ? "shown" : "hidden")}";

Engine.Run(1);
Console.WriteLine("Main menu: " + Pages());
foreach (string button in args)
{
    var click = typeof(MainMenu).GetMethod(button);
    if (click == null) { Console.WriteLine($"No button named {button}"); continue; }
    click.Invoke(menu, null);
    Engine.Run(1);
    Console.WriteLine($"{button}: {Pages()}");
}
if (Array.IndexOf(args, "Exit") >= 0)
{
    Engine.Run(60);
    Console.WriteLine(Engine.QuitRequested ? "The game quit." : "The game did not quit.");
}
