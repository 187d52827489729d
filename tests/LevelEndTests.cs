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

    static T Menu<T>(Game_Manager.GameState state) where T : BaseMenu
    {
        var m = new GameObject(state.ToString()).AddComponent<T>();
        m.state = state;
        m.gameObject.SetActive(false);
        return m;
    }

    /// <summary>A tray tool under the hit name: tween position i ends in ends[i], then its rotations.</summary>
    static void Tool(GameObject go, string name, int rotations, params Action[] ends)
    {
        go.name = name;
        go.AddComponent<ToolController>();
        go.AddComponent<UIDragObject>();
        foreach (var end in ends) Make.Tween<TweenPosition>(go, end);
        for (int i = 0; i < rotations; i++) Make.Tween<TweenRotation>(go);
        go.transform.position = new Vector3(5, 5, 0);
    }

    static GameObject Hit(string name, GameObject pointer)
    {
        var h = new GameObject(name).AddComponent<HairTransplantHit>();
        h.gameObject.AddComponent<BoxCollider2D>();
        h.hairPointer = pointer;
        return h.gameObject;
    }

    void Drop(GameObject tool, GameObject target, float wait)
    {
        tool.transform.position = target.transform.position;
        Engine.Run(wait);
    }

    void BuildHead()
    {
        new GameObject("GameManager").AddComponent<Game_Manager>().initialState = Game_Manager.GameState.LevelSelectionScene;
        levelMap = Menu<BaseMenu>(Game_Manager.GameState.LevelSelectionScene).gameObject;
        quit = Menu<QuitPopUp>(Game_Manager.GameState.QuitPopUp).gameObject;
        Make.With<HeadHandler>();
        Make.With<RewardedVideoManger>();
        Make.With<watchVideoButtonHolder>();
        ht = Make.With<HairTransplant>();
        ht.state = Game_Manager.GameState.HairTransplant;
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
        sm = new GameObject("SoundManager").AddComponent<_SoundManager>();
        Engine.Step();
        SceneManager.Register("GamePlayHead", 6, BuildHead);
        SceneManager.Register("GamePlayMedia", 9, () => { });
        SceneManager.LoadScene(6);
        Engine.Step();
        var menus = Singleton<MenuManager>.Instance;
        Engine.Step();
        Engine.Do(() => menus.PushMenu(Game_Manager.GameState.HairTransplant));
        Assert.Contains("Background track 1", Debug.logs);
        Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
        Assert.True(ht.hairPointer.activeSelf);
        Assert.True(HeadHandler._instance.headSurgery.activeSelf);

        // Back: pause and the quit pop-up; its "no" resumes.
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.True(quit.activeSelf);
        Engine.Do(quit.GetComponent<QuitPopUp>().OnNoButtonPress);
        Assert.Equal(1, Time.timeScale);
        Assert.False(quit.activeSelf);

        // Booster with a video: its button and panel; head upgrade without one: the no-video panel.
        var holder = watchVideoButtonHolder._instance;
        Engine.Do(ht.boosterWatchVideoButton);
        Assert.True(holder.watchVideoBoosterPanel.activeSelf);
        ConsoliAds.videoAvailable = false;
        Engine.Do(ht.headUpgradeWatchVideoButton);
        Assert.True(holder.noRewardedPanel.activeSelf);
        Assert.False(holder.watchVideoHeadUpgradePanel.activeSelf);

        // The report shown: back pauses without the pop-up; next saves levelFive and pops to the map.
        Engine.Do(ht.BackToLevelSelection);
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.Equal(0, Time.timeScale);
        Assert.False(quit.activeSelf);
        Engine.Do(ht.OnNextButtonPress);
        Assert.Equal(1, PlayerPrefs.GetInt("levelFive"));
        Assert.Equal((int)Game_Manager.GameState.LevelSelectionScene, menus.navigationStack.Peek());
        Assert.True(levelMap.activeSelf);
        Assert.False(ht.gameObject.activeSelf);

        // The surgery again, tool by tool, up to the media scene.
        Time.timeScale = 1;
        SceneManager.LoadScene(6);
        Engine.Step();
        Drop(ht.marker, headHit, 8.5f);
        Assert.Equal(1f, ht.markerLine.GetComponent<Image>().fillAmount);
        Assert.True(ht.trimmer.activeSelf);
        Drop(ht.trimmer, skin, 8f);
        Assert.Equal(0f, ht.hairPortion.GetComponent<Image>().canvasAlpha);
        Assert.True(ht.iodine.activeSelf);
        Drop(ht.iodine, skin, 12.5f);
        Assert.True(ht.scissor.activeSelf);
        Drop(ht.scissor, skin, 6.5f);
        Assert.True(ht.cutter.activeSelf);
        Drop(ht.cutter, skin, 8.5f);
        Assert.Equal(1f, ht.cut.GetComponent<Image>().fillAmount);
        Assert.True(ht.plate.activeSelf);
        Drop(ht.plate, skin, 4f);
        Assert.True(ht.needle.activeSelf);
        var stitches = ht.stitches.GetComponent<Image>();
        Drop(ht.needle, skin, 3.5f);
        Assert.Equal(1f, stitches.fillAmount);
        Assert.Contains("SURGERY COMPLETE", Debug.logs);
        Assert.Equal(9, SceneManager.GetActiveScene().buildIndex);
    }
}
