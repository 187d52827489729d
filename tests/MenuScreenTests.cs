/*
 * Tests the menu stack kept by Game_Manager and MenuManager. Each menu is made for one GameState:
 * pushing a state shows its menu, and Escape or a pop returns to the state below. M1 walks the
 * main menu, store events, back handling, every pop-up answer and a scene switch. M2 covers the
 * start screen's animation and exit pop-up, M3 the timed story chain, M4 the patient carousel and
 * video unlocks, and M5 the level map drawn from saved progress. Managers must run before the
 * first Engine.Step so that the initial state is pushed.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using S = Game_Manager.GameState;

public class MenuScreenTests : EngineTest
{
    /// <summary>
    /// Its Stack_Peek is the state on top of the menu stack.
    /// </summary>
    Game_Manager gm;

    /// <summary>The scene's Game_Manager and MenuManager; MenuManager pushes the initial state in its Start.</summary>
    void Managers(S initial)
    {
        gm = new GameObject("GameManager").AddComponent<Game_Manager>();
        gm.initialState = initial;
        new GameObject("MenuManager").AddComponent<MenuManager>();
    }

    /// <summary>
    /// Every push goes through the one MenuManager made by Managers.
    /// </summary>
    static void Push(S state) { Engine.Do(() => MenuManager.Instance.PushMenu(state)); }

    [Fact]
    public void M1()
    {
        // levelTwo is set first to show that start-up keeps saved values while creating missing
        // keys such as levelFive.
        PlayerPrefs.SetInt("levelTwo", 1);
        Managers(S.MainMenuScene);
        var main = Make.Menu<DummyScene>(S.MainMenuScene);
        var selection = Make.Menu<SelectionScene>(S.SelectionScene);
        var quit = Make.Menu<QuitPopUp>(S.QuitPopUp);
        var exit = Make.Menu<ExitPopUp>(S.ExitPopUp);
        var rate = Make.Menu<RateUs>(S.RateUs);
        // RateUS and PauseMenu have no state named after them: free ones serve.
        var rate2 = Make.Menu<RateUS>(S.ExitPanel);
        var pause = Make.Menu<PauseMenu>(S.GamePlayScene);
        // The selection scene shows this LevelCompleted effect on entry and hides it when Escape
        // pops back.
        var effect = Make.Panel("LevelCompleted");
        new GameObject("Particles").AddComponent<ParticleManager>().LevelCompleted = effect;
        Engine.Step();
        Assert.True(main.gameObject.activeSelf);
        Assert.Equal(S.MainMenuScene, gm.Stack_Peek);
        Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
        Assert.True(PlayerPrefs.HasKey("levelFive"));

        // Only the removeads product id sets RemoveAds to 1, by purchase or by restore; a coins
        // purchase leaves it at 0.
        gm.PurchaseSuccessfullEvent("com.cosmetic.coins", "com.cosmetic.coins", 1);
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
        gm.PurchaseSuccessfullEvent("com.cosmetic.removeads", "com.cosmetic.removeads", 1);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
        PlayerPrefs.SetInt("RemoveAds", 0);
        gm.RestorePurchaseSuccessfullEvent("com.cosmetic.removeads", "com.cosmetic.removeads", 1);
        Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));

        // At the bottom of the stack, Escape only logs its message and nothing is popped.
        Player.Escape();
        Assert.Contains("Custom Back Button Implementation", Debug.logs);
        Assert.Equal(S.MainMenuScene, gm.Stack_Peek);

        Push(S.SelectionScene);
        Engine.Step();
        Assert.True(effect.activeSelf);
        Assert.Equal(S.SelectionScene, gm.Stack_Peek);
        Player.Escape();
        Assert.False(effect.activeSelf);
        Assert.False(selection.gameObject.activeSelf);
        Assert.Equal(S.MainMenuScene, gm.Stack_Peek);

        // The quit pop-up stays shown under the exit pop-up; PopMenuToState then pops both down to
        // the main menu.
        Push(S.QuitPopUp);
        Push(S.ExitPopUp);
        Assert.Equal(S.ExitPopUp, gm.Stack_Peek);
        Assert.True(quit.gameObject.activeSelf);
        Engine.Do(() => MenuManager.Instance.PopMenuToState(S.MainMenuScene));
        Assert.False(quit.gameObject.activeSelf || exit.gameObject.activeSelf);
        Assert.True(main.gameObject.activeSelf);
        Assert.Equal(S.MainMenuScene, gm.Stack_Peek);

        // Each answer: whether it closes its pop-up.
        gm.isBack = false;
        Time.timeScale = 0;
        Answer(quit, quit.OnYesButtonPress, false);
        Assert.True(gm.isBack);
        Answer(quit, quit.OnNoButtonPress, true);
        Assert.Equal(1, Time.timeScale);
        Answer(exit, exit.OnYesButtonPress, false);
        Assert.True(Application.quit);
        Answer(exit, exit.OnNoButtonPress, true);
        Answer(rate, rate.OnYesButtonPress, true);
        Answer(rate, rate.OnNoButtonPress, true);
        Answer(rate2, rate2.Yes, true);
        Answer(rate2, rate2.No, true);
        // The answers open two URLs in all.
        Assert.Equal(2, Application.openedURLs.Count);
        Time.timeScale = 0;
        // PauseMenu's yes keeps the pop-up on the stack and its no closes it; both set timeScale
        // back to 1.
        Answer(pause, pause.Yes, false);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0;
        Answer(pause, pause.No, true);
        Assert.Equal(1, Time.timeScale);

        SceneManager.Register("GamePlay", 2, () => new GameObject("Sound").AddComponent<_SoundManager>());
        // SwitchSceneAndState loads the named scene. Its builder adds the sound manager, whose
        // bgSource is set after one step.
        Engine.Do(() => gm.navigationManager.SwitchSceneAndState("GamePlay", S.GamePlayScene));
        Engine.Step();
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.NotNull(_SoundManager.Instance.bgSource);
    }

    /// <summary>
    /// Pushes the pop-up's state over the main menu and presses the answer. A closing answer must
    /// leave MainMenuScene on top with the pop-up hidden. Any other answer leaves the pop-up on top
    /// and shown; it is popped here so every call starts from the main menu.
    /// </summary>
    void Answer(BaseMenu popUp, Action press, bool closes)
    {
        Push(popUp.state);
        Engine.Do(press);
        Assert.Equal(closes ? S.MainMenuScene : popUp.state, gm.Stack_Peek);
        Assert.Equal(!closes, popUp.gameObject.activeSelf);
        if (!closes) Engine.Do(() => MenuManager.Instance.PopMenu());
    }

    [Fact]
    public void M2()
    {
        Managers(S.StartScene);
        var start = Make.Menu<StartGameScene>(S.StartScene);
        var exit = Make.Menu<ExitPopUp>(S.ExitPopUp);
        var oxygen = start.oxygen.GetComponent<Image>();
        start.buttonFullUpgrade.SetActive(true);
        Engine.Step();
        for (int i = 0; i < 4; i++)
        {
            // Checks fall at 0.75, 1.75, 2.75 and 3.75 s. eyeBlink is shown on the second and
            // fourth, and oxygen's alpha runs 0, 1, 0, 1.
            Engine.Run(i == 0 ? 0.75f : 1f);
            Assert.Equal(i % 2 == 1, start.eyeBlink.activeSelf);
            Assert.Equal(i % 2, oxygen.canvasAlpha, 3);
        }

        // RemoveAds 1 hides the full-upgrade button, and the pref is then rewritten as 2.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Engine.Step();
        Assert.False(start.buttonFullUpgrade.activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("RemoveAds"));

        // Escape on the start screen opens the exit pop-up. A second Escape while it is open
        // leaves the stack at two states, and after no, Escape opens it again.
        Player.Escape();
        Assert.True(exit.gameObject.activeSelf);
        Assert.Equal(S.ExitPopUp, gm.Stack_Peek);
        Player.Escape();
        Assert.Equal(2, MenuManager.Instance.navigationStack.Count);
        Engine.Do(exit.OnNoButtonPress);
        Player.Escape();
        Assert.True(exit.gameObject.activeSelf);
    }

    [Fact]
    public void M3()
    {
        Managers(S.StoryOne);
        var one = Make.Menu<StoryOne>(S.StoryOne);
        var two = Make.Menu<StoryTwo>(S.StoryTwo);
        var three = Make.Menu<StoryThree>(S.StoryThree);
        var main = Make.Menu<BaseMenu>(S.MainMenuScene);
        // The background animation starts off so that StoryTwo turning it on can be seen.
        two.bgAnimation.AddComponent<SpriteAnimation>().enabled = false;
        var strips = new[] { one.stripOne, one.stripTwo, one.stripThree, one.stripFour, one.stripFive,
            two.stripOne, two.stripTwo, two.stripThree,
            three.stripOne, three.stripTwo, three.stripThree, three.stripFour, three.stripFive, three.stripSix };
        foreach (var s in strips) s.fillAmount = 0;
        Engine.Step();
        // The run times add up as follows. At 5.5 s the blast is opaque and only strip one has
        // begun. At 14.5 s StoryTwo is on top with StoryOne's five strips full, at 25 s StoryThree
        // is on top, and at 39 s the main menu is.
        Engine.Run(5.5f);
        Assert.Equal(1, one.blast.GetComponent<Image>().color.a, 2);
        Assert.True(one.stripOne.fillAmount > 0 && one.stripTwo.fillAmount == 0);
        Engine.Run(9f);
        Assert.Equal(S.StoryTwo, gm.Stack_Peek);
        Assert.True(strips[4].fillAmount == 1 && two.gameObject.activeSelf);
        Engine.Run(10.5f);
        Assert.True(two.bgAnimation.GetComponent<SpriteAnimation>().enabled);
        Assert.Equal(S.StoryThree, gm.Stack_Peek);
        Engine.Run(14f);
        Assert.All(strips, s => Assert.Equal(1, s.fillAmount));
        Assert.Equal(S.MainMenuScene, gm.Stack_Peek);
        Assert.True(main.gameObject.activeSelf);
    }

    [Fact]
    public void M4()
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        new GameObject("Videos").AddComponent<RewardedVideoManger>();
        // CharacterTwoVideo 1 marks patient two's video as watched, so entering the selection
        // hides videoTwo, enables its button and stores SelectedPatient 2.
        PlayerPrefs.SetInt("CharacterTwoVideo", 1);
        Managers(S.StartScene);
        Make.Menu<BaseMenu>(S.StartScene);
        Make.Menu<BaseMenu>(S.NoseSurgery);
        var cs = Make.Menu<CharacterSelection>(S.CharacterSelection);
        cs.character.transform.SetParent(cs.transform);
        cs.character.SetActive(true);
        Make.Tween<TweenPosition>(cs.character);
        Make.Tween<TweenPosition>(cs.character);
        var patients = new[] { cs.characterButtonTwo, cs.characterButtonThree, cs.characterButtonFour };
        foreach (var p in patients) p.AddComponent<SpriteButton>().enabled = false;
        foreach (var v in new[] { cs.videoTwo, cs.videoThree, cs.videoFour, cs.buttonForward }) v.SetActive(true);
        Engine.Step();
        Push(S.CharacterSelection);
        Engine.Step();
        Assert.False(cs.videoTwo.activeSelf);
        Assert.True(patients[0].GetComponent<SpriteButton>().enabled);
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedPatient"));
        Engine.Run(1f);
        // The character's x moves by -740 per page. Entering reaches page 1 (-740), two forwards
        // reach page 3 (-2220) where forward hides, and three backs reach page 0 where back hides.
        Assert.Equal(-740f, cs.character.transform.localPosition.x, 1);
        Assert.True(cs.buttonback.activeSelf);

        Engine.Do(cs.OnFrontButtonPress);
        Engine.Do(cs.OnFrontButtonPress);
        Engine.Run(1f);
        Assert.Equal(-2220f, cs.character.transform.localPosition.x, 1);
        Assert.False(cs.buttonForward.activeSelf);
        for (int i = 0; i < 3; i++) Engine.Do(cs.OnBackButtonPress);
        Engine.Run(1f);
        Assert.Equal(0f, cs.character.transform.localPosition.x, 1);
        Assert.False(cs.buttonback.activeSelf);
        Assert.True(cs.buttonForward.activeSelf);

        // The pressed object's name picks the patient: "4" gets treatPreviousPatientPopUp while
        // three's video lock is still shown, and "3" gets the rewarded pop-up.
        Engine.Do(() => cs.OnVideoButtonPress(new GameObject("4")));
        Assert.True(cs.treatPreviousPatientPopUp.activeSelf);
        Assert.False(cs.rewardedPopUp.activeSelf);
        Engine.Do(() => cs.OnVideoButtonPress(new GameObject("3")));
        Assert.True(cs.rewardedPopUp.activeSelf);
        // Yes plays the video and unlocks patient three: its video badge is hidden, its particle
        // and button are on, and CharacterThreeVideo is saved.
        Engine.Do(cs.OnVideoYesButtonPress);
        Assert.Contains("ShowRewardedVideo(2)", ConsoliAds.calls);
        Assert.False(cs.videoThree.activeSelf);
        Assert.True(cs.particleThree.activeSelf);
        Assert.True(patients[1].GetComponent<SpriteButton>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("CharacterThreeVideo"));

        Engine.Do(cs.OnCharacterThreePress);
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedPatient"));
        Assert.Equal(S.NoseSurgery, gm.Stack_Peek);
        Engine.Do(cs.LevelBack);
        Assert.Equal(S.StartScene, gm.Stack_Peek);
        Assert.False(cs.gameObject.activeSelf);

        // With RemoveAds 1, the next entry also drops patient four's video lock.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Push(S.CharacterSelection);
        Engine.Step();
        Assert.False(cs.videoFour.activeSelf);
        Assert.True(patients[2].GetComponent<SpriteButton>().enabled);
    }

    [Fact]
    public void M5()
    {
        // Levels two and three are open. Level2 and stars2 match the LEVELPROPERTIES object named
        // 2, which shows two of its three stars.
        foreach (var key in new[] { "levelTwo", "levelThree", "levelThreeSurgery", "Level2" }) PlayerPrefs.SetInt(key, 1);
        PlayerPrefs.SetInt("stars2", 2);
        Managers(S.LevelSelectionScene);
        var map = Make.Menu<LevelSelectionScene>(S.LevelSelectionScene);
        foreach (var lockObject in new[] { map.levelLockTwo, map.levelLockThree, map.levelLockFour })
        {
            lockObject.AddComponent<SpriteButton>().enabled = false;
            Make.Tween<TweenScale>(lockObject);
            lockObject.SetActive(true);
        }
        // Each level button's collider starts off; only levels two and three get theirs turned on.
        var buttons = new BoxCollider2D[4];
        for (int i = 0; i < 4; i++)
        {
            buttons[i] = new GameObject("buttonLevel" + i).AddComponent<BoxCollider2D>();
            buttons[i].enabled = false;
        }
        map.buttonLevelOne = buttons[0];
        map.buttonLevelTwo = buttons[1];
        map.buttonLevelThree = buttons[2];
        map.buttonLevelFour = buttons[3];
        // idelOne starts shown. The map moves the idle to level two, then between 0.9 and 1.1 s
        // later swaps it for walkingThree.
        map.idelOne.SetActive(true);
        var level = Make.With<LEVELPROPERTIES>("2");
        level.gameObject.AddComponent<Button>().interactable = false;
        level.Lock.SetActive(true);
        Engine.Step();
        Engine.Step();
        Assert.False(map.levelLockTwo.activeSelf || map.levelLockThree.activeSelf);
        Assert.True(map.levelLockFour.activeSelf);
        Assert.Equal(new[] { false, true, true, false }, Array.ConvertAll(buttons, b => b.enabled));
        Assert.True(map.idelTwo.activeSelf && !map.idelOne.activeSelf);
        Engine.Run(0.9f);
        Assert.False(map.walkingThree.activeSelf);
        Engine.Run(0.2f);
        Assert.True(map.walkingThree.activeSelf);
        Assert.False(map.idelTwo.activeSelf);

        Assert.False(level.Lock.activeSelf);
        Assert.True(level.GetComponent<Button>().interactable);
        Assert.True(level.star1.activeSelf && level.star2.activeSelf);
        Assert.False(level.star3.activeSelf);
    }
}
