/*
 * Runs a four-patient character menu: a carousel slid by forward and back buttons through position
 * tweens, and characters two to four locked behind a rewarded video. Unlocks persist in
 * PlayerPrefs under one key per character, and "SelectedPatient" both records the chosen patient
 * and decides which locked character may be unlocked next. OnVideoButtonPress stores the pressed
 * lock button in tempButton, and OnGiveReward reads it when the ad-completed event fires, so a
 * lock button must be pressed before any reward. Start restores saved unlocks and moves the
 * carousel to the furthest one, and pressing a character saves its number and pushes the nose
 * surgery state.
 */
using UnityEngine;

public class CharacterSelection : BaseMenu
{

	public GameObject character;
	/// <summary>
	/// Index of the carousel slot being shown, 0 to 3; it picks the target offset from foward or
	/// backward.
	/// </summary>
	private int counter;
	/// <summary>
	/// Slot offsets along x, 740 units apart; Start fills both arrays with the same four values.
	/// </summary>
	public Vector3[] foward;
	public GameObject buttonForward;
	public Vector3[] backward;
	public GameObject buttonback;

	public GameObject characterButtonOne;
	public GameObject characterButtonTwo;
	public GameObject characterButtonThree;
	public GameObject characterButtonFour;

	public GameObject rewardedPopUp;
	/// <summary>
	/// Last lock button pressed; its name "2", "3" or "4" selects which character OnGiveReward
	/// unlocks.
	/// </summary>
	public GameObject tempButton;

	public GameObject videoTwo;
	public GameObject videoThree;
	public GameObject videoFour;

	public GameObject particleTwo;
	public GameObject particleThree;
	public GameObject particleFour;

	public GameObject treatPreviousPatientPopUp;

	public GameObject headingOne;
	public GameObject headingTwo;
	public GameObject buttonVideo;

	private void OnEnable (){
		// Subscribing here and unsubscribing in OnDisable means rewards are only handled while
		// this menu is active.
		ConsoliAds.onRewardedVideoAdCompletedEvent += OnGiveReward;
	}

	private void OnDisable (){
		ConsoliAds.onRewardedVideoAdCompletedEvent -= OnGiveReward;
	}

	/// <summary>
	/// Compares tempButton's name against each character number, so an unset tempButton or a name
	/// outside "2" to "4" unlocks nothing; a match hides the video lock, shows the particle,
	/// enables the button and saves the unlock.
	/// </summary>
	private void OnGiveReward ()
	{
		if (tempButton.name == "2") {
			videoTwo.SetActive (false);
			particleTwo.SetActive (true);
			characterButtonTwo.GetComponent<SpriteButton> ().enabled = true;

			PlayerPrefs.SetInt ("CharacterTwoVideo", 1);
			PlayerPrefs.Save ();
		}
		if (tempButton.name == "3") {
			videoThree.SetActive (false);
			particleThree.SetActive (true);
			characterButtonThree.GetComponent<SpriteButton> ().enabled = true;

			PlayerPrefs.SetInt ("CharacterThreeVideo", 1);
			PlayerPrefs.Save ();
		}
		if (tempButton.name == "4") {
			videoFour.SetActive (false);
			particleFour.SetActive (true);
			characterButtonFour.GetComponent<SpriteButton> ().enabled = true;

			PlayerPrefs.SetInt ("CharacterFourVideo", 1);
			PlayerPrefs.Save ();
		}
	}

	void Start(){
		foward = new Vector3[4];
		foward [0] = new Vector3 (0, 0, 0);
		foward [1] = new Vector3 (-740f, 0, 0);
		foward [2] = new Vector3 (-1480f, 0, 0);
		foward [3] = new Vector3 (-2220f, 0, 0);

		backward = new Vector3[4];
		backward [0] = new Vector3 (0, 0, 0);
		backward [1] = new Vector3 (-740f, 0, 0);
		backward [2] = new Vector3 (-1480f, 0, 0);
		backward [3] = new Vector3 (-2220f, 0, 0);

		// Each saved unlock sets counter to the slot before it and calls OnFrontButtonPress, which
		// adds one and tweens there, so the last match wins; with two and three unlocked the
		// carousel ends at counter 2, offset -1480. Character four does not set SelectedPatient.
		if (PlayerPrefs.GetInt ("CharacterTwoVideo") == 1) {
			videoTwo.SetActive (false);
			PlayerPrefs.SetInt ("SelectedPatient", 2);
			PlayerPrefs.Save ();
			characterButtonTwo.GetComponent<SpriteButton> ().enabled = true;
			counter = 0;
			OnFrontButtonPress ();
		}
		if (PlayerPrefs.GetInt ("CharacterThreeVideo") == 1) {
			videoThree.SetActive (false);
			PlayerPrefs.SetInt ("SelectedPatient", 3);
			PlayerPrefs.Save ();
			characterButtonThree.GetComponent<SpriteButton> ().enabled = true;
			counter = 1;
			OnFrontButtonPress ();
		}
		if (PlayerPrefs.GetInt ("CharacterFourVideo") == 1) {
			videoFour.SetActive (false);
			characterButtonFour.GetComponent<SpriteButton> ().enabled = true;
			counter = 2;
			OnFrontButtonPress ();
		}
	}

	void Update(){
		// Checked every frame; with RemoveAds at 1 all three characters open without saving the
		// per-character video keys.
		if (PlayerPrefs.GetInt ("RemoveAds") == 1) {
			videoTwo.SetActive (false);
			characterButtonTwo.GetComponent<SpriteButton> ().enabled = true;

			videoThree.SetActive (false);
			characterButtonThree.GetComponent<SpriteButton> ().enabled = true;

			videoFour.SetActive (false);
			characterButtonFour.GetComponent<SpriteButton> ().enabled = true;
		} 
	}

	public void OnBackButtonPress (){
		// Decrements before the range check, so pressing back at slot 0 leaves counter at -1 and
		// tweens nothing; slot 0 hides the back button.
		counter -= 1;
		Debug.Log ("counter : " + counter);

		if (counter > -1) {
			if (counter == 0) {
				buttonback.SetActive (false);
			} else {
				buttonback.SetActive (true);
				buttonForward.SetActive (true);
			}
			// The second TweenPosition on the character is used for going back, so the character
			// needs at least two; starting from the current position lets an interrupted slide
			// continue smoothly.
			character.GetComponents<TweenPosition> () [1].from = character.transform.localPosition;
			character.GetComponents<TweenPosition> () [1].to = backward [counter];
			character.GetComponents<TweenPosition> () [1].ResetAndPlay ();
		}
	}

	public void OnFrontButtonPress (){
		Debug.Log ("counter : " + counter);
		// Increments before the check; the first TweenPosition is used for going forward, and slot
		// 3 hides the forward button.
		counter += 1;

		if (counter < 4) {
			if (counter == 3) {
				buttonForward.SetActive (false);
			} else {
				buttonForward.SetActive (true);
				buttonback.SetActive (true);
			}
			Debug.Log ("counter Again: " + counter);
			character.GetComponents<TweenPosition> () [0].from = character.transform.localPosition;
			character.GetComponents<TweenPosition> () [0].to = foward [counter];
			character.GetComponents<TweenPosition> () [0].ResetAndPlay ();
		}
	}

	public void OnCharacterOnePress (){
		Debug.Log ("Character One Press ...");
		// Each character press saves its number before switching state, so the surgery scene can
		// read which patient was chosen.
		PlayerPrefs.SetInt ("SelectedPatient", 1);
		PlayerPrefs.Save ();
		MenuManager.Instance.PushMenu (Game_Manager.GameState.NoseSurgery);
	}

	public void OnCharacterTwoPress (){
		Debug.Log ("Character Two Press ...");
		PlayerPrefs.SetInt ("SelectedPatient", 2);
		PlayerPrefs.Save ();
		MenuManager.Instance.PushMenu (Game_Manager.GameState.NoseSurgery);
	}

	public void OnCharacterThreePress (){
		Debug.Log ("Character Three Press ...");
		PlayerPrefs.SetInt ("SelectedPatient", 3);
		PlayerPrefs.Save ();
		MenuManager.Instance.PushMenu (Game_Manager.GameState.NoseSurgery);
	}

	public void OnCharacterFourPress (){
		Debug.Log ("Character Four Press ...");
		PlayerPrefs.SetInt ("SelectedPatient", 4);
		PlayerPrefs.Save ();
		MenuManager.Instance.PushMenu (Game_Manager.GameState.NoseSurgery);
	}

	public void LevelBack (){
		MenuManager.Instance.PopMenuToState (Game_Manager.GameState.StartScene);
	}

	public void OnVideoButtonPress (GameObject button){
		tempButton = button;
		Debug.Log ("Character :"+tempButton.transform.name);
		// GetInt gives 0 for a missing key, so with no selection only the button named "1"
		// matches; with SelectedPatient 2 only button "3" opens the rewarded popup, and any other
		// shows the treat-previous-patient popup.
		string nextPatient = (PlayerPrefs.GetInt ("SelectedPatient") + 1).ToString ();
		Debug.Log (tempButton.name+"--"+nextPatient);
		Debug.Log (tempButton.name.Equals(nextPatient));

		if (tempButton.name.Equals (nextPatient)) {
			headingOne.SetActive (true);
			buttonVideo.SetActive (true);
			headingTwo.SetActive (false);
			rewardedPopUp.SetActive (true);
		} else {
			Debug.Log ("Somthing somthing ...");
			treatPreviousPatientPopUp.SetActive (true);
		}
	}

	public void OnVideoYesButtonPress (){
		// The reward itself arrives later through OnGiveReward, not from this call.
		ConsoliAds.Instance.ShowRewardedVideo (2);
	}

	public void OnVideoNoButtonPress (){
		rewardedPopUp.SetActive (false);
	}

	public void OnInfoOkayPress (){
		treatPreviousPatientPopUp.SetActive (false);
	}
}
