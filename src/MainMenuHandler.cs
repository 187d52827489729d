/*
 * Drives the main menu: on start it plays background track 0 and shows a banner ad. Each button
 * handler plays the button sound first, then loads scene build index 2 behind an interstitial ad,
 * opens the developer store page, restores purchases, or buys the product whose SKU it is given.
 * The tween-end handlers reveal the intro pieces: the Doctor, then the play button half a second
 * later, and the logo with its position tween. sm is only set in Start, so the buttons need Start
 * to have run.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuHandler : MonoBehaviour {

    public Image PatientStraightLeg;

    public GameObject logo;
    public GameObject Doctor;
    public GameObject playButton;
    _SoundManager sm;

    public static MainMenuHandler _instance;

    void Awake()
    {
        
        _instance = this;
    }

    void Start () {

        sm = _SoundManager.Instance;
        sm.playBg(0);

        Debug.Log("Showing Banner");
        ConsoliAds.Instance.ShowBanner(0);
	}
	
    public void play()
    {
        sm.playButtonAudio();
        ConsoliAds.Instance.ShowInterstitial(0);
        SceneManager.LoadScene(2);
    }

    public void moreGames()
    {
        sm.playButtonAudio();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
    }

    public void restore()
    {
        sm.playButtonAudio();
        IAPPlugin.RestorePurchases();
    }
    public void removeAds(string sku)
    {
        sm.playButtonAudio();
        IAPPlugin.BuyProduct(sku);
    }

    // Animation Tween Calls
    // Ambulance Tween
    public void ambulanceTweenEnd()
    {
        Doctor.SetActive(true);
    }

    // Doctor Tween
    public void doctorTweenEnd()
    {
        StartCoroutine(playButtonDelay());
    }
    IEnumerator playButtonDelay()
    {
        yield return new WaitForSeconds(0.5f);
        playButton.SetActive(true);
    }
    // logo Bg Tween
    public void logoBgTweenEnd()
    {
        logo.SetActive(true);
        logo.GetComponent<TweenPosition>().PlayForward();
    }
}
