/*
 * Runs a scripted scar-surgery scene as a fixed chain of tool stages: iodine, scissor, tube,
 * plaster, injection, laser and then machine. Each stage's tool arrives on a tray that slides away
 * with PlayReverse and returns with PlayForward. Each stage's per-spot handlers play an animation,
 * then chain timed Invoke calls that tween the tool back and re-enable dragging. Pairs of
 * booleans, the Game_Manager injection flags or machineCounter record when every spot is done, and
 * then the tray swaps to the next tool. Invoke targets are given by method name, so renaming any
 * of these public methods silently breaks the chain.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ScarSurgery : BaseMenu {

	public GameObject eyeBlink;
	public GameObject tray;
	public GameObject iodineSpillOne;
	public GameObject iodineSpillTwo;
	public GameObject iodine;
	public Sprite iodineBackToState;
	public GameObject pimpleSpillOne;
	public GameObject pimpleSpillTwo;
	/// <summary>
	/// Set when iodine reaches spot one; when both this and isPimpleTwoHit are true, ResetIodine
	/// ends the iodine stage.
	/// </summary>
	public bool isPimpleOneHit;
	public bool isPimpleTwoHit;
	public GameObject scissor;
	/// <summary>
	/// Scissor-stage progress flags, set by OnIodineOneHit and OnIodineTwoHit.
	/// </summary>
	public bool isSpillOne;
	public bool isSpillTwo;
	public GameObject pimpleOne;
	public GameObject pimpleTwo;
	public GameObject tubeOne;
	public GameObject tubeTwo;
	public GameObject tube;
	public Sprite tubeSprite;
	/// <summary>
	/// Tube-stage progress flags; ResetTube and ResetTubeAgain end the stage once both are true.
	/// </summary>
	public bool isTubeOne;
	public bool isTubeTwo;
	public GameObject plaster;
	public GameObject injection;
	public GameObject laserTool;
	/// <summary>
	/// Indexed 0 to 6 by RemoveScarOnFace and the machine handlers, so it needs at least seven
	/// Image objects.
	/// </summary>
	public GameObject [] scarOnFace;
	public GameObject machine;
	public GameObject imageOne;
	/// <summary>
	/// Counts MachineReset calls; the third call ends the scene.
	/// </summary>
	public int machineCounter;
	public GameObject plasterOne;
	public GameObject plasterTwo;
	public GameObject pointerHandOne;
	public GameObject pointerHnadTwo;
	public GameObject injectionPointerOne;
	public GameObject injectionPointerTwo;
	public GameObject injectionPointerThree;
	public GameObject laserPointer;
	public GameObject machinePointerOne;
	public GameObject machinePointerTwo;
	public GameObject machinePointerThree;
	public GameObject report;
	public GameObject backButton;
	void Start () {
		// Records this scene as level 3 in PlayerPrefs.
		PlayerPrefs.SetInt ("currentLevel",3);
		Game_Manager.Instance.isBack = true;
		machineCounter = 0;
		isPimpleOneHit = false;
		isPimpleTwoHit = false;
		isSpillOne = false;
		isSpillTwo = false;
		isTubeOne = false;
		isTubeTwo = false;
		// Starts the self-rescheduling blink loop with the eye hidden.
		EyeyBlinkOut();
		// Clears the shared injection flags so a previous run cannot satisfy RestInjectionAll's
		// completion check.
		Game_Manager.Instance.isInjectionOne  = false;
		Game_Manager.Instance.isInJectionTwo = false;
		Game_Manager.Instance.isInJectionThree = false;
		pointerHandOne.SetActive(true);
		pointerHnadTwo.SetActive(true);
	}
	void Update() {
		if (Input.GetKeyDown (KeyCode.Escape) && Game_Manager.Instance.isBack) {
			Game_Manager.Instance.isBack = false;
			OnBackBtnPress ();
		}
	}
	/// <summary>
	/// Awake runs before Start, so the spill and cream overlays are already fading to invisible
	/// before the first frame; later stages fade them back to alpha 1.
	/// </summary>
	void Awake () {
		pimpleSpillOne.GetComponent<Image> ().CrossFadeAlpha (0.0f, 0.1f, true);
		pimpleSpillTwo.GetComponent<Image> ().CrossFadeAlpha(0.0f,0.1f,true);
		tubeOne.GetComponent<Image> ().CrossFadeAlpha (0.0f, 0.1f, true);
		tubeTwo.GetComponent<Image> ().CrossFadeAlpha(0.0f,0.1f,true);
		
	}
	#region BlinkingForTheEyes
	
	/// <summary>
	/// EyeBlinkIn and EyeyBlinkOut schedule each other: the eye shows for 0.5 s and hides for 1.5
	/// s, a 2 s cycle that never ends while the object lives.
	/// </summary>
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

	// stating the iodine Using methods------------------------------------

	public void IodineOneSpill() {
		iodineSpillOne.SetActive (true);
		// GetComponents returns components in their order on the GameObject; here index 0 grows
		// the spill, 1 plays while it is applied and 2 shrinks it, so reordering the TweenScale
		// components changes the animation.
		iodineSpillOne.GetComponents<TweenScale> () [0].PlayForward();
	}

	/// <summary>
	/// Marks spot one treated and fades its overlay in over 5 s; after the same 5 s the running
	/// tween is disabled and the closing one plays.
	/// </summary>
	public void StartIodineOneSpill(){
		iodineSpillOne.GetComponents<TweenScale> () [1].PlayForward ();
		isPimpleOneHit = true;
		IodineOneFaceFadeIn ();
		Invoke ("IodineSpillOneBackToState",5.0f);
	}
	public void IodineOneFaceFadeIn () {
		pimpleSpillOne.GetComponent<Image> ().CrossFadeAlpha (1.0f, 5.0f, true);
	
	}
	public void IodineSpillOneBackToState () {
		CancelInvoke ("IodineSpillOneBackToState");
		iodineSpillOne.GetComponents<TweenScale> () [1].enabled = false;
		iodineSpillOne.GetComponents<TweenScale> () [2].PlayForward ();
	}
	/// <summary>
	/// Restores the original sprite at native size, then tweens home starting from wherever the
	/// tool was dropped, because `from` is reset to the current position before ResetAndPlay.
	/// </summary>
	public void IodineBackToTray(){
		iodine.GetComponent<Image> ().sprite = iodineBackToState;
		iodine.GetComponent<Image> ().SetNativeSize ();
		iodine.GetComponents<TweenPosition> () [2].from = iodine.transform.localPosition;
		iodine.GetComponents<TweenPosition> () [2].ResetAndPlay ();
		iodine.GetComponent<TweenRotation> ().PlayReverse ();
	}
	/// <summary>
	/// Re-enables dragging after every application; only when both spots are treated is it disabled
	/// again, with the tray sent out and the scissor swapped in 1.5 s later.
	/// </summary>
	public void ResetIodine () {
		iodine.GetComponent<BoxCollider2D> ().enabled = true;
		iodine.GetComponent<UIDragObject> ().enabled = true;
		iodine.GetComponent<ToolController> ().enabled = true;
		if (isPimpleOneHit && isPimpleTwoHit) {
			iodine.GetComponent<BoxCollider2D> ().enabled = false;
			iodine.GetComponent<UIDragObject> ().enabled = false;
			iodine.GetComponent<ToolController> ().enabled = false;
			tray.GetComponent<TweenPosition> ().PlayReverse();
			Invoke ("ResetTrayForScissor",1.5f);
			
		}
	}
	/// <summary>
	/// Runs while the tray is out, so the tool swap happens off screen before the tray comes back.
	/// </summary>
	public void ResetTrayForScissor () {
		iodine.SetActive (false);
		scissor.SetActive (true);
		pointerHandOne.SetActive(true);
		pointerHnadTwo.SetActive(true);
		tray.GetComponent<TweenPosition> ().PlayForward ();

	}

	public void IodineTwoSpill() {
		iodineSpillTwo.SetActive (true);
		iodineSpillTwo.GetComponents<TweenScale> () [0].PlayForward();
	}
	public void StartIodineTwoSpill () {
		iodineSpillTwo.GetComponents<TweenScale>()[1].PlayForward();
		isPimpleTwoHit = true;
		IodineTwoFaceFadeIn ();
		Invoke ("IodineSpillOTwoBackToState",5.0f);
	}
	public void IodineTwoFaceFadeIn () {
		pimpleSpillTwo.GetComponent<Image> ().CrossFadeAlpha (1.0f, 5.0f, true);
	
	}
	public void IodineSpillOTwoBackToState () {
		CancelInvoke ("IodineSpillOTwoBackToState");
		iodineSpillTwo.GetComponents<TweenScale> () [1].enabled = false;
		iodineSpillTwo.GetComponents<TweenScale> () [2].PlayForward ();
	}
	// now moving on the scissor part------------------

	public void OnIodineOneHit () {
		pimpleSpillOne.GetComponent<Image> ().CrossFadeAlpha(0.0f,4.5f,true);
		isSpillOne = true;
		Invoke ("StopScissorAndBackToTray",4.5f);//stopping the scissor and backing to tray again
	}
	public void StopScissorAndBackToTray() {
		CancelInvoke ("StopScissorAndBackToTray");
		// Disables pimpleTwo's collider; both spot colliders are turned back on only once both
		// scissor flags are set.
		pimpleTwo.GetComponent<BoxCollider2D> ().enabled = false;
		scissor.GetComponent<TweenRotation> ().enabled = false;
		scissor.GetComponents<TweenPosition> () [2].from = scissor.transform.localPosition;//putting the scissor to its original position
		scissor.GetComponents<TweenPosition> () [2].ResetAndPlay ();
		scissor.GetComponent<BoxCollider2D> ().enabled = true;
		scissor.GetComponent<UIDragObject> ().enabled = true;
		scissor.GetComponent<ToolController> ().enabled = true;
		if (isSpillOne && isSpillTwo) {
			scissor.GetComponent<BoxCollider2D> ().enabled = false;
			scissor.GetComponent<UIDragObject> ().enabled = false;
			scissor.GetComponent<ToolController> ().enabled = false;
			pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
			pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
			tray.GetComponent<TweenPosition> ().PlayReverse ();
			// This branch waits 1.5 s before the tube swap, while StopScissorAndBackToTrayAgain
			// waits 2.5 s.
			Invoke ("ResetTrayForTube",1.5f);
			

		}

	}
	public void ResetTrayForTube () {
		scissor.SetActive (false);
		tube.SetActive (true);
		pointerHandOne.SetActive(true);
		pointerHnadTwo.SetActive(true);
		tray.GetComponent<TweenPosition> ().PlayForward ();
	}
	//-----------------------------------




	public void OnIodineTwoHit () {
		pimpleSpillTwo.GetComponent<Image> ().CrossFadeAlpha(0.0f,4.5f,true);
		isSpillTwo = true;
		Invoke ("StopScissorAndBackToTrayAgain",4.5f);
	}
	public void StopScissorAndBackToTrayAgain () {
		CancelInvoke ("StopScissorAndBackToTrayAgain");
		// Mirror of StopScissorAndBackToTray for spot two, disabling pimpleOne's collider instead.
		pimpleOne.GetComponent<BoxCollider2D> ().enabled = false;
		scissor.GetComponent<TweenRotation> ().enabled = false;
		scissor.GetComponents<TweenPosition> () [2].from = scissor.transform.localPosition;//putting the scissor to its original position
		scissor.GetComponents<TweenPosition> () [2].ResetAndPlay ();

		scissor.GetComponent<BoxCollider2D> ().enabled = true;
		scissor.GetComponent<UIDragObject> ().enabled = true;
		scissor.GetComponent<ToolController> ().enabled = true;
		if (isSpillOne && isSpillTwo) {
			scissor.GetComponent<BoxCollider2D> ().enabled = false;
			scissor.GetComponent<UIDragObject> ().enabled = false;
			scissor.GetComponent<ToolController> ().enabled = false;
			pimpleOne.GetComponent<BoxCollider2D>().enabled = true;
			pimpleTwo.GetComponent<BoxCollider2D>().enabled = true;
			tray.GetComponent<TweenPosition> ().PlayReverse ();
			Invoke ("ResetTrayForTube",2.5f);
			
		}
	}

	public void OnTubeOneAppear () {
		// The "spill" child is looked up by name, so renaming it in the scene makes Find return
		// null here.
		tube.transform.Find ("spill").gameObject.SetActive(true);//fade in the tube for some seconds
		tube.transform.Find ("spill").gameObject.GetComponent<TweenScale> ().ResetAndPlay();
		pimpleTwo.GetComponent<BoxCollider2D> ().enabled = false;
		// The cream fades in over 5.5 s but the tube returns after 4.5 s, so the fade finishes
		// after the tube has left.
		tubeOne.GetComponent<Image> ().CrossFadeAlpha(1.0f,5.5f,true);
		isTubeOne = true;
		Invoke ("TubeBackToTray",4.5f);
	}
	public void TubeBackToTray () {
		CancelInvoke ("TubeBackToTray");
		tube.transform.Find ("spill").gameObject.SetActive(false);
		tube.GetComponent<Image> ().sprite = tubeSprite;
		tube.GetComponent<Image> ().SetNativeSize ();
		tube.GetComponents<TweenPosition> () [1].from = tube.transform.localPosition;
		tube.GetComponents<TweenPosition> () [1].ResetAndPlay ();
		// The tube gets 0.8 s to travel home before ResetTube makes it draggable again.
		Invoke ("ResetTube",0.8f);
	}
	public void ResetTube () {
		CancelInvoke ("ResetTube");
		tube.GetComponent<UIDragObject>().enabled = true;
		tube.GetComponent<ToolController>().enabled = true;
		tube.GetComponent<BoxCollider2D>().enabled = true;

		// Both tube paths run this check, and it only passes after the second spot, so
		// CreamDisappear is scheduled only by whichever reset finishes last.
		if (isTubeOne && isTubeTwo) {
			tube.GetComponent<UIDragObject> ().enabled = false;
			tube.GetComponent<ToolController> ().enabled = false;
			tube.GetComponent<BoxCollider2D>().enabled = false;
			Invoke ("CreamDisappear",1.2f);
		}
	}
	public void OnTubeTwoAppear () {
		tube.transform.Find ("spill").gameObject.SetActive(true);
		tube.transform.Find ("spill").gameObject.GetComponent<TweenScale> ().ResetAndPlay();
		pimpleOne.GetComponent<BoxCollider2D> ().enabled = false;
		tubeTwo.GetComponent<Image> ().CrossFadeAlpha(1.0f,5.5f,true);
		isTubeTwo = true;
		Invoke ("TubeBackToTrayAgain",4.5f);
	}
	public void TubeBackToTrayAgain () {
		CancelInvoke ("TubeBackToTrayAgain");
		tube.transform.Find ("spill").gameObject.SetActive(false);
		tube.GetComponent<Image> ().sprite = tubeSprite;
		tube.GetComponent<Image> ().SetNativeSize ();
		tube.GetComponents<TweenPosition> () [1].from = tube.transform.localPosition;
		tube.GetComponents<TweenPosition> () [1].ResetAndPlay ();
		Invoke ("ResetTubeAgain",0.8f);
	}
	public void ResetTubeAgain () {
		CancelInvoke ("ResetTubeAgain");
		tube.GetComponent<UIDragObject>().enabled = true;
		tube.GetComponent<ToolController>().enabled = true;
		tube.GetComponent<BoxCollider2D>().enabled = true;
		
		if (isTubeOne && isTubeTwo) {
			tube.GetComponent<UIDragObject> ().enabled = false;
			tube.GetComponent<ToolController> ().enabled = false;
			tube.GetComponent<BoxCollider2D>().enabled = false;
			Invoke ("CreamDisappear",1.2f);
		}
	}
	//now moving on the plaster-------

	public void CreamDisappear () {
		CancelInvoke ("CreamDisappear");
		tubeOne.GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		tubeTwo.GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		tray.GetComponent<TweenPosition> ().PlayReverse ();
		Invoke ("ReadyTrayForPlaster",1.5f);
	}
	public void ReadyTrayForPlaster () {
		tube.SetActive (false);// setting the tube inactive
		plaster.SetActive (true); // set the plaster active for the tray
		pointerHandOne.SetActive(true);
		pointerHnadTwo.SetActive(true);
		// Restores both spot colliders, which the tube handlers disabled, so the plaster can be
		// placed on either spot.
		pimpleOne.GetComponent<BoxCollider2D> ().enabled = true;
		pimpleTwo.GetComponent<BoxCollider2D> ().enabled = true;
		tray.GetComponent<TweenPosition> ().PlayForward(); // here tray is coming forward
	}
	// the trayy is replacing back and making the injection tool vivisble----

	public void PlasterTrayReverse () {
		// Sends the tray out, and 1.5 s later ReadyTrayForInjection swaps the plaster for the
		// injection.
		tray.GetComponent<TweenPosition> ().PlayReverse ();
		Invoke ("ReadyTrayForInjection",1.5f);

	}
	public void ReadyTrayForInjection () {
		plaster.SetActive (false);
		injection.SetActive (true);
		// One pointer for each of the three injection sites that RestInjectionAll waits for.
		injectionPointerOne.SetActive(true);
		injectionPointerTwo.SetActive(true);
		injectionPointerThree.SetActive(true);
		tray.GetComponent<TweenPosition> ().PlayForward ();
	}
	//-------------------------Injection---

	public void InjectionAnimationPlay () {
		CancelInvoke ("InjectionAnimationPlay");
		// Rewinds first so every injection plays the animation from its first frame.
		injection.GetComponent<SpriteAnimation> ().ResetToBeginning();
		injection.GetComponent<SpriteAnimation> ().Play ();
		Invoke ("ResetInJectionPosition",1.5f);

	}
	/// <summary>
	/// Injection sequence: rotate in, play the sprite animation after 1.5 s, then after another 1.5
	/// s tween back and reverse the rotation.
	/// </summary>
	public void TweenRotationPlay () {
		injection.GetComponents<TweenRotation> () [0].PlayForward ();
		Invoke ("InjectionAnimationPlay",1.5f);

	}
	public void ResetInJectionPosition () {
		injection.GetComponents<TweenPosition>()[2].from = injection.transform.localPosition;
		injection.GetComponents<TweenPosition> () [2].ResetAndPlay ();
		injection.GetComponents<TweenRotation>() [0].PlayReverse();
	}
	/// <summary>
	/// Re-enables the tool after each injection; only when all three Game_Manager flags are true is
	/// it locked and the tray sent away.
	/// </summary>
	public void RestInjectionAll () {
		injection.GetComponent<BoxCollider2D> ().enabled = true;
		injection.GetComponent<ToolController> ().enabled = true;
		injection.GetComponent<UIDragObject> ().enabled = true;
		injection.GetComponent<SpriteAnimation> ().ResetToBeginning();
		if (Game_Manager.Instance.isInJectionTwo && Game_Manager.Instance.isInjectionOne && Game_Manager.Instance.isInJectionThree) {
			injection.GetComponent<BoxCollider2D> ().enabled = false;
			injection.GetComponent<ToolController> ().enabled = false;
			injection.GetComponent<UIDragObject> ().enabled = false;
			ReturnTrayWithInjection ();
		}
	}

	public void ReturnTrayWithInjection () {
		tray.GetComponent<TweenPosition> ().PlayReverse ();
		Invoke ("ReadyTrayWithLaser",1.5f);
	}
	/// <summary>
	/// Swaps the injection for the laser and shows its single pointer.
	/// </summary>
	public void ReadyTrayWithLaser () {
		CancelInvoke ("ReadyTrayWithLaser");
		injection.SetActive (false);
		laserTool.SetActive (true);
		laserPointer.SetActive (true);
	

		
		tray.GetComponent<TweenPosition> ().PlayForward ();
	}
	//now its the time for the laser to appear--------------
	
	public void LaserAppear () {
		// The 6 s delay matches the scar coroutine below, whose last fade ends at 6.0 s.
		Invoke ("LaserTurnOff",6f);
		StartCoroutine (RemoveScarOnFace ());
	

	}
	/// <summary>
	/// Dims the seven scars to alpha 0.3, starting at 0.5, 1.0, 2.0, 3.5, 4.0, 5.0 and 5.5 s; each
	/// fade lasts 0.5 s, so the last ends at 6.0 s. WaitForSeconds follows Time.timeScale while
	/// CrossFadeAlpha here ignores it.
	/// </summary>
	IEnumerator RemoveScarOnFace () {
		yield return new WaitForSeconds(0.5f);
		scarOnFace [0].GetComponent<Image> ().CrossFadeAlpha(0.3f,0.5f,true);
		yield return new WaitForSeconds(0.5f);
		scarOnFace [1].GetComponent<Image> ().CrossFadeAlpha(0.3f,0.5f,true);
		yield return new WaitForSeconds(1.0f);
		scarOnFace [2].GetComponent<Image> ().CrossFadeAlpha(0.3f,0.5f,true);
		yield return new WaitForSeconds(1.5f);
		scarOnFace [3].GetComponent<Image> ().CrossFadeAlpha(0.3f,0.5f,true);
		yield return new WaitForSeconds(0.5f);
		scarOnFace [4].GetComponent<Image> ().CrossFadeAlpha(0.3f,0.5f,true);
		yield return new WaitForSeconds(1.0f);
		scarOnFace [5].GetComponent<Image> ().CrossFadeAlpha(0.3f,0.5f,true);
		yield return new WaitForSeconds(0.5f);
		scarOnFace [6].GetComponent<Image> ().CrossFadeAlpha(0.3f,0.5f,true);


	}

	public void LaserTurnOff () {
		CancelInvoke ("LaserTurnOff");
		// Stops the laser's Animator and hides its "laser" child before the tool tweens home from
		// its current position.
		laserTool.GetComponent<Animator> ().enabled = false;
		laserTool.transform.Find ("laser").gameObject.SetActive (false);
		laserTool.GetComponents<TweenPosition> () [1].from = laserTool.transform.localPosition;
		laserTool.GetComponents<TweenPosition> () [1].PlayForward ();
		// Tray out 1 s after the laser starts home, then 1 s later the machine is loaded.
		Invoke ("TrayReturnWithLaser",1.0f);

	}

	public void TrayReturnWithLaser () {
		CancelInvoke ("TrayReturnWithLaser");
		tray.GetComponent<TweenPosition> ().PlayReverse ();
		Invoke ("ResetTrayWithMachine",1.0f);

	}
	public void ResetTrayWithMachine () {
		CancelInvoke ("ResetTrayWithMachine");
		
		laserTool.SetActive(false);
		machine.SetActive (true);
		machinePointerOne.SetActive(true);
		machinePointerTwo.SetActive(true);
		machinePointerThree.SetActive(true);
		tray.GetComponent<TweenPosition> ().PlayForward ();
	}
	/// <summary>
	/// Each of the three machine handlers clears a different group of scars to alpha 0: indices 5–6
	/// here, 3–4 in the next and 0–2 in MahineImageOneAppear, covering all seven.
	/// </summary>
	public void MachineRotateAndImageScale () {
		imageOne.GetComponents<TweenScale> () [1].PlayForward();	
		scarOnFace [5].GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		scarOnFace [6].GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		Invoke ("MachineBackToTray",3.0f);
		
	}
	public void MachineRotateAndImageScaleAgain () {
		imageOne.GetComponents<TweenScale> () [1].PlayForward();		
		scarOnFace [3].GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		scarOnFace [4].GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		Invoke ("MachineBackToTray",3.0f);
	
	}
	public void MahineImageOneAppear () {
		imageOne.GetComponents<TweenScale> () [1].PlayForward();
		scarOnFace [0].GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		scarOnFace [1].GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		scarOnFace [2].GetComponent<Image> ().CrossFadeAlpha(0.0f,1.5f,true);
		Invoke ("MachineBackToTray",3.0f);
	}
	//-------------
	public void MachineBackToTray () {
		CancelInvoke ("MachineBackToTray");
		machine.GetComponents<TweenRotation> () [0].PlayReverse();
		machine.GetComponents<TweenRotation> () [1].PlayReverse();
		machine.GetComponents<TweenPosition> () [1].from = machine.transform.localPosition;
		machine.GetComponents<TweenPosition> () [1].ResetAndPlay();
		imageOne.GetComponents<TweenScale> () [1].enabled = false;
		imageOne.GetComponents<TweenScale> () [0].ResetToBeginning ();

	}
	/// <summary>
	/// Counts calls rather than which scar group was cleared, so the third call ends the scene
	/// whichever handlers ran.
	/// </summary>
	public void MachineReset (){
		machineCounter++;
		machine.GetComponent<BoxCollider2D> ().enabled = true;
		machine.GetComponent<ToolController> ().enabled = true;
		machine.GetComponent<UIDragObject> ().enabled = true;
		if (machineCounter == 3 ) {
			
			machine.GetComponent<BoxCollider2D> ().enabled = false;
			machine.GetComponent<ToolController> ().enabled = false;
			machine.GetComponent<UIDragObject> ().enabled = false;
			tray.GetComponent<TweenPosition> ().PlayReverse ();
			// Hides the treated spots and plasters as the tray leaves, and 2 s later the report is
			// shown.
			pimpleOne.SetActive(false);
			pimpleTwo.SetActive(false);
			plasterOne.SetActive(false);
			plasterTwo.SetActive(false);

			Invoke ("BackToLevelSelection",2.0f);
		}

	}
	//------------
	public void BackToLevelSelection () {
		CancelInvoke ("BackToLevelSelection");

		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
		}
		// Shows the report and hides the back button, so the report screen has no back button.
		report.SetActive (true);
		backButton.SetActive (false);
	
	}
	#region OnNextButtonPressed
	public void OnNextButtonPress () {
		// Stores the flag for level four and saves it right away so it persists even if the app is
		// closed.
		PlayerPrefs.SetInt ("levelFour",1);
		PlayerPrefs.Save();
		
	}
	#endregion
	#region OnBackButtonPressed
	/// <summary>
	/// Ignored while the report is visible. Update and LevelBack clear isBack before calling, and
	/// nothing in this class sets it true again after Start.
	/// </summary>
	public override void OnBackBtnPress () {
		if (!report.activeSelf) {
			// Pausing with timeScale 0 freezes pending Invoke calls and the WaitForSeconds steps,
			// but fades started with ignoreTimeScale true keep running.
			Time.timeScale = 0f;
			MenuManager.Instance.PushMenu(Game_Manager.GameState.QuitPopUp);
		}
		
	}
	/// <summary>
	/// Button entry point that shares the isBack guard with the Escape key, so a second press is
	/// ignored once the flag is cleared.
	/// </summary>
	public void LevelBack () {
		if (Game_Manager.Instance.isBack) {
			Game_Manager.Instance.isBack = false;
			OnBackBtnPress ();
		}

	}
	#endregion

}
