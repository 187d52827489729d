/*
 * Runs a character-selection screen. Choosing an index stores it under "CharacterIndex", then
 * either loads scene 3 when that character's "Character"+index preference is 1, or offers a
 * rewarded video. Start marks character 0 as unlocked and hides the lock overlays whose
 * "VideoLock" keys are set. Awake publishes the instance through the static _instance field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Character_Selection : MonoBehaviour
{
    public GameObject watchVideoPanel;
    public GameObject noRewardVideo, watchVideoButton;
    public GameObject[] videoLock;
    public static Character_Selection _instance;

    _SoundManager sm;

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Character 0 is unlocked again on every Start, so selectCharacter(0) always loads the
        // game scene.
        PlayerPrefs.SetInt("Character" + 0, 1);
        checkLock();
        sm = _SoundManager.Instance;
    }

    public void selectCharacter(int index)
    {
        // The index is saved before the unlock check, so a locked pick still becomes the current
        // CharacterIndex for the reward flow.
        PlayerPrefs.SetInt("CharacterIndex", index);
        if (PlayerPrefs.GetInt("Character"+index) == 1)
        {
            SceneManager.LoadScene(3);
        }
        else
        {
            if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
            {
                watchVideoButton.SetActive(true);
                watchVideoPanel.SetActive(true);
            }
            else
            {
                watchVideoButton.SetActive(false);
                noRewardVideo.SetActive(true);
            }
        }
        sm.playButtonAudio();
    }

    public void back()
    {
        sm.playButtonAudio();
        SceneManager.LoadScene("MainMenu");
    }
    public void watch()
    {
        sm.playButtonAudio();
        // The value 1 is written to the shared counter before Show is called, so it is already in
        // place when the video runs; other screens write 4, 7 and 9 to the same field.
        _SoundManager.Instance.watchVideoCounter = 1;
        RewardedVideoManger.instance.Show();
    }

    public void checkLock()
    {
        if (PlayerPrefs.GetInt("CharacterIndex") == 0)
        {
        }
        else
        {
            if (PlayerPrefs.GetInt("Character" + PlayerPrefs.GetInt("CharacterIndex")) == 1)
            {
                Debug.Log(PlayerPrefs.GetInt("CharacterIndex"));
            }
        }
        // Every unlocked patient's lock is hidden, checked in order 1, 2, 3.
        if (PlayerPrefs.GetInt("VideoLock1") == 1)
        {
            videoLock[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("VideoLock2") == 1)
        {
            videoLock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("VideoLock3") == 1)
        {
            videoLock[2].SetActive(false);
        }
    }
}
