/*
 * Covers the hair-transplant level and the scenes after it. H13 enters the level over the level
 * map, tries the quit pop-up, the video buttons and the report, then replays every tool into the
 * media scene. H14 checks the media scene's timed tool offer, with and without a video. H15 drives
 * UiHandler's locks, pause, win, rating, watch buttons, retry and home, and H16 feeds each reward
 * code through RewardedVideoManger. Scenes are registered with builder callbacks and loaded by
 * build index, and each load reruns the builder, which reassigns fields such as ht, ui and media.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelEndTests : EngineTest
{
    _SoundManager sm;
    HairTransplant ht;
    GameObject skin, headHit, quit, levelMap;

    /// <summary>A tray tool under the hit name: tween position i ends in ends[i], then its rotations.</summary>
    static void Tool(GameObject go, string name, int rotations, params Action[] ends)
    {
        go.name = name;
        go.AddComponent<ToolController>();
        go.AddComponent<UIDragObject>();
        // A null end adds a position tween with no callback, so later ends keep their index: the
        // trimmer's tweens are OnTimmerWorking at 0, none at 1 and TrayBackWithTrimmer at 2.
        foreach (var end in ends) Make.Tween<TweenPosition>(go, end);
        for (int i = 0; i < rotations; i++) Make.Tween<TweenRotation>(go);
        // Every tool starts at (5, 5, 0), off the hit objects, which Hit leaves at the origin.
        go.transform.position = new Vector3(5, 5, 0);
    }

    /// <summary>
    /// Both hit objects share ht.hairPointer, which H13 checks is active once the level is entered.
    /// </summary>
    static GameObject Hit(string name, GameObject pointer)
    {
        var h = new GameObject(name).AddComponent<HairTransplantHit>();
        h.gameObject.AddComponent<BoxCollider2D>();
        h.hairPointer = pointer;
        return h.gameObject;
    }

    /// <summary>
    /// Builds scene 6. The Game_Manager starts in LevelSelectionScene, so the level map is the
    /// state under HairTransplant that OnNextButtonPress returns to.
    /// </summary>
    void BuildHead()
    {
        new GameObject("GameManager").AddComponent<Game_Manager>().initialState = Game_Manager.GameState.LevelSelectionScene;
        levelMap = Make.Menu<BaseMenu>(Game_Manager.GameState.LevelSelectionScene).gameObject;
        quit = Make.Menu<QuitPopUp>(Game_Manager.GameState.QuitPopUp).gameObject;
        Make.With<HeadHandler>();
        Make.With<RewardedVideoManger>();
        Make.With<watchVideoButtonHolder>();
        ht = Make.With<HairTransplant>();
        ht.state = Game_Manager.GameState.HairTransplant;
        // The marker is set active here and given an Animator. Each later tool is shown as the
        // step before it ends, which the drops below check.
        Tool(ht.marker, "1_Marker", 1, ht.MarkerAnimaionPlay, null);
        ht.marker.AddComponent<Animator>();
        ht.marker.SetActive(true);
        Tool(ht.trimmer, "2_Trimmer", 0, ht.OnTimmerWorking, null, ht.TrayBackWithTrimmer);
        Tool(ht.iodine, "3_Iodine", 1, ht.IodineChangeSprite, ht.TrayBackWithIodine);
        Make.Tween<TweenScale>(ht.iodineSpill);
        Make.Tween<TweenScale>(ht.iodineSpill);
        // The scissor's way back brings the cutters (TrayAppearWithCutter hides the scissors).
        Tool(ht.scissor, "4_Scissor", 1, ht.OnScissorCollide, ht.TrayAppearWithCutter);
        Tool(ht.cutter, "3_Cutter", 1, ht.OnCutterWorking, null, ht.TrayBackWithCutter);
        Tool(ht.plate, "5_Plate", 0, ht.PlateBackToTray, ht.PlateReturnWithTray);
        Tool(ht.needle, "6_needle", 1, ht.DoingTheStichesProcess, null, ht.NeedleBackToTray);
        Make.Tween<TweenPosition>(ht.tray);
        skin = Hit("skin", ht.hairPointer);
        headHit = Hit("headHit", ht.hairPointer);
    }

    [Fact]
    public void H13()
    {
        // The sound manager is made before any scene and stepped once, so it is running when scene
        // 6 loads.
        sm = new GameObject("SoundManager").AddComponent<_SoundManager>();
        Engine.Step();
        SceneManager.Register("GamePlayHead", 6, BuildHead);
        SceneManager.Register("GamePlayMedia", 9, () => { });
        SceneManager.LoadScene(6);
        Engine.Step();
        var menus = Singleton<MenuManager>.Instance;
        // The extra step lets the menus start before HairTransplant is pushed on top.
        Engine.Step();
        Engine.Do(() => menus.PushMenu(Game_Manager.GameState.HairTransplant));
        Assert.Contains("Background track 1", Debug.logs);
        // Entering the level stores currentLevel 4; finishing it stores levelFive.
        Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
        Assert.True(ht.hairPointer.activeSelf);
        Assert.True(HeadHandler._instance.headSurgery.activeSelf);

        // Back: pause and the quit pop-up; its "no" resumes.
        Player.Escape();
        Assert.Equal(0, Time.timeScale);
        Assert.True(quit.activeSelf);
        Engine.Do(quit.GetComponent<QuitPopUp>().OnNoButtonPress);
        Assert.Equal(1, Time.timeScale);
        Assert.False(quit.activeSelf);

        // Booster with a video: its button and panel; head upgrade without one: the no-video panel.
        var holder = watchVideoButtonHolder._instance;
        Engine.Do(ht.boosterWatchVideoButton);
        Assert.True(holder.watchVideoBoosterPanel.activeSelf);
        // videoAvailable stays false for the rest of H13.
        ConsoliAds.videoAvailable = false;
        Engine.Do(ht.headUpgradeWatchVideoButton);
        Assert.True(holder.noRewardedPanel.activeSelf);
        Assert.False(holder.watchVideoHeadUpgradePanel.activeSelf);

        // The report shown: back neither pauses nor opens the pop-up; next saves levelFive and pops to the map.
        Engine.Do(ht.BackToLevelSelection);
        Player.Escape();
        Assert.Equal(1, Time.timeScale);
        Assert.False(quit.activeSelf);
        Engine.Do(ht.OnNextButtonPress);
        Assert.Equal(1, PlayerPrefs.GetInt("levelFive"));
        Assert.Equal((int)Game_Manager.GameState.LevelSelectionScene, menus.navigationStack.Peek());
        Assert.True(levelMap.activeSelf);
        Assert.False(ht.gameObject.activeSelf);

        // The surgery again, tool by tool, up to the media scene.
        SceneManager.LoadScene(6);
        Engine.Step();
        // Each finished drop shows the next tool, chaining marker, trimmer, iodine, scissor,
        // cutter, plate and needle; the last argument differs per tool.
        Player.Drop(ht.marker, headHit, 8.5f);
        Assert.Equal(1f, ht.markerLine.GetComponent<Image>().fillAmount);
        Assert.True(ht.trimmer.activeSelf);
        Player.Drop(ht.trimmer, skin, 8f);
        Assert.Equal(0f, ht.hairPortion.GetComponent<Image>().canvasAlpha);
        Assert.True(ht.iodine.activeSelf);
        Player.Drop(ht.iodine, skin, 12.5f);
        Assert.True(ht.scissor.activeSelf);
        Player.Drop(ht.scissor, skin, 6.5f);
        Assert.True(ht.cutter.activeSelf);
        Player.Drop(ht.cutter, skin, 8.5f);
        Assert.Equal(1f, ht.cut.GetComponent<Image>().fillAmount);
        Assert.True(ht.plate.activeSelf);
        Player.Drop(ht.plate, skin, 4f);
        Assert.True(ht.needle.activeSelf);
        // stitches is fetched before the needle's drop, because that drop ends the level and loads
        // scene 9, the media scene registered with an empty builder.
        var stitches = ht.stitches.GetComponent<Image>();
        Player.Drop(ht.needle, skin, 3.5f);
        Assert.Equal(1f, stitches.fillAmount);
        Assert.Contains("SURGERY COMPLETE", Debug.logs);
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Set by the scene builders of H14 to H16 on each load.
    /// </summary>
    MediaHandler media;
    UiHandler ui;

    /// <summary>
    /// Made before any scene and stepped once so it has started; H14 to H16 begin with it.
    /// </summary>
    void Sound()
    {
        sm = new GameObject("SoundManager").AddComponent<_SoundManager>();
        Engine.Step();
    }

    [Fact]
    public void H14()
    {
        Sound();
        // CharacterIndex 2 shows characters[2] and names the level in analytics. Iodine 1 marks
        // the iodine upgrade as owned, so the offer skips upgradedToolImages[0] and shows [1], the
        // scissor.
        PlayerPrefs.SetInt("CharacterIndex", 2);
        PlayerPrefs.SetInt("Iodine", 1);
        SceneManager.Register("GamePlayMedia", 9, () =>
        {
            Make.With<RewardedVideoManger>();
            ui = Make.With<UiHandler>();
            media = Make.With<MediaHandler>();
        });
        SceneManager.LoadScene(9);
        Engine.Step();
        Assert.True(media.characters[2].activeSelf);
        Assert.Contains("Sound 2", Debug.logs);

        // With a video: 5 s later the first missing tool (scissor) is offered; the video grants it.
        Engine.Do(media.complete);
        // 4.9 s and a further 0.2 s bracket the 5 s delay.
        Engine.Run(4.9f);
        Assert.False(media.watchVideoPanel.activeSelf);
        Engine.Run(0.2f);
        Assert.True(media.watchVideoPanel.activeSelf);
        Assert.True(media.upgradedToolImages[1].activeSelf);
        Assert.False(media.upgradedToolImages[0].activeSelf);
        // The reward saves Scissor 1 and opens the congrats panel in place of the win panel, and
        // this first complete logs no analytics event.
        Engine.Do(media.watchVideo);
        Assert.Contains("ShowRewardedVideo(2)", ConsoliAds.calls);
        Assert.Equal(1, PlayerPrefs.GetInt("Scissor"));
        Assert.True(media.congratsPanel.activeSelf);
        Assert.False(ui.levelWinPanel.activeSelf);

        // Without a video: the level is won.
        ConsoliAds.videoAvailable = false;
        // The reload rebuilds media and ui, so complete runs afresh. The single event, Complete
        // Level2 Complete, comes from this win, and its level number follows CharacterIndex (3
        // gives Level3 in H15).
        SceneManager.LoadScene(9);
        Engine.Step();
        Engine.Do(media.complete);
        Engine.Run(5.1f);
        Assert.False(media.watchVideoPanel.activeSelf);
        Assert.True(ui.levelWinPanel.activeSelf);
        Assert.Equal(new[] { "Complete Level2 Complete" }, GameAnalyticsSDK.GameAnalytics.events);
    }

    [Fact]
    public void H15()
    {
        Sound();
        // CharacterIndex 3 makes the events read Level3; Iodine and Stich at 1 are the owned
        // tools.
        PlayerPrefs.SetInt("CharacterIndex", 3);
        PlayerPrefs.SetInt("Iodine", 1);
        PlayerPrefs.SetInt("Stich", 1);
        NoseSurgery nose = null;
        SceneManager.Register("MainMenu", 1, () => { });
        SceneManager.Register("GamePlayNose", 5, () =>
        {
            new GameObject("GameManager").AddComponent<Game_Manager>();
            Make.With<RewardedVideoManger>();
            nose = Make.With<NoseSurgery>();
            ht = Make.With<HairTransplant>();
            // Each second tool starts with its collider off and every lock shown, so the asserts
            // see only what the game changes. Iodine and Stich open nose locks 0 and 4 and the
            // stitches collider, and the unowned scissor keeps lock 1. The head pass opens lock 3
            // and the needle's collider.
            foreach (var t in new[] { nose.iodine2, nose.scissor2, nose.stitchesTool2, ht.iodine2, ht.scissor2, ht.needle2 })
                t.AddComponent<BoxCollider2D>().enabled = false;
            foreach (var l in nose.locks) l.SetActive(true);
            foreach (var l in ht.locks) l.SetActive(true);
            ui = Make.With<UiHandler>();
        });
        SceneManager.LoadScene(5);
        Engine.Step();

        // Start unlocked the nose tools whose pref is 1; the head pass does the same with its indices.
        Assert.False(nose.locks[0].activeSelf);
        Assert.True(nose.locks[1].activeSelf);
        Assert.False(nose.locks[4].activeSelf);
        Assert.True(nose.stitchesTool2.GetComponent<BoxCollider2D>().enabled);
        Assert.False(nose.scissor2.GetComponent<BoxCollider2D>().enabled);
        Engine.Do(ui.lockUnlockToolsHeadSurgery);
        Assert.False(ht.locks[3].activeSelf);
        Assert.True(ht.locks[1].activeSelf);
        Assert.True(ht.needle2.GetComponent<BoxCollider2D>().enabled);

        // Pause: time 0 and an interstitial the first time only; resume and play restore time.
        Engine.Do(ui.pauseButton);
        Assert.Equal(0, Time.timeScale);
        Assert.True(ui.pausePanel.activeSelf);
        Engine.Do(ui.resume);
        Assert.Equal(1, Time.timeScale);
        Assert.False(ui.pausePanel.activeSelf);
        Engine.Do(ui.pauseButton);
        Assert.Single(ConsoliAds.calls, "ShowInterstitial(1)");
        // With Boost 1, play resumes at timeScale 2 instead of 1, and retry below keeps that 2
        // because Boost is still set.
        PlayerPrefs.SetInt("Boost", 1);
        Engine.Do(ui.play);
        Assert.Equal(2, Time.timeScale);

        // Win: analytics and the rate panel until rated.
        Engine.Do(ui.levelWin);
        Assert.True(ui.rateUsPanel.activeSelf);
        // Yes stores rate 1 and opens one URL, so the second levelWin skips the rate panel. Each
        // levelWin logs a Complete event.
        Engine.Do(ui.yes);
        Assert.Equal(1, PlayerPrefs.GetInt("rate"));
        Assert.Single(Application.openedURLs);
        Engine.Do(ui.levelWin);
        Assert.False(ui.rateUsPanel.activeSelf);
        Assert.True(ui.levelWinPanel.activeSelf);

        // The watch buttons show the video with their codes (the manager is off: no reward runs).
        RewardedVideoManger.instance.enabled = false;
        var codes = new List<int>();
        // The listener reads watchVideoCounter when the video completes, so codes holds what each
        // button set: watchVideo 1, tool upgrades 2, head tools 3, boosters 5, special 4.
        ConsoliAds.onRewardedVideoAdCompletedEvent += () => codes.Add(sm.watchVideoCounter);
        Engine.Do(ui.watchVideo);
        Engine.Do(ui.watchVideoUpgradeTools);
        Engine.Do(ui.watchVideoUpgradeToolsHeadSurgery);
        Engine.Do(ui.watchVideoBoosters);
        Engine.Do(ui.watchVideoSpecial);
        Assert.Equal(new[] { 1, 2, 3, 5, 4 }, codes);

        // Retry from the pause panel: counters zeroed, time restored, the same scene.
        GameHandler.toolCounter = 3;
        Engine.Do(ui.pauseButton);
        Engine.Do(ui.retry);
        Engine.Run(0.04f);
        Assert.Equal(0, GameHandler.toolCounter);
        Assert.Equal(2, Time.timeScale);

        // Home: counters zeroed, analytics, the main menu.
        GameHandler.toolCounter = 3;
        ShampooBrush.bubleCounter = 2;
        Engine.Do(ui.home);
        Engine.Step();
        Assert.Equal(0, GameHandler.toolCounter);
        Assert.Equal(0, ShampooBrush.bubleCounter);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        // The two Complete events come from the two levelWin calls, then Fail Level3 Quit comes
        // from home.
        Assert.Equal(new[] { "Complete Level3 Complete", "Complete Level3 Complete", "Fail Level3 Quit" },
            GameAnalyticsSDK.GameAnalytics.events);

        // homeFail, after a failed level: counters zeroed too.
        SceneManager.LoadScene(5);
        Engine.Step();
        GameHandler.toolCounter = 3;
        Engine.Do(ui.homeFail);
        Assert.Equal(0, GameHandler.toolCounter);
    }

    [Fact]
    public void H16()
    {
        Sound();
        PlayerPrefs.SetInt("CharacterIndex", 1);
        UpgradedTools first = null, ut = null;
        RewardedVideoManger rvm = null;
        Character_Selection patients = null;
        NoseSurgery nose = null;
        ExitScript exit = null;
        ReceptionHandler reception = null;
        Emergency emergency = null;
        TimeManager timer = null;
        // Every reward target is built into scene 6 alongside the manager. The two sprites on ut
        // are what rewards 2 and 3 put on the unlocked tools.
        SceneManager.Register("GamePlayHead", 6, () =>
        {
            new GameObject("GameManager").AddComponent<Game_Manager>();
            ut = Make.With<UpgradedTools>();
            ut.iodine = new Sprite();
            ut.scissor = new Sprite();
            rvm = Make.With<RewardedVideoManger>();
            ui = Make.With<UiHandler>();
            patients = Make.With<Character_Selection>();
            nose = Make.With<NoseSurgery>();
            ht = Make.With<HairTransplant>();
            foreach (var t in new[] { nose.iodine2, ht.iodine2, ht.scissor2 }) t.AddComponent<BoxCollider2D>();
            exit = Make.With<ExitScript>();
            reception = Make.With<ReceptionHandler>();
            // TextGenerator gets four empty customers, and TimeManager gets six text slots of
            // which only slot 5 holds a Text; reward 9 writes the head timer there.
            Make.With<TextGenerator>().customers = new mystring[4];
            emergency = Make.With<Emergency>();
            media = Make.With<MediaHandler>();
            timer = Make.With<TimeManager>();
            timer.timeText = new Text[6];
            timer.timeText[5] = new GameObject("time").AddComponent<Text>();
            Make.With<HeadHandler>();
        });
        SceneManager.LoadScene(6);
        Engine.Step();
        // first keeps this load's UpgradedTools for the reload check at the end.
        first = ut;
        Assert.Contains("LoadRewarded(2)", ConsoliAds.calls);
        // Sets the sound manager's watchVideoCounter and runs rvm.Show, which grants the reward
        // for that code. The blocks below take codes 1 to 9 in turn, most of them first showing
        // the panel or lock that the code then closes.
        void Reward(int code)
        {
            sm.watchVideoCounter = code;
            Engine.Do(rvm.Show);
        }

        patients.videoLock[0].SetActive(true);
        Reward(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Character1"));
        Assert.Equal(1, PlayerPrefs.GetInt("VideoLock1"));
        Assert.False(patients.videoLock[0].activeSelf);

        nose.iodine2.SetActive(true);
        Reward(2);
        Assert.Same(ut.iodine, nose.iodine2.GetComponent<Image>().sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("Iodine"));

        ht.scissor2.SetActive(true);
        Reward(3);
        Assert.Same(ut.scissor, ht.scissor2.GetComponent<Image>().sprite);
        Assert.Equal(1, PlayerPrefs.GetInt("Scissor"));
        Assert.False(ht.locks[1].activeSelf);

        exit.specialOfferPanel.SetActive(true);
        Reward(4);
        Assert.Equal(1, PlayerPrefs.GetInt("Cutter"));
        Assert.True(exit.congratsPanel.activeSelf);
        Assert.False(exit.specialOfferPanel.activeSelf);

        // Code 5 opens no panel: it stores Boost and sets timeScale 2 at once.
        Reward(5);
        Assert.Equal(1, PlayerPrefs.GetInt("Boost"));
        Assert.Equal(2, Time.timeScale);

        reception.boosterButton.SetActive(true);
        Reward(6);
        Assert.Equal(1, PlayerPrefs.GetInt("ReceptionBooster"));
        Assert.False(reception.boosterButton.activeSelf);

        emergency.boosterButton.SetActive(true);
        Reward(7);
        Assert.Equal(0.5f, sm.shampooAlpha);
        Assert.Equal(1f, sm.iceAlpha);
        Assert.Equal(1, PlayerPrefs.GetInt("EmergencyBooster"));
        Assert.False(emergency.boosterButton.activeSelf);

        Reward(8);
        Assert.Equal(1, PlayerPrefs.GetInt("Clipper"));
        Assert.True(media.congratsPanel.activeSelf);

        HeadHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
        Reward(9);
        Assert.Equal(30, HeadHandler._instance.headSurgeryTime);
        Assert.Equal("29", timer.timeText[5].text);
        Assert.False(HeadHandler._instance.moreTimeRewardedVideoPanel.activeSelf);

        // A disabled manager grants nothing.
        rvm.enabled = false;
        Reward(7);
        // shampooAlpha is still 0.5 from the first code 7, so nothing ran this time.
        Assert.Equal(0.5f, sm.shampooAlpha);

        // The first UpgradedTools survives the reload; the scene's new copy is destroyed.
        SceneManager.LoadScene(6);
        Engine.Step();
        // ut now points at the scene's new copy. Here == null uses Unity's check for destroyed
        // objects, where Assert.Null would look only at the reference.
        Assert.True(first != null);
        Assert.Same(first, UpgradedTools._instance);
        Assert.True(ut == null);
    }
}
