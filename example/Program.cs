// The start: does the engine's part for the first scenes. It builds the main menu and the patient
// select scene with the game's own classes, steps frames, ends the intro tweens and clicks.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Kept as fields so that Main can click them after the scene builders below have made them.
    /// </summary>
    static Button play, patient0;

    /// <summary>
    /// Gives each built object an Image, then applies the requested active state, so the objects
    /// made with false start hidden.
    /// </summary>
    static GameObject Make(string name, bool active = true)
    {
        var go = new GameObject(name);
        go.AddComponent<Image>();
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Builder for build index 1: it creates the scripts and fills their public fields before any
    /// of them runs a frame.
    /// </summary>
    static void MainMenu()
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        new GameObject("UpgradedTools").AddComponent<UpgradedTools>();
        var rewarded = new GameObject("RewardedVideo").AddComponent<RewardedVideoManger>();
        rewarded.watchVideoButton = Make("watchVideoButton", false);

        var exit = new GameObject("Exit").AddComponent<ExitScript>();
        exit.exitPanel = Make("exitPanel", false);
        exit.noRewardedAvailable = Make("noRewardedAvailable", false);
        exit.specialOfferPanel = Make("specialOfferPanel", false);
        exit.congratsPanel = Make("congratsPanel", false);
        exit.watchVideoButton = Make("watchVideoButton", false);
        exit.btn_sound = new GameObject("btn_sound");
        exit.btn_sound.AddComponent<AudioSource>();
        // Both arrays are sized six and filled in one loop, so index i in each array holds objects
        // named with the same i.
        exit.upgradedToolImages = new GameObject[6];
        exit.congratsTools = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            exit.upgradedToolImages[i] = Make("upgradedTool" + i, false);
            exit.congratsTools[i] = Make("congratsTool" + i, false);
        }

        var menu = new GameObject("MainMenu").AddComponent<MainMenuHandler>();
        menu.Doctor = Make("Doctor", false);
        menu.logo = Make("logo", false);
        menu.playButton = Make("playButton", false);
        // Added disabled, so this tween does not move the logo until something enables it.
        menu.logo.AddComponent<TweenPosition>().enabled = false;
        // Only the ambulance tween gets a target, (400, 0, 0). Each tween's end is wired to a menu
        // handler, so the intro advances through tween ends.
        var ambulance = Make("ambulance");
        var tween = ambulance.AddComponent<TweenPosition>();
        tween.to = new Vector3(400, 0, 0);
        tween.onFinished.AddListener(menu.ambulanceTweenEnd);
        tween = menu.Doctor.AddComponent<TweenPosition>();
        tween.onFinished.AddListener(menu.doctorTweenEnd);
        tween = Make("logoBg").AddComponent<TweenPosition>();
        tween.onFinished.AddListener(menu.logoBgTweenEnd);
        // playButton starts inactive; after the intro, Main prints whether it has become active.
        play = menu.playButton.AddComponent<Button>();
        play.onClick.AddListener(menu.play);
    }

    static void PatientSelect()
    {
        var select = new GameObject("CharacterSelection").AddComponent<Character_Selection>();
        select.watchVideoPanel = Make("watchVideoPanel", false);
        select.noRewardVideo = Make("noRewardVideo", false);
        select.watchVideoButton = Make("watchVideoButton", false);
        select.videoLock = new[] { Make("videoLock1"), Make("videoLock2"), Make("videoLock3") };
        patient0 = Make("patient0").AddComponent<Button>();
        // The lambda passes the index, so a click on patient0 calls selectCharacter(0).
        patient0.onClick.AddListener(() => select.selectCharacter(0));
    }

    static void Main()
    {
        // Prefs go to a temporary file that is cleared first, so each run starts with nothing
        // saved.
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "example.prefs");
        PlayerPrefs.DeleteAll();
        // Each registration gives a scene name, its build index and the builder to run for it;
        // "loading" builds nothing.
        SceneManager.Register("MainMenu", 1, MainMenu);
        SceneManager.Register("CharacterSelection", 2, PatientSelect);
        SceneManager.Register("loading", 3, () => { });

        SceneManager.LoadScene(1);
        // About 150 frames of 0.02 s, which gives the intro tweens time to finish and their
        // handlers time to run.
        Engine.Run(3);
        Console.WriteLine("-- play button shown: " + play.gameObject.activeSelf + "; click Play");
        // Do runs the click inside a frame and logs any exception instead of ending the program.
        Engine.Do(play.onClick.Invoke);
        Engine.Run(0.5f);
        Console.WriteLine("-- scene " + SceneManager.GetActiveScene().buildIndex + "; select patient 0");
        Engine.Do(patient0.onClick.Invoke);
        // One more frame reaches the frame's end, where any pending scene load is carried out
        // before the scene is printed.
        Engine.Step();
        Console.WriteLine("-- scene " + SceneManager.GetActiveScene().buildIndex + " (" + SceneManager.GetActiveScene().name + ")");
    }
}
