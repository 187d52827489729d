/*
 * Drives a level scene's buttons and end-of-level panels: other scripts reach it through the
 * static _instance to call levelWin or levelFail, and button handlers pause, resume, reload or
 * leave the scene. Each handler that changes scene zeroes the static tool and hand counters, which
 * outlive LoadScene; all but next also set Time.timeScale to 2 when the "Boost" preference is 1,
 * else to 1. Interstitial ads depend on pauseCounter, and rewarded videos are requested after a
 * request code is written to the sound manager. Purchased tools are unlocked from PlayerPrefs
 * flags, and Start needs the sound manager and UpgradedTools singletons to exist already.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UiHandler : MonoBehaviour
{
    /// <summary>
    /// Inspector-assigned panels that levelWin, levelFail and pauseButton switch on; only
    /// pausePanel and rateUsPanel are hidden again in this class, by resume, yes and no.
    /// </summary>
    public GameObject levelWinPanel;
    public GameObject levelFailPanel;
    public GameObject pausePanel;
    public GameObject rateUsPanel;

    /// <summary>
    /// Awake sets this with no duplicate check, so other scripts reach whichever UiHandler woke
    /// last.
    /// </summary>
    public static UiHandler _instance;

    UpgradedTools ut;

    _SoundManager sm;

    /// <summary>
    /// Counts pause presses for this scene instance and starts at 0 after every load. For example,
    /// the first pause makes it 1 and shows an ad, so resume and home skip theirs; a second pause
    /// makes it 2 and shows no ad, and resume then shows one.
    /// </summary>
    int pauseCounter;
    /// <summary>
    /// Static, so the win count keeps rising across scene reloads for the life of the app.
    /// </summary>
    static int rateCounter =0;

    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        ut = UpgradedTools._instance;
        sm = _SoundManager.Instance;

        // Every scene except build index 9 runs the nose-surgery unlock pass, which dereferences
        // NoseSurgery._instance, so those scenes need that object.
        if(SceneManager.GetActiveScene().buildIndex != 9)
        {
            lockUnlockTools();
        }

    }

    public void next()
    {
        // These are the same resets as ResetCounters, done inline, and build index 2 loads after
        // the interstitial request.
        ShampooBrush.bubleCounter = 0;
        iceBag.iceCounter = 0;
        sandBag.sandCounter = 0;
        spray.sprayCounter = 0;
        plucker.thronCalculator = 0f;
        bandage.bandageCounter = 0;
        GameHandler.toolCounter = 0;
        HandsHolder.BandageHandCounter =0;
        HandsHolder.BandageHandCounterFemale =0;
        HandsHolder.IceHandCounter =0;
        HandsHolder.IceHandCounterFemale =0;
        HandsHolder.PluckerHandCounter =0;
        HandsHolder.PluckerHandCounterFemale =0;
        HandsHolder.SandHandCounter =0;
        HandsHolder.SandHandCounterFemale =0;
        HandsHolder.ScissorHandCounter =0;
        HandsHolder.ScissorHandCounterFemale =0;
        HandsHolder.SprayHandCounter =0;
        HandsHolder.SprayHandCounterFemale =0;

        sm.playButtonAudio();
        ConsoliAds.Instance.ShowInterstitial(1);
        SceneManager.LoadScene(2);
    }
    public void retry()
    {
        // Counters are cleared first, so the reloaded level's scripts start from zero.
        ResetCounters();
        sm.playButtonAudio();
        // From the pause panel timeScale is 0; the retried level starts running.
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 2;
        }
        else
        {
            Time.timeScale = 1;
        }
        // Application.loadedLevel is the current scene's build index, so the same level reloads.
        SceneManager.LoadScene(Application.loadedLevel);
    }

    /// <summary>
    /// Zeroes the static tool counters, which survive LoadScene, so the next level starts afresh.
    /// </summary>
    void ResetCounters()
    {
        ShampooBrush.bubleCounter = 0;
        iceBag.iceCounter = 0;
        sandBag.sandCounter = 0;
        spray.sprayCounter = 0;
        plucker.thronCalculator = 0f;
        bandage.bandageCounter = 0;
        GameHandler.toolCounter = 0;
        HandsHolder.BandageHandCounter = 0;
        HandsHolder.BandageHandCounterFemale = 0;
        HandsHolder.IceHandCounter = 0;
        HandsHolder.IceHandCounterFemale = 0;
        HandsHolder.PluckerHandCounter = 0;
        HandsHolder.PluckerHandCounterFemale = 0;
        HandsHolder.SandHandCounter = 0;
        HandsHolder.SandHandCounterFemale = 0;
        HandsHolder.ScissorHandCounter = 0;
        HandsHolder.ScissorHandCounterFemale = 0;
        HandsHolder.SprayHandCounter = 0;
        HandsHolder.SprayHandCounterFemale = 0;
    }

    public void home()
    {
        ShampooBrush.bubleCounter = 0;
        iceBag.iceCounter = 0;
        sandBag.sandCounter = 0;
        spray.sprayCounter =0;
        GameHandler.toolCounter = 0;
        plucker.thronCalculator = 0f;
        bandage.bandageCounter = 0;
        HandsHolder.BandageHandCounter = 0;
        HandsHolder.BandageHandCounterFemale = 0;
        HandsHolder.IceHandCounter = 0;
        HandsHolder.IceHandCounterFemale = 0;
        HandsHolder.PluckerHandCounter = 0;
        HandsHolder.PluckerHandCounterFemale = 0;
        HandsHolder.SandHandCounter = 0;
        HandsHolder.SandHandCounterFemale = 0;
        HandsHolder.ScissorHandCounter = 0;
        HandsHolder.ScissorHandCounterFemale = 0;
        HandsHolder.SprayHandCounter = 0;
        HandsHolder.SprayHandCounterFemale = 0;

        sm.playButtonAudio();
        // A missing "Boost" key reads as 0, which gives normal speed 1; only a stored 1 doubles
        // the speed.
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 2;
        }
        else
        {
            Time.timeScale = 1;
        }
        SceneManager.LoadScene(1);
        // SceneManager.LoadScene completes on the next frame, so this ad request and the analytics
        // event below still run.
        if (pauseCounter != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        // The progression name is built from CharacterIndex; for example, index 3 gives "Level3
        // Quit".
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Level" + PlayerPrefs.GetInt("CharacterIndex") + " Quit");
    }
    /// <summary>
    /// Unlike home, this sends no analytics and shows no interstitial; like it, it zeroes the static
    /// counters.
    /// </summary>
    public void homeFail()
    {
        ResetCounters();
        sm.playButtonAudio();
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 2;
        }
        else
        {
            Time.timeScale = 1;
        }
        SceneManager.LoadScene(1);
    }

    /// <summary>
    /// Hides the pause panel and restores speed, and it shows an interstitial unless this was the
    /// scene's first pause, which showed one already.
    /// </summary>
    public void resume( )
    {
        sm.playButtonAudio();
        if (pauseCounter != 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        pausePanel.SetActive(false);
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 2;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Only plays the click and restores speed; no panel changes.
    /// </summary>
    public void play()
    {
        sm.playButtonAudio();
        if (PlayerPrefs.GetInt("Boost") == 1)
        {
            Time.timeScale = 2;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void levelWin()
    {
        // The event is reported as Complete, with a name such as "Level3 Complete" taken from
        // CharacterIndex.
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Complete, "Level" + PlayerPrefs.GetInt("CharacterIndex") + " Complete");
        sm.playSingleAudio(6);
        rateCounter++;
        // The rating panel appears on every win until yes stores rate = 1; no hides it only until
        // the next win.
        if (PlayerPrefs.GetInt("rate") != 1)
        {
             rateUsPanel.SetActive(true);
        }
        levelWinPanel.SetActive(true);
    }
    public void levelFail()
    {
        GameAnalyticsSDK.GameAnalytics.NewProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Fail, "Level" + PlayerPrefs.GetInt("CharacterIndex") + " Fail");
        // Every fail requests an interstitial before the fail panel shows.
        ConsoliAds.Instance.ShowInterstitial(1);
        levelFailPanel.SetActive(true);
    }
    public void pauseButton()
    {
        sm.playButtonAudio();
        pauseCounter++;
        pausePanel.SetActive(true);
        // Only the scene's first pause shows an ad; pauseCounter describes how later pauses
        // behave.
        if (pauseCounter == 1)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }
        // A timeScale of 0 freezes scaled time, including Time.deltaTime-driven motion and
        // WaitForSeconds delays, until resume, play or a scene-changing handler restores it.
        Time.timeScale = 0;

    }

    public void target()
    {
        // Freezes time without showing any panel; play or resume sets the speed back.
        Time.timeScale = 0;
    }

    public void yes()
    {
        sm.playButtonAudio();
        // The flag is stored before the page opens, so levelWin skips the rating panel from then
        // on.
        PlayerPrefs.SetInt("rate",1);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.fun.crazy.sports.doctor.emergency");
        rateUsPanel.SetActive(false);
    }
    public void no()
    {
        sm.playButtonAudio();
        rateUsPanel.SetActive(false);
    }


    public void noThanks()
    {

    }

    public void watchVideo()
    {

        // Each video button writes its own code before Show: 1 here, 2 for a tool upgrade, 3 for a
        // head-surgery upgrade, 4 for special and 5 for boosters. Nothing in this class resets the
        // code afterwards.
        _SoundManager.Instance.watchVideoCounter = 1;      
        RewardedVideoManger.instance.Show();

    }
    public void watchVideoUpgradeTools()
    {


        _SoundManager.Instance.watchVideoCounter = 2;
        RewardedVideoManger.instance.Show();

    }
    public void watchVideoUpgradeToolsHeadSurgery()
    {

        _SoundManager.Instance.watchVideoCounter = 3;
        RewardedVideoManger.instance.Show();

    }
    public void congratsNext()
    {
        
    }

    public void watchVideoBoosters()
    {
        _SoundManager.Instance.watchVideoCounter = 5;
        RewardedVideoManger.instance.Show();
    }

    //////// --------- Locking Unlocking tools section for nose surgery -------------- ////////////////

    public void lockUnlockTools()
    {
        // A key set to 1 marks a bought tool, and a missing key reads 0 and leaves the tool
        // locked. Unlocking hides the tool's overlay in locks and enables its BoxCollider2D, using
        // the lock slots Iodine 0, Scissor 1, Cutter 2, Clipper 3, Stich 4, BoneCutter 5 and
        // Trimmer 6.
        if(PlayerPrefs.GetInt("Iodine") == 1)
        {
            NoseSurgery._instance.locks[0].SetActive(false);
            NoseSurgery._instance.iodine2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Scissor") == 1)
        {
            NoseSurgery._instance.locks[1].SetActive(false);
            NoseSurgery._instance.scissor2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Cutter") == 1)
        {
            NoseSurgery._instance.locks[2].SetActive(false);
            NoseSurgery._instance.cutter2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Clipper") == 1)
        {
            NoseSurgery._instance.locks[3].SetActive(false);
            // One Clipper flag unlocks two tool objects.
            NoseSurgery._instance.clipperOne2.GetComponent<BoxCollider2D>().enabled = true;
            NoseSurgery._instance.clipperTwo2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Stich") == 1)
        {
            NoseSurgery._instance.locks[4].SetActive(false);
            NoseSurgery._instance.stitchesTool2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("BoneCutter") == 1)
        {
            NoseSurgery._instance.locks[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Trimmer") == 1)
        {
            NoseSurgery._instance.locks[6].SetActive(false);
        }
    }

    //////// --------- Locking Unlocking tools section for Head surgery -------------- ////////////////

    public void lockUnlockToolsHeadSurgery()
    {
        // Uses the same PlayerPrefs keys as the nose pass, but HairTransplant's locks use other
        // slots: Iodine 0, Scissor 1, Cutter 2, Stich 3, Trimmer 4. Start never calls this method,
        // so it runs only when invoked from elsewhere.
        if (PlayerPrefs.GetInt("Iodine") == 1)
        {
            HairTransplant._instance.locks[0].SetActive(false);
            HairTransplant._instance.iodine2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Scissor") == 1)
        {
            HairTransplant._instance.locks[1].SetActive(false);
            HairTransplant._instance.scissor2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Cutter") == 1)
        {
            HairTransplant._instance.locks[2].SetActive(false);
            HairTransplant._instance.cutter2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Stich") == 1)
        {
            HairTransplant._instance.locks[3].SetActive(false);
            HairTransplant._instance.needle2.GetComponent<BoxCollider2D>().enabled = true;
        }
        if (PlayerPrefs.GetInt("Trimmer") == 1)
        {
            HairTransplant._instance.locks[4].SetActive(false);
            HairTransplant._instance.trimmer2.GetComponent<BoxCollider2D>().enabled = true;
        }
    }

    public void watchVideoSpecial()

    {
        _SoundManager.Instance.watchVideoCounter = 4;
        RewardedVideoManger.instance.Show();
    }
}
