/*
 * Toggles a quit prompt with the Escape key. Opening it plays the button sound and shows a special
 * offer first; the exit panel appears only after the offer is closed through specialOfferCross,
 * which also shows an interstitial. The offer shows either a rewarded-video panel or a no-video
 * panel. Alongside it, it displays the first tool, in the order Iodine, Scissor, Cutter, Clipper,
 * Stich, Trimmer, whose preference key is not 1. yes logs a failed progression event and quits; no
 * closes the panel and resets the toggle.
 */
using UnityEngine;
using GameAnalyticsSDK;
public class ExitScript : MonoBehaviour
{
    public GameObject exitPanel, noRewardedAvailable, btn_sound, specialOfferPanel;
    public GameObject[] upgradedToolImages, congratsTools;
    public GameObject congratsPanel, watchVideoButton;


    bool isExitPromptOpen = false;
    public static ExitScript _instance;

    void Awake()
    {
        _instance = this;
    }
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The flag flips on each press, so a second Escape press hides the exit panel instead
            // of reopening the offer.
            isExitPromptOpen = !isExitPromptOpen;
            if (isExitPromptOpen)
            {
                btn_sound.GetComponent<AudioSource>().Play();
                // With no exitPanel assigned, Escape still flips the flag and plays the sound but
                // shows nothing.
                if (exitPanel != null)
                {
                    specialOffer();
                }
            }
            else
            {
                btn_sound.GetComponent<AudioSource>().Play();
                if (exitPanel != null)
                {
                    exitPanel.SetActive(false);
                }
            }
        }
    }

    public void yes()
    {
        btn_sound.GetComponent<AudioSource>().Play();
        if (exitPanel != null)
        {
            exitPanel.SetActive(false);
        }

        GameAnalytics.NewProgressionEvent(GAProgressionStatus.Fail, "Game Quit.");
        Application.Quit();
    }

    public void no()
    {
        btn_sound.GetComponent<AudioSource>().Play();
        if (exitPanel != null)
        {
            exitPanel.SetActive(false);
        }
        isExitPromptOpen = false;
    }

    void specialOffer()
    {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
        {
            watchVideoButton.SetActive(true);
            specialOfferPanel.SetActive(true);
        }
        else
        {
            watchVideoButton.SetActive(false);
            noRewardedAvailable.SetActive(true);
        }

		// When all six keys equal 1, no tool image or congrats object is shown, though the video
		// or no-video panel still appears.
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

    public void watchVideoSpecialOffer()
    {
        _SoundManager.Instance.watchVideoCounter = 4;
        RewardedVideoManger.instance.Show();
    }

    public void specialOfferCross()
    {
        specialOfferPanel.SetActive(false);
        exitPanel.SetActive(true);
        ConsoliAds.Instance.ShowInterstitial(0);
    }
}
