/*
 * Drives the reception level, build index 4, through the test engine. BuildReception creates the
 * scene's objects and fills the fields the tests read, and LoadReception registers and loads the
 * scene. Each test then calls handler methods with Engine.Do, advances time with Engine.Run, and
 * asserts on active flags and Text contents. H5 covers the form, fee and cheque, H6 the autofill
 * booster, and H7 the timeout panels. The fields stay unset until a scene has been loaded.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ReceptionTests : EngineTest
{
    GameHandler gh;
    ReceptionHandler rh;
    FeeSubmission fee;
    TextGenerator tg;

    static Text Txt(GameObject go) { return go.GetComponent<Text>(); }

    /// <summary>
    /// Creates six Text slots so that index 1, which the tests read as the countdown, exists.
    /// </summary>
    static void Timer()
    {
        var tm = new GameObject("TimeManager").AddComponent<TimeManager>();
        tm.timeText = new Text[6];
        for (int i = 0; i < 6; i++) tm.timeText[i] = new GameObject("time" + i).AddComponent<Text>();
    }

    /// <summary>
    /// Adds inactive children named after the parent plus their index, e.g. Customers0 to
    /// Customers4. Customer children get the same six values as the single TextGenerator entry,
    /// which H5 types and H6 expects autofill to produce.
    /// </summary>
    static GameObject Children(GameObject parent, int count, bool customers = false)
    {
        for (int i = 0; i < count; i++)
        {
            var c = new GameObject(parent.name + i);
            c.SetActive(false);
            c.transform.SetParent(parent.transform);
            if (!customers) continue;
            var p = c.AddComponent<CustomerProperties>();
            p.Name = "Sam"; p.Address = "12"; p.Proffession = "3"; p.Age = "45"; p.RelativeContactNumber = "6"; p.DoctorName = "7";
        }
        return parent;
    }

    /// <summary>The reception half of scene 4: timer, handlers, the form and its customers.</summary>
    void BuildReception()
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        Timer();
        Make.With<RewardedVideoManger>();
        gh = Make.With<GameHandler>();
        gh.reception.SetActive(true);
        gh.form.SetActive(true);
        gh.doctor.SetActive(true);
        Make.Tween<TweenPosition>(gh.doctor, gh.doctoreTweenEnd);
        rh = Make.With<ReceptionHandler>();
        rh.boosterButton.SetActive(true);
        fee = Make.With<FeeSubmission>();
        // Gives every public GameObject field of FeeSubmission a Text, so Txt can read any field
        // the tests check.
        foreach (var f in typeof(FeeSubmission).GetFields(BindingFlags.Instance | BindingFlags.Public))
            if (f.GetValue(fee) is GameObject go) go.AddComponent<Text>();
        Children(fee.Customers, 5, true);
        Children(fee.Indications, 6);
        fee.FirstScreen.SetActive(true);
        tg = Make.With<TextGenerator>();
        tg.customers = new[] { new mystring { Name = new[] { "Sam" }, Address = new[] { "12" }, Proffession = new[] { "3" },
            Age = new[] { "45" }, Contact = new[] { "6" }, DoctorName = new[] { "7" } } };
    }

    /// <summary>
    /// Each character becomes a new GameObject named after it and goes to InputFromKeyBoard in its
    /// own Engine.Do call, in order.
    /// </summary>
    void Type(string keys)
    {
        foreach (char c in keys) Engine.Do(() => fee.InputFromKeyBoard(new GameObject(c.ToString())));
    }

    /// <summary>
    /// One engine step runs after the load, before any assertion.
    /// </summary>
    void LoadReception()
    {
        SceneManager.Register("GamePlayReceptionAndEmergency", 4, BuildReception);
        SceneManager.LoadScene(4);
        Engine.Step();
    }

    [Fact]
    public void H5()
    {
        LoadReception();
        Assert.True(rh.splashScreens[0].activeSelf);
        Assert.True(rh.idCards[0].activeSelf);
        Engine.Run(3.5f);
        Assert.False(rh.splashScreens[0].activeSelf);

        Engine.Do(rh.startTimer);
        Assert.Equal("89", TimeManager._instance.timeText[1].text);
        // Only the final name and doctor fields are checked, along with the form closing and the
        // token machine opening.
        Type("Sx#am12345677");
        Assert.Equal("Sam", Txt(fee.Name).text);
        Assert.Equal("7", Txt(fee.DocName).text);
        Assert.False(gh.form.activeSelf);
        Assert.True(gh.tokenMachine.activeSelf);

        Engine.Run(1.1f);
        Assert.False(gh.emergency.activeSelf);
        Engine.Run(3f);
        Assert.True(gh.emergency.activeSelf);
        Assert.False(gh.reception.activeSelf);
        Assert.False(rh.timer.activeSelf);
        // The shown time must not move over two more seconds and no level-failed log may appear,
        // so the timer has stopped.
        string shown = TimeManager._instance.timeText[1].text;
        Engine.Run(2f);
        Assert.Equal(shown, TimeManager._instance.timeText[1].text);
        Assert.DoesNotContain("LEVEL FAILED", Debug.logs);

        Engine.Do(fee.GenerateFee);
        Engine.Run(1.1f);
        Assert.Equal("Processing.", Txt(fee.ProcessingText).text);
        Engine.Run(3.1f);
        // The fee must be a multiple of 5 from 200 to 695, so 345 passes while 347 or 700 fails;
        // the cheque must show the same amount.
        int amount = int.Parse(Txt(fee.AmountText).text);
        Assert.True(amount % 5 == 0 && amount >= 200 && amount <= 695);
        Assert.Equal(amount + "", Txt(fee.AmountOnCheque).text);
        Engine.Run(1f);
        Assert.True(fee.OptionWindow.activeSelf);

        Engine.Do(() => fee.HideFeeSubmissionOrNot(new GameObject("Cheque")));
        Assert.True(fee.Cheque.activeSelf && fee.SecondScreen.activeSelf);
        Type("Sa#mm");
        Assert.Equal("Sam", Txt(fee.NameForCheque).text);
        Assert.DoesNotContain(Debug.logs, l => l.Contains("Exception"));
        Engine.Run(3f);
        Assert.False(fee.gameObject.activeSelf);

        // Choosing Card after a partial entry must hide the fee object, clear the name and return
        // to the first screen.
        fee.gameObject.SetActive(true);
        Type("Sa");
        Engine.Do(() => fee.HideFeeSubmissionOrNot(new GameObject("Card")));
        Assert.False(fee.gameObject.activeSelf);
        Assert.Equal("", Txt(fee.Name).text);
        Assert.True(fee.FirstScreen.activeSelf);
    }

    [Fact]
    public void H6()
    {
        LoadReception();
        Engine.Do(tg.booster);
        Assert.True(tg.watchVideoAutoFillPanel.activeSelf);

        Engine.Do(tg.watchVideoAutoFill);
        Assert.Equal(1, PlayerPrefs.GetInt("ReceptionBooster"));
        Assert.False(rh.boosterButton.activeSelf);
        // Autofill types over time: one letter after 0.25 s, and all six fields after two more
        // seconds.
        Engine.Run(0.25f);
        Assert.Equal("S", Txt(fee.Name).text);
        Engine.Run(2f);
        Assert.Equal(new[] { "Sam", "12", "3", "45", "6", "7" },
            new[] { fee.Name, fee.Address, fee.Profession, fee.Age, fee.RelativeContact, fee.DocName }.Select(g => Txt(g).text));
        Assert.True(gh.form.activeSelf);
        Engine.Run(1.1f);
        Assert.False(gh.form.activeSelf);
        Assert.True(gh.tokenMachine.activeSelf);

        ConsoliAds.videoAvailable = false;
        Engine.Do(tg.booster);
        Assert.True(tg.noRewardPanel.activeSelf);
    }

    [Fact]
    public void H7()
    {
        LoadReception();
        // Running out of a two second limit must show the more-time video panel, not the fail
        // panel.
        rh.receptionActivityTime = 2;
        Engine.Do(rh.startTimer);
        Engine.Run(2.1f);
        Assert.True(rh.moreTimeRewardedVideoPanel.activeSelf);
        Assert.False(rh.levelFailPanel.activeSelf);

        // The video sets the limit to 30 and the text to 29. After a restart about a second gives
        // 28, and stopping then holds 28 without failing.
        Engine.Do(gh.watchVideoMoreTime);
        Assert.Equal(30, rh.receptionActivityTime);
        Assert.Equal("29", TimeManager._instance.timeText[1].text);
        Assert.False(rh.moreTimeRewardedVideoPanel.activeSelf);
        Engine.Do(TimeManager._instance.stopC);
        Engine.Do(rh.startTimer);
        Engine.Run(1.05f);
        Assert.Equal("28", TimeManager._instance.timeText[1].text);
        Engine.Do(TimeManager._instance.stopC);
        Engine.Run(2f);
        Assert.Equal("28", TimeManager._instance.timeText[1].text);
        Assert.False(rh.levelFailPanel.activeSelf);

        // With no video available, the nose timer runs straight into the fail panel and an
        // interstitial call with argument 1 is recorded.
        ConsoliAds.videoAvailable = false;
        NoseHandler nose = null;
        SceneManager.Register("GamePlayNose", 5, () => { Timer(); nose = Make.With<NoseHandler>(); nose.noseSurgeryTime = 1; });
        SceneManager.LoadScene(5);
        Engine.Step();
        Engine.Do(nose.startTimer);
        Engine.Run(1.1f);
        Assert.True(nose.levelFailPanel.activeSelf);
        Assert.Contains("ShowInterstitial(1)", ConsoliAds.calls);

        HandHandler hand = null;
        // hand is used right after LoadScene without a step. OnStateExit with a null animator must
        // swap the more-time panel for the fail panel.
        SceneManager.Register("GamePlayHand", 8, () => hand = Make.With<HandHandler>());
        SceneManager.LoadScene(8);
        hand.moreTimeRewardedVideoPanel.SetActive(true);
        new MyStateTmer().OnStateExit(null, new AnimatorStateInfo(), 0);
        Assert.False(hand.moreTimeRewardedVideoPanel.activeSelf);
        Assert.True(hand.levelFailPanel.activeSelf);
    }
}
