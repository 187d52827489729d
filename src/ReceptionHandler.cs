/*
 * Runs the reception stage: plays background track 1, shows the ID card and splash for the saved
 * character, and hides every splash after 3.5 seconds. startTimer runs the shared timer for
 * receptionActivityTime on the second time text. timesUp replaces the more-time panel with the
 * fail panel. turnOnCustomers activates the FeeSubmission customer child that matches the
 * character index.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReceptionHandler : MonoBehaviour {

    public GameObject[] idCards;

    public GameObject[] splashScreens;

    public GameObject timer;

    /// <summary>
    /// Read each time startTimer runs; the more-time reward lowers it to 30 and restarts the timer,
    /// and 30 then stays for any later call in this scene.
    /// </summary>
    public int receptionActivityTime = 90;

    public static ReceptionHandler _instance;

    public GameObject moreTimeRewardedVideoPanel;
    public GameObject levelFailPanel;
    public GameObject boosterButton;

    _SoundManager sm;

    void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        sm = _SoundManager.Instance;
        sm.playBg(1);
        // A missing CharacterIndex reads as 0; a value outside 0 to 3 shows no card or splash, but
        // the splash coroutine still starts.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            Debug.Log("1");
            splashScreens[0].SetActive(true);
            idCards[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            
            idCards[1].SetActive(true);
            splashScreens[1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            
            idCards[2].SetActive(true);
            splashScreens[2].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            idCards[3].SetActive(true);
            splashScreens[3].SetActive(true);
        }

        StartCoroutine(turnOfSplash());

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator turnOfSplash()
    {
        yield return new WaitForSeconds(3.5f);

        // Every splash is turned off, not just the one shown, so this step needs no character
        // index.
        for (int i = 0; i < splashScreens.Length; i++)
        {
            splashScreens[i].SetActive(false);
        }
    }

    public void startTimer()
    {
        TimeManager._instance.StartTimeCourtine(receptionActivityTime, TimeManager._instance.timeText[1]);
    }

    public void timesUp()
    {
        moreTimeRewardedVideoPanel.SetActive(false);
        levelFailPanel.SetActive(true);
    }

    public void turnOnCustomers()
    {
        Debug.Log("characterIndex = " + PlayerPrefs.GetInt("CharacterIndex"));
        // The customer child index equals the character index, e.g. index 2 activates child 2, so
        // Customers needs at least four children for index 3 to work.
        if(PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            FeeSubmission._instance.Customers.transform.GetChild(0).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            FeeSubmission._instance.Customers.transform.GetChild(1).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            FeeSubmission._instance.Customers.transform.GetChild(2).gameObject.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            FeeSubmission._instance.Customers.transform.GetChild(3).gameObject.SetActive(true);
        }
    }
}
