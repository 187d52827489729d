/*
 * Sets up the emergency scene for the patient stored in "CharacterIndex". Indices 0 and 1 share
 * one object group and 2 and 3 share another, with one character enabled inside the group. It also
 * offers a booster through a rewarded video and starts the countdown on TimeManager's first time
 * text. When time runs out it swaps the extra-time panel for the fail panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Emergency : MonoBehaviour
{
    public GameObject character1, character2, character3, character4, character1And2Objects,
    character3And4Objects, recomendation;
    public GameObject watchVideoPanel, watchVideoButton, noRewardPanel, boosterButton, moreTimeRewardedVideoPanel,
    levelFailPanel;

    public static Emergency _instance;

    public int emergencyActivityTime = 120;

    _SoundManager sm;

    void Awake()
    {
        _instance = this;
    }


    // Use this for initialization
    void Start()
    {
        sm = _SoundManager.Instance;
        sm.playBg(1);
        Debug.Log(PlayerPrefs.GetInt("CharacterIndex"));
        // Any index other than 0 to 3 activates no group and no character.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0 || PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            character1And2Objects.SetActive(true);
            if (PlayerPrefs.GetInt("CharacterIndex") == 0)
            {
                character1.SetActive(true);
            }
            else
            {
                character2.SetActive(true);
            }
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2 || PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            character3And4Objects.SetActive(true);
            if (PlayerPrefs.GetInt("CharacterIndex") == 2)
            {
                character3.SetActive(true);
            }
            else
            {
                character4.SetActive(true);
            }
        }
    }

    public void booster()
    {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
        {
            watchVideoButton.SetActive(true);
            watchVideoPanel.SetActive(true);
        }
        else
        {
            watchVideoButton.SetActive(false);
            noRewardPanel.SetActive(true);
        }
    }


    public void watchVideo()
    {
        // The value 7 sets this request apart from the other values (1, 4, 9) that the selection,
        // exit and GameHandler scripts write to the same counter.
        _SoundManager.Instance.watchVideoCounter = 7;
        RewardedVideoManger.instance.Show();
    }

    public void startTimer()
    {
        // emergencyActivityTime defaults to 120 and is passed as the duration together with
        // timeText[0]; the hand and foot handlers use indices 3 and 4.
        TimeManager._instance.StartTimeCourtine(emergencyActivityTime, TimeManager._instance.timeText[0]);
    }

    public void timesUp()
    {
        moreTimeRewardedVideoPanel.SetActive(false);
        levelFailPanel.SetActive(true);
    }
}
