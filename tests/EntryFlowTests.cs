/*
 * Tests the entry screens. These are the exit and special-offer dialog opened by the back key,
 * patient selection with video unlocks, and the loading screen's run of vehicles and backgrounds
 * that ends in the gameplay scene. Ads creates the sound manager and rewarded-video manager these
 * screens use. Ad outcomes are steered through ConsoliAds.videoAvailable and observed through
 * ConsoliAds.calls. Each navigation is confirmed by the active scene's buildIndex.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EntryFlowTests : EngineTest
{
    static RewardedVideoManger Ads()
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        return Make.With<RewardedVideoManger>();
    }

    [Fact]
    public void H2()
    {
        Ads();
        var exit = Make.With<ExitScript>();
        exit.btn_sound.AddComponent<AudioSource>();
        Engine.Run(0.04f);
        // With Iodine stored as 1, the offer is expected to hide the first upgraded-tool image and
        // show the second.
        PlayerPrefs.SetInt("Iodine", 1);

        Player.Escape();
        Assert.True(exit.specialOfferPanel.activeSelf);
        Assert.True(exit.watchVideoButton.activeSelf);
        Assert.False(exit.upgradedToolImages[0].activeSelf);
        Assert.True(exit.upgradedToolImages[1].activeSelf);

        Engine.Do(exit.watchVideoSpecialOffer);
        Assert.Equal(1, PlayerPrefs.GetInt("Scissor"));
        Assert.True(exit.congratsPanel.activeSelf);
        Assert.False(exit.specialOfferPanel.activeSelf);

        // Closing the offer opens the exit panel and requests interstitial 0; a second Escape is
        // expected to close that panel.
        Engine.Do(exit.specialOfferCross);
        Assert.True(exit.exitPanel.activeSelf);
        Assert.Contains("ShowInterstitial(0)", ConsoliAds.calls);
        Player.Escape();
        Assert.False(exit.exitPanel.activeSelf);

        // Without a video, Escape is expected to show the no-reward notice and hide the watch
        // button.
        ConsoliAds.videoAvailable = false;
        Player.Escape();
        Assert.True(exit.noRewardedAvailable.activeSelf);
        Assert.False(exit.watchVideoButton.activeSelf);

        exit.exitPanel.SetActive(true);
        Engine.Do(exit.no);
        Assert.False(exit.exitPanel.activeSelf);
        Assert.False(Application.quit);
        // Only "yes" records the quit event and quits; "no" just hides the panel.
        Engine.Do(exit.yes);
        Assert.Equal(new[] { "Fail Game Quit." }, GameAnalyticsSDK.GameAnalytics.events);
        Assert.True(Application.quit);
    }

    /// <summary>
    /// BuildPatientSelect resets this on every load of scene 2.
    /// </summary>
    Character_Selection select;

    void BuildPatientSelect()
    {
        Ads();
        select = Make.With<Character_Selection>();
        // Make.With leaves array panels inactive, so every lock is switched on to make unlocking
        // visible.
        foreach (var l in select.videoLock) l.SetActive(true);
    }

    [Fact]
    public void H3()
    {
        SceneManager.Register("MainMenu", 1, () => new GameObject("SoundManager").AddComponent<_SoundManager>());
        SceneManager.Register("PatientSelect", 2, BuildPatientSelect);
        SceneManager.Register("Loading", 3, () => { });
        SceneManager.LoadScene(2);
        Engine.Run(0.04f);

        // Patients 1 and 2 are unlocked by video; the second finds no video at first.
        Engine.Do(() => select.selectCharacter(1));
        Assert.True(select.watchVideoPanel.activeSelf);
        Engine.Do(select.watch);
        Assert.Equal(1, PlayerPrefs.GetInt("Character1"));
        Assert.Equal(1, PlayerPrefs.GetInt("VideoLock1"));
        Assert.False(select.videoLock[0].activeSelf);

        ConsoliAds.videoAvailable = false;
        Engine.Do(() => select.selectCharacter(2));
        Assert.True(select.noRewardVideo.activeSelf);
        Assert.False(select.watchVideoButton.activeSelf);
        ConsoliAds.videoAvailable = true;
        Engine.Do(() => select.selectCharacter(2));
        Engine.Do(select.watch);
        Assert.False(select.videoLock[1].activeSelf);
        // Unlocking by video keeps the player on the selection scene.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);

        Engine.Do(select.back);
        Engine.Step();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);

        SceneManager.LoadScene(2);
        Engine.Run(0.04f);
        // Patient 0 needs no video; choosing it stores CharacterIndex 0 and moves on to the
        // Loading scene, build index 3.
        Engine.Do(() => select.selectCharacter(0));
        Engine.Step();
        Assert.Equal(0, PlayerPrefs.GetInt("CharacterIndex"));
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);

        // Back on the screen after patient 0, both unlocked patients show no lock; patient 3 stays locked.
        SceneManager.LoadScene(2);
        Engine.Run(0.04f);
        // Unlocks are kept in PlayerPrefs, so after a reload locks 0 and 1 stay hidden and lock 2
        // stays shown.
        Assert.Equal(new[] { false, false, true }, select.videoLock.Take(3).Select(l => l.activeSelf));
    }

    /// <summary>
    /// Adds `wheels` children with TweenRotation and, when `moves` is set, a TweenPosition. Every
    /// tween gets a 100 s duration, so none ends by itself within the test; any tween found
    /// disabled was stopped by the loading script.
    /// </summary>
    static void Vehicle(GameObject car, int wheels, bool moves = true)
    {
        for (int i = 0; i < wheels; i++)
            new GameObject("wheel" + i).AddComponent<TweenRotation>().transform.SetParent(car.transform);
        if (moves) car.AddComponent<TweenPosition>();
        foreach (var t in car.GetComponentsInChildren<UITweener>(true)) t.duration = 100;
    }

    [Fact]
    public void H4()
    {
        loading l = null;
        SceneManager.Register("Loading", 3, () =>
        {
            l = Make.With<loading>();
            l.ambulance2TurnImage = new Sprite();
            foreach (var car in new[] { l.yellowCar, l.redCar, l.blackCar }) { car.SetActive(true); Vehicle(car, 2); }
            l.yellowBus.SetActive(true);
            Vehicle(l.yellowBus, 3);
            l.ambulance.SetActive(true);
            Vehicle(l.ambulance, 2, false);
            // The first ambulance tween is played at once, and its end calls sceneLoad.
            Make.Tween<TweenPosition>(l.ambulance, l.sceneLoad).PlayForward();
            l.ambulance2.AddComponent<TweenPosition>().onFinished.AddListener(l.ambulance2TweenEnd);
            Vehicle(l.ambulance3, 2, false);
            l.ambulance3.AddComponent<TweenPosition>().onFinished.AddListener(l.ambulance3TweenEnd);
        });
        SceneManager.Register("GamePlayReceptionAndEmergency", 4, () => { });
        SceneManager.LoadScene(3);
        Engine.Step();
        var wheels = l.yellowBus.GetComponentsInChildren<TweenRotation>(true);

        // After about 1 s the bus is expected to have stopped and the second background with its
        // vehicles to be showing.
        Engine.Run(1.02f);
        Assert.All(wheels, w => Assert.False(w.enabled));
        Assert.False(l.yellowBus.GetComponent<TweenPosition>().enabled);
        Assert.False(l.bg.activeSelf);
        Assert.True(l.bg2.activeSelf && l.ambulance2.activeSelf && l.redCar2.activeSelf);
        Assert.False(l.loadingBar.activeSelf);
        Engine.Do(l.changeAmbulanceSprite);
        Assert.Same(l.ambulance2TurnImage, l.ambulance2.GetComponent<Image>().sprite);

        Engine.Run(1.02f);
        Assert.True(l.bg3.activeSelf && l.ambulance3.activeSelf);
        Assert.False(l.ambulance2.activeSelf || l.redCar2.activeSelf);
        var wheels3 = l.ambulance3.GetComponentsInChildren<TweenRotation>(true);

        // A third interval stops ambulance3's wheels and leaves the gameplay scene, build index 4,
        // active.
        Engine.Run(1.02f);
        Assert.All(wheels3, w => Assert.False(w.enabled));
        Assert.Equal(4, SceneManager.GetActiveScene().buildIndex);
    }
}
