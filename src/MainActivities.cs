/*
 * Drives the level screen. Customer activities start a Timer coroutine that reschedules itself
 * every second, and a time bar that FixedUpdate watches. When the bar is empty, the rewarded panel
 * is offered once, leading either to a refill through CompleteReward or to the fail window through
 * OnNo and OnFaild. The remaining public methods are UI callbacks: they play slip and stamp
 * tweens, count cash handed over by the tags of notes and coins, and show star results. The saved
 * Score and the RemoveAds flag are read from PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainActivities : BaseMenu
{
    [Header("Time Clock , Total Coins ,Customr no")]
    [Space(15)]
    public GameObject TimerText;
    /// <summary>
    /// Minutes and seconds shown by Timer; counttime also decides the star count.
    /// </summary>
    int counttime;
    float count;
    public GameObject CoinsText;
    public GameObject CustomerText;
    /// <summary>
    /// Raised by each ActiveActivity; only Start writes it to CustomerText, as customerCounter + 1.
    /// </summary>
    int customerCounter;
    int CustomersActivityCounter;


    [Header("List of Customer")]
    [Space(15)]
    public GameObject Customers;


    [Header("TimeBar and checker for timer bar")]
    [Space(15)]
    bool CheckTimebar;
    public GameObject TimeBarImage;
    public GameObject TextForBar;

    [Header("panels ")]
    [Space(15)]
    public GameObject[] Panels;

    [Header("Paid image of slip and slip indication")]
    [Space(15)]
    public GameObject slipPaidImage;
    public GameObject Slip;
    public GameObject SlipIndication;

    [Header("Level Complete Window")]
    [Space(15)]
    public GameObject LevelCompleteWindow;
    public GameObject LevelNo;
    public GameObject ServedCustomers;
    public GameObject EarnedCoins;
    public GameObject StarOne, StarTwo, StarThree, ParticlesOne, ParticlesTwo, ParticleThree;

    [Header("Level Fail Window")]
    [Space(15)]
    public GameObject LevelFailedWindow;
    public GameObject LevelFailNo;
    public GameObject FailToServedCustomers;
    public GameObject FailToEarnedCoins;

    /// <summary>
    /// Timer stops rescheduling itself when this equals 1.
    /// </summary>
    int CheckRateUsCall;
    int counterForPauseDialogue;

    /// <summary>
    /// Running total of cash handed over; Start sets it to 0 and GiveSalaryCashToCustomer raises
    /// it.
    /// </summary>
    [Header("Temporary Salary Counter for counting the each Note and coin while giving to customer")]
    [Space(15)]
    int CountSalary;

    [Header("Udgrade Button for Both Level Fail , Pass Window")]
    [Space(15)]
    public GameObject UpgradePass;
    public GameObject UpgradeFail;
    public GameObject NextPass;
    public GameObject NextPass2;
    public GameObject RetryFail;
    public GameObject RetryFail2;

    /// <summary>
    /// Lets only the first OnCustomerActivity start Timer, so a single timer chain runs.
    /// </summary>
    bool CheckTime=true;
    [Space(15)]
    [Header("Rewarded Video")]
    public GameObject RewardedPanel;

    /// <summary>
    /// Set once the rewarded panel has been answered either way; after that, an empty bar goes
    /// straight to the fail window.
    /// </summary>
    public bool isRVShown = false;

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Always reports ready, so the offer in FixedUpdate depends only on isRVShown.
    /// </summary>
    public bool IsLoaded()
    {
        Debug.Log("Check Load");
        return true;
    }

    public void ShowPanel()
    {
        RewardedPanel.SetActive(true);
    }
    public void Show()
    {

    }
    /// <summary>
    /// Restores normal time and refills the bar to 0.7 rather than full, then shows the bar's first
    /// child and plays its scale tween. Setting isRVShown means the next empty bar fails at once.
    /// </summary>
    public void CompleteReward()
    {
        Time.timeScale = 1;
        TimeBarImage.GetComponent<Image>().fillAmount = 0.7f;
        TimeBarImage.transform.GetChild(0).gameObject.SetActive(true);
        TimeBarImage.GetComponent<TweenScale>().PlayForward();
        RewardedPanel.SetActive(false);
        isRVShown = true;

    }

    /// <summary>
    /// Declining closes the offer and fails the level; setting isRVShown keeps the offer from
    /// reappearing.
    /// </summary>
    public void OnNo()
    {
        RewardedPanel.SetActive(false);
        OnFaild();
        isRVShown = true;
        Time.timeScale = 1;
    }
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run shows 0 coins.
        CoinsText.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("Score");
        CheckTimebar = false;
        CountSalary = 0;
        customerCounter = 0;
        CustomersActivityCounter = 0;
        CustomerText.GetComponent<Text>().text = (customerCounter + 1).ToString();

    }


    void Update()
    {

    }

    /// <summary>
    /// Each run waits one second, shows the time, then advances it, so the first tick reads 00:0.
    /// Seconds are not zero-padded: counttime 1 and count 5 show 01:5. At 60 seconds count wraps to
    /// 0 and the minute rises. A fresh copy is started each second until a result window is active
    /// or CheckRateUsCall is 1.
    /// </summary>
    IEnumerator Timer()
    {
        yield return new WaitForSeconds(1);
        TimerText.GetComponent<Text>().text = "0" + counttime + ":" + count;
        count++;
        if (count >= 60)
        {
            count = 0;
            counttime++;
        }

        if (LevelFailedWindow.activeSelf || LevelCompleteWindow.activeSelf || CheckRateUsCall == 1)
        {
            Debug.Log("Stop Timer");
        }
        else
        {
            StartCoroutine(Timer());
        }
    }

    /// <summary>
    /// While the fill is above 0 this only logs the current customer. At or below 0 it offers the
    /// rewarded panel if not yet shown, otherwise it fails the level. The check repeats every fixed
    /// step while the bar stays empty, until CompleteReward refills it.
    /// </summary>
    void FixedUpdate()
    {
        if (CheckTimebar)
        {
            Debug.Log("TimeImageBar Fixed Update");
            if (TimeBarImage.GetComponent<Image>().fillAmount > 0)
            {

                if (customerCounter == 0)
                {
                    Debug.Log("TimeImageBar Fixed Update Customer " + customerCounter);

                }
                if (customerCounter == 1)
                {

                    Debug.Log("TimeImageBar Fixed Update Customer " + customerCounter);
                }
                if (customerCounter == 2)
                {
                    Debug.Log("TimeImageBar Fixed Update Customer " + customerCounter);
                }
                if (customerCounter == 3)
                {
                    Debug.Log("TimeImageBar Fixed Update Customer " + customerCounter);
                }
                if (customerCounter == 4)
                {
                    Debug.Log("TimeImageBar Fixed Update Customer " + customerCounter);
                }
            }
            else if (TimeBarImage.GetComponent<Image>().fillAmount <= 0)
            {
                if (this.IsLoaded() && !isRVShown)
                    this.ShowPanel();

                else
                    this.OnFaild();
            }
        }
    }

    /// <summary>
    /// Hides the first five Panels, so the array needs at least five entries, then closes the offer
    /// and shows the fail window.
    /// </summary>
    void OnFaild()
    {
        for (int i = 0; i < 5; i++)
            Panels[i].SetActive(false);

        RewardedPanel.SetActive(false);
        SetLevelFailedWindow();
    }

    /// <summary>
    /// A failed level always reports 0 coins. With RemoveAds equal to 1, the upgrade and first
    /// retry buttons are hidden and RetryFail2 is shown instead.
    /// </summary>
    public void SetLevelFailedWindow()
    {
        StopCoroutine(Timer());
        FailToEarnedCoins.GetComponent<Text>().text = "Earned Coins " + 0;
        if (PlayerPrefs.GetInt("RemoveAds") == 1)
        {
            UpgradeFail.SetActive(false);
            RetryFail.SetActive(false);
            RetryFail2.SetActive(true);
        }
        LevelFailedWindow.SetActive(true);
    }

    /// <summary>
    /// Freezes scaled time, which also halts Timer's waits; PauseMenu's Yes and No set timeScale
    /// back to 1. The counter only marks the first press.
    /// </summary>
    public void PauseButtonPressed()
    {

        PlaySound();
        if (counterForPauseDialogue == 0)
        {
            counterForPauseDialogue++;
            if (PlayerPrefs.GetInt("RemoveAds") != 1)
            {
            }
        }
        Time.timeScale = 0;

    }

    /// <summary>
    /// Shows the time bar and its parent if hidden; ActiveActivity refills and hides them one
    /// second later.
    /// </summary>
    public void OnCustomerActivity()
    {
        if (CheckTime)
        {
            CheckTime = false;
            StartCoroutine(Timer());
        }
        Debug.Log("OnCustomerActivity");
        if (!TimeBarImage.active)
        {
            TimeBarImage.transform.parent.gameObject.SetActive(true);
            TimeBarImage.SetActive(true);
        }

        StartCoroutine(ActiveActivity());
    }
    /// <summary>
    /// After one second it arms FixedUpdate, counts the activity, refills the bar to full, hides it
    /// and its parent, and moves on to the next customer.
    /// </summary>
    IEnumerator ActiveActivity()
    {

        yield return new WaitForSeconds(1);
        if (!CheckTimebar)
        {
            CheckTimebar = true;
        }
        CustomersActivityCounter++;

        TimeBarImage.GetComponent<Image>().fillAmount = 1f;
        TimeBarImage.SetActive(false);
        TimeBarImage.transform.parent.gameObject.SetActive(false);
        customerCounter++;
    }

    /// <summary>
    /// Three stars within the first minute or so, two at 2, one at 3, none from 4 minutes on; every
    /// branch shows the window. Only the score is written back unchanged.
    /// </summary>
    void SetLevelCompleteWindow()
    {
        StopCoroutine(Timer());
        int score = PlayerPrefs.GetInt("Score");
        if (counttime <= 1)
        {
            SetStars(3);
        }
        else
        {
            if (counttime == 2)
            {
                SetStars(2);
            }
            if (counttime == 3)
            {
                SetStars(1);
            }
            if (counttime >= 4)
            {
                SetStars(0);
            }
            PlayerPrefs.SetInt("Score", score);

        }
    }

    /// <summary>
    /// Starts one ShowStars per star with delays of 1, 2 and 3 seconds, so the stars appear in
    /// sequence. A value of 0, or any other value, shows the window with no stars.
    /// </summary>
    void SetStars(int Numbers)
    {
        Debug.Log("SetStars" + Numbers);
        if (Numbers == 1)
        {

            Debug.Log("OnrStar");
            StartCoroutine(ShowStars(StarOne, 1));

        }
        else if (Numbers == 2)
        {

            Debug.Log("TwoStar");
            StartCoroutine(ShowStars(StarOne, 1));
            StartCoroutine(ShowStars(StarTwo, 2));

        }
        else if (Numbers == 3)
        {

            Debug.Log("TwoStar");
            StartCoroutine(ShowStars(StarOne, 1));
            StartCoroutine(ShowStars(StarTwo, 2));
            StartCoroutine(ShowStars(StarThree, 3));
        }
        LevelCompleteWindow.SetActive(true);
    }

    /// <summary>
    /// Waits in real time, so stars still appear when timeScale is 0; it also turns on the star's
    /// first child.
    /// </summary>
    IEnumerator ShowStars(GameObject Star, float time)
    {
        yield return new WaitForSecondsRealtime(time);
        Star.SetActive(true);
        Star.transform.GetChild(0).gameObject.SetActive(true);

    }

    public void PlayStampSound()
    {
        StartCoroutine(PlayStamp());
    }

    IEnumerator PlayStamp()
    {
        yield return new WaitForSeconds(1);


    }
    public void ResetStamp(GameObject Stamp)
    {
        StartCoroutine(Resetstamp(Stamp));
    }

    /// <summary>
    /// Two seconds after the stamp, shows the paid image, makes the slip clickable and disables the
    /// stamp button. It rewinds the stamp's tween and sprite animation and holds the animation
    /// paused for its next use, then shows the slip indication half a second later.
    /// </summary>
    IEnumerator Resetstamp(GameObject Stamp)
    {
        yield return new WaitForSeconds(2);
        slipPaidImage.SetActive(true);
        Slip.GetComponent<Button>().enabled = true;
        Stamp.GetComponent<Button>().enabled = false;
        Stamp.GetComponent<TweenPosition>().ResetToBeginning();
        Stamp.GetComponent<SpriteAnimation>().ResetToBeginning();
        Stamp.GetComponent<SpriteAnimation>().Pause();
        yield return new WaitForSeconds(.5f);
        SlipIndication.SetActive(true);
    }

    public void PlaySound()
    {

    }

    public void PlaySoundMoney()
    {

    }

    /// <summary>
    /// Plays the second TweenPosition, the hand-over move; PlayFirstTweenOfSlip uses the first. The
    /// order follows the components on the slip, so at least two are needed.
    /// </summary>
    public void GiveSlipToCustomer(GameObject Slip)
    {
        Slip.GetComponents<TweenPosition>()[1].PlayForward();

    }

    public void NextActivityorCustomer()
    {
        OnCustomerActivity();
    }

    public void PlayFirstTweenOfSlip(GameObject Slip)
    {
        Slip.GetComponents<TweenPosition>()[0].ResetToBeginning();
        Slip.GetComponents<TweenPosition>()[0].PlayForward();
    }

    /// <summary>
    /// Rewinds and disables both position tweens and the scale tween, disables the button, and
    /// hides the first two children and the slip itself, so the next PlayFirstTweenOfSlip starts
    /// from the beginning.
    /// </summary>
    public void ResetSlip(GameObject Slip)
    {
        Slip.GetComponents<TweenPosition>()[0].ResetToBeginning();
        Slip.GetComponents<TweenPosition>()[0].enabled = false;
        Slip.GetComponents<TweenPosition>()[1].ResetToBeginning();
        Slip.GetComponents<TweenPosition>()[1].enabled = false;
        Slip.GetComponent<TweenScale>().ResetToBeginning();
        Slip.GetComponent<TweenScale>().enabled = false;
        Slip.GetComponent<Button>().enabled = false;
        Slip.transform.GetChild(0).gameObject.SetActive(false);
        Slip.transform.GetChild(1).gameObject.SetActive(false);
        Slip.SetActive(false);
    }

    /// <summary>
    /// Adds the value named by the money object's tag, then destroys the object, so each note or
    /// coin counts once. For example, tags 50, 20 and Coin5 bring the total to 75. An object with
    /// any other tag adds nothing but is still destroyed.
    /// </summary>
    public void GiveSalaryCashToCustomer(GameObject Money)
    {
        PlaySoundMoney();
        if (Money.transform.tag == "10")
        {
            CountSalary += 10;
        }
        else if (Money.transform.tag == "20")
        {
            CountSalary += 20;
        }
        else if (Money.transform.tag == "50")
        {
            CountSalary += 50;
        }
        else if (Money.transform.tag == "Coin5")
        {
            CountSalary += 5;
        }
        else if (Money.transform.tag == "Coin2")
        {
            CountSalary += 2;
        }
        else if (Money.transform.tag == "Coin1")
        {
            CountSalary += 1;
        }
        Destroy(Money);
        Debug.Log("Count Salary :" + CountSalary);

    }

    public void ReTry()
    {
        PlaySound();

        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
        }

    }

    public void NextLevel()
    {
        PlaySound();
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
        }
    }

    public void Home()
    {
        PlaySound();
    }
}
