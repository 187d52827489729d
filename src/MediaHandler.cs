/*
 * Shows the saved character when the scene starts and, once complete is called, may offer a
 * rewarded video that unlocks a tool. complete waits five seconds, then checks ad placement 2. If
 * a video is ready, it opens the watch panel and previews the first locked tool; if not, it calls
 * UiHandler.levelWin. watchVideo sets the shared counter to 8 before showing the ad. That makes
 * RewardedVideoManger.CompleteReward unlock a tool and open congratsPanel when the ad finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MediaHandler : MonoBehaviour {

    public GameObject[] characters;
    public GameObject watchVideoPanel;

    public GameObject[] upgradedToolImages;

    public GameObject[] congratsTools;

    public GameObject congratsPanel;

    public static MediaHandler _instance;
    _SoundManager sm;


    void Awake()
    {
       
        _instance = this;
    }

    void Start()
    {
        sm = _SoundManager.Instance;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install shows character 0; a
        // saved value outside 0 to 3 activates no character at all.
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
            characters[0].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 1)
        {
            characters[1].SetActive(true);

        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
        {
            characters[2].SetActive(true);

        }
        else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
        {
            characters[3].SetActive(true);

        }
        sm.playSingleAudio(2);
    }

    void Update()
    {

    }

    public void complete()
    {
        StartCoroutine(delay());
    }

    IEnumerator delay()
    {
        yield return new WaitForSeconds(5f);

        if (ConsoliAds.Instance.IsRewardedVideoAvailable(2) )
        {
            watchVideoPanel.SetActive(true);

            // Tools are checked in the order Iodine, Scissor, Cutter, Clipper, Stich, Trimmer, the
            // same order CompleteReward uses for counter 8, so the previewed tool is the one that
            // gets unlocked; e.g. Iodine and Scissor at 1 previews Cutter. With all six at 1 the
            // panel opens with no preview.
            if (PlayerPrefs.GetInt("Iodine") != 1)
            {
                upgradedToolImages[0].SetActive(true);
                congratsTools[0].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Scissor") != 1)
            {
                upgradedToolImages[1].SetActive(true);
                congratsTools[1].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Cutter") != 1)
            {
                upgradedToolImages[2].SetActive(true);
                congratsTools[2].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Clipper") != 1)
            {
                upgradedToolImages[3].SetActive(true);
                congratsTools[3].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Stich") != 1)
            {
                upgradedToolImages[4].SetActive(true);
                congratsTools[4].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("Trimmer") != 1)
            {
                upgradedToolImages[5].SetActive(true);
                congratsTools[5].SetActive(true);
            }

        }
        else
        {
            UiHandler._instance.levelWin();
        }
    }

    public void watchVideo()
    {
        
        _SoundManager.Instance.watchVideoCounter = 8;
        RewardedVideoManger.instance.Show();
    }

}
