using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Start screen: loops blinking eyes and a fading oxygen image, handles the back key and hides the
/// upgrade button once ads are removed.
/// </summary>
public class StartGameScene : BaseMenu {

	public GameObject eyeBlink;
	public GameObject oxygen;
	public GameObject buttonFullUpgrade;
	void Start () {
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
		}

		Game_Manager.Instance.isBack = true;
		EyeyBlinkOut();
		OxygenFadeOut();
	}
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.Escape) && Game_Manager.Instance.isBack) {
			Game_Manager.Instance.isBack = false;
			OnBackBtnPress();
		}
		// A value of 1 is moved to 2 after hiding the button, so this write and save happen only
		// once rather than every frame.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			buttonFullUpgrade.SetActive(false);
			PlayerPrefs.SetInt("RemoveAds",2);
			PlayerPrefs.Save();
		}
	}
	#region BlinkingForTheEyes
	public void EyeBlinkIn() {
		CancelInvoke ("EyeBlinkIn");// stop the existing same invoke first
		eyeBlink.SetActive (true); // start the blinking eyes
		Invoke ("EyeyBlinkOut", 0.5f); // wait for 0.5 seconds
	}
	
	public void EyeyBlinkOut() {
		CancelInvoke ("EyeyBlinkOut"); //stop the existing same invoke first
		eyeBlink.SetActive (false); //stop the blinking eyes
		Invoke ("EyeBlinkIn", 1.5f); // wait for 1.5 seconds
	}
	#endregion
	#region Oxygen
	
	public void OxygenFadeIn() {
		CancelInvoke ("OxygenFadeIn");// stop the existing same invoke first
		oxygen.GetComponent<Image>().CrossFadeAlpha(1.0f,0.5f,true); // fade the oxygen in
		// Each fade takes 0.5s within a 1s step, so the oxygen rests at full or zero alpha for
		// 0.5s each cycle.
		Invoke ("OxygenFadeOut", 1f); // wait for 1 second
	}
	
	public void OxygenFadeOut() {
		CancelInvoke ("OxygenFadeOut"); //stop the existing same invoke first
		oxygen.GetComponent<Image>().CrossFadeAlpha(0.0f,0.5f,true); //fade the oxygen out
		Invoke ("OxygenFadeIn", 1f); // wait for 1 second
	}
	#endregion
	#region OnPlayButtonPressed
	public void OnPlayButtonPress () {
		
		Debug.Log ("Button Play is pressed !!!");
		
	}
	#endregion
	#region OnRestoreButtonPressed
	public void OnRestoreButtonPress () {
		
		Debug.Log ("Button Restore is pressed !!!");
		
	}
	#endregion
	#region OnFullUpgradePressed
	public void OnFullUpgradePress () {
		
		Debug.Log ("Button Upgrade is pressed !!!");
		
	}
	#endregion
	#region OnBackButtonPressed
	public override void OnBackBtnPress () {
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
		}
		Singleton<MenuManager>.Instance.PushMenu(Game_Manager.GameState.ExitPopUp);
	}
	#endregion
}
