/*
 * Plays the main menu scene from loading to the patient-select scene. Scene 1 is registered with
 * BuildMainMenu and scene 2 with an empty builder. The engine is then stepped and run on its clock
 * to check the music, the banner, the timed reveal of the doctor, logo and play button, the store
 * and link buttons, and the interstitial shown as play loads scene 2.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HospitalMenuTests : EngineTest
{
    MainMenuHandler menu;
    GameObject ambulance;

    void BuildMainMenu()
    {
        new GameObject("SoundManager").AddComponent<_SoundManager>();
        menu = Make.With<MainMenuHandler>();
        ambulance = new GameObject("ambulance");
        Make.Tween<TweenPosition>(ambulance, menu.ambulanceTweenEnd).PlayForward();
        Make.Tween<TweenPosition>(menu.Doctor, menu.doctorTweenEnd).PlayForward();
        // The logo tween is attached but not played, so finding it enabled after one second shows
        // that the menu started it.
        Make.Tween<TweenPosition>(menu.logo);
        var logoBg = new GameObject("logoBg");
        Make.Tween<TweenScale>(logoBg, menu.logoBgTweenEnd).PlayForward();
    }

    [Fact]
    public void H1()
    {
        SceneManager.Register("MainMenu", 1, BuildMainMenu);
        SceneManager.Register("PatientSelect", 2, () => { });
        SceneManager.LoadScene(1);
        Engine.Step();
        Assert.Contains("Background track 0", Debug.logs);
        Assert.Contains("ShowBanner(0)", ConsoliAds.calls);

        Engine.Run(1f);
        Assert.True(menu.Doctor.activeSelf);
        Assert.True(menu.logo.activeSelf);
        Assert.True(menu.logo.GetComponent<TweenPosition>().enabled);
        Assert.False(menu.playButton.activeSelf);
        Engine.Run(1.6f);
        Assert.True(menu.playButton.activeSelf);

        menu.moreGames();
        Assert.Single(Application.openedURLs);
        menu.restore();
        menu.removeAds("com.cosmetic.removeads");
        Assert.Equal(new[] { "RestorePurchases", "BuyProduct com.cosmetic.removeads" }, IAPPlugin.calls);
        // Asking to buy does not set RemoveAds by itself; the pref stays 0.
        Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));

        Engine.Do(menu.play);
        Engine.Step();
        Assert.Contains("ShowInterstitial(0)", ConsoliAds.calls);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}
