using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// This script handles the HairTransplantStage logic
public class HairTransplant : BaseMenu
{
	public GameObject marker;													//This is the blue marker game object
	public GameObject markerLine;												//This is the dotted line game object which appear on forhead
	public GameObject tray;														//This is the tray on which instruments are placed
	public GameObject character;												//This is the character game object
	public Sprite characterSidePose;											//This is the head side character sprite
	public Sprite characterFrontPose;											//This is the head front character sprite
	public GameObject trimmer;													//This is the 1st trimmer at the head
	public GameObject trimmer2;													//This is the 2nd trimmer at the head
	public GameObject hairPortion;												//This is the hair portion of character which need to be removed
	public GameObject skinPortion;												//This is the skin portion of character 
	public GameObject hairParticles;											//This is the particles of hair
	public GameObject hairParticles2;											//This is the particles of hair
	public GameObject cutter;													//This is the 1st cutter
	public GameObject cutter2;													//This is the 2nd cutter
	public GameObject cut;														//This is the cut come on skin after using cutter
	public GameObject cutHeavy;													//This is the heavy cut come on skin after using cutter
	public GameObject iodine;													//This is the 1st iodine
	public GameObject iodineSpill;												//This is the iodine spill on top of 1st iodine after using
	public GameObject iodineSpillOnHead;										//This is the iodine spilll on skin
	public Sprite iodineSprite;													//This is the sprite of 1st iodine after using
	public Sprite iodineSpriteDefault;											//This is the sprite of 1st iodine default
	public GameObject iodine2;													//This is the 2nd iodine
	public GameObject iodineSpill2;												//This is the iodine spill on top of 2nd iodine after using
	public Sprite iodineSprite2;												//This is the sprite of 2nd iodine after using
	public Sprite iodineSpriteDefault2;											//This is the sprite of 2nd iodine default
	public GameObject scissor;													//This is the 1st scissor
	public GameObject scissor2;													//This is the 2nd scissor
	public GameObject plate;													//This is the plate
	public GameObject needle;													//This is the 1st needle
	public GameObject needle2;													//This is the 2nd needle
	public GameObject stitches;													//This is stitches on forhead
	public GameObject drillingMachine;											//This is the drilling machine
	public GameObject machineHole;												//This is the hole come on skin by draiiling machine

	public GameObject hairMachine;												//This is the hair machine
	public GameObject machineHair;												//This is the hair which plant on machine

	public GameObject hairPointer; 												//This is the hintpointer on HairTransplantStage
	public GameObject report;													//This is the report after completing a particular stage
	public GameObject backButton;

	/// <summary>
	/// The last HairTransplant to run Awake becomes the shared instance. A second copy in a scene
	/// would replace the first.
	/// </summary>
	public static HairTransplant _instance;										//This is the instance of HairTransplant

	_SoundManager sm;
	UpgradedTools ut;

	/// <summary>
	/// Each check index picks which of the two instruments to use. A value of 1 means the first
	/// one, and any other value means the second. The set...Index methods only ever set it to 2,
	/// and nothing here sets it back to 1.
	/// </summary>
	int checkIindex = 1;														//This is the logic to place iodines
	int checkScissorindex = 1;													//This is the logic to place scissors
	int checkCutterindex = 1;													//This is the logic to place cutters
	int checkTrimmerindex = 1;													//This is the logic to place trimmers

	int checkNeedleindex = 1;													//This is the logic to place needles

	void Start ()
	{
		ut = UpgradedTools._instance;
		sm = _SoundManager.Instance;											//Initializing sound instance
		vd = Video._instance;

		// Starts background track 1 for this stage.
		sm.playBg(1);															//Playing background sound

		// Records this stage as current level 4 each time it starts.
		PlayerPrefs.SetInt("currentLevel",4);

		hairPointer.SetActive(true);											//Activating hair pointer

		Game_Manager.Instance.isBack = true;
	}

	void Update()
	{
		// isBack is cleared before the back action runs, so repeated Escape presses push only one
		// pop-up. Some other code has to set it true again, or back input stays ignored.
		if(Input.GetKeyDown(KeyCode.Escape) && Game_Manager.Instance.isBack)
		{
			Game_Manager.Instance.isBack = false;
			OnBackBtnPress ();
		}
	}

	void Awake()
	{
		_instance = this;														//Instancing HairTransplant		
		// Hides the iodine stain at startup with a near-instant fade to alpha 0, so the later fade
		// to 1 can reveal it. CrossFadeAlpha changes the canvas renderer alpha, not the Image
		// colour, and ignoreTimeScale true keeps it running when Time.timeScale is 0.
		iodineSpillOnHead.GetComponent<Image> ().CrossFadeAlpha (0f, 0.01f, true);
	}

	public GameObject[] locks;
	Video vd;

	public void MarkerAnimaionPlay()											//Marker will start filling
	{
		StartCoroutine(MarkerLineAppear());
	}

	/// <summary>
	/// Fills the forehead line in ten steps, with gaps of 0.2 s and two longer gaps of 0.4 s. The
	/// line is full about 2.4 s after the call. The tray then returns about 4.5 s later, after
	/// three 1.5 s waits.
	/// </summary>
	IEnumerator MarkerLineAppear()												//Forehead will fill with colour
	{
		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 0.05f;

		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 0.2f;

		// The marker's Animator runs only while the line is filling and is switched off again once
		// it is full.
		marker.GetComponent<Animator>().enabled = true;

		yield return new WaitForSeconds(0.4f);

		markerLine.GetComponent<Image>().fillAmount = 0.3f;

		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 0.4f;

		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 0.5f;

		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 0.6f;

		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 0.7f;

		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 0.8f;

		yield return new WaitForSeconds(0.4f);

		markerLine.GetComponent<Image>().fillAmount = 0.9f;

		yield return new WaitForSeconds(0.2f);

		markerLine.GetComponent<Image>().fillAmount = 1f;

		marker.GetComponent<Animator>().enabled = false;

		marker.GetComponent<TweenRotation>().PlayReverse();						//Playing tween on Marker

		yield return new WaitForSeconds(1.5f);

		// The return tween starts from wherever the marker is now, not from its authored start
		// point. Index 1 depends on the order of TweenPosition components on the object.
		marker.GetComponents<TweenPosition>()[1].from = marker.transform.localPosition;		//Playing tween on Marker

		marker.GetComponents<TweenPosition>()[1].PlayForward();					//Playing tween on Marker

		yield return new WaitForSeconds(1.5f);

		tray.GetComponent<TweenPosition>().PlayReverse();						//Playing tween on Tray

		yield return new WaitForSeconds(1.5f);

		// Called directly, so the next tray setup starts 1.5 s after the tray tween begins,
		// whatever that tween's real duration is.
		OnTrayBackMarker();
	}

	public void OnTrayBackMarker()												//Calling it when tray come back after placing marker
	{
		marker.SetActive (false);												//Disabling marker
		markerLine.SetActive (false);											//Disabling marker dotted line

		// The side pose is shown for the trimmer, cutter, iodine, scissor, plate and needle steps.
		// DrillMachineAppearOnTray switches back to the front pose.
		character.GetComponent<Image> ().sprite = characterSidePose;			//Change character sprite to side pose

		trimmer.SetActive (true);												//Activating trimmer
		trimmer2.SetActive (true);												//Activating trimmer2
		hairPointer.SetActive (true);											//Activating hair pointer

		hairPortion.SetActive (true);											//Activating hair portion
		skinPortion.SetActive (true);											//Activating skin portion

		tray.GetComponent<TweenPosition>().PlayForward();						//Tray appearing with tween

		// The cut is made visible here, during the trimmer step. CutAppear later sets its
		// fillAmount, so what shows before that depends on its authored fill.
		cut.SetActive (true);													//Activating cut on skin
	}


	public void setTrimmerIndex()												//Setting trimmer logic
	{
		checkTrimmerindex = 2;
	}

	public void OnTimmerWorking()												//Performing trimmer work on skin
	{
			if(checkTrimmerindex == 1)
			{
				trimmer.GetComponents<TweenPosition>()[1].PlayForward();			//Trimmer appearing with tween

				hairParticles.SetActive (true);										//Activating hair particles

				// The fade lasts 4.5 s, matching the Invoke delay below, so the trimmer leaves
				// just as the hair has gone. Both branches fade the same hair portion.
				hairPortion.GetComponent<Image>().CrossFadeAlpha(0f,4.5f,true);			//Making hair portion to fade alpha (opacity)
			}
			else
			{
				trimmer2.GetComponents<TweenPosition>()[1].PlayForward();			//Trimmer appearing with tween

				hairParticles2.SetActive (true);									//Activating hair particles

				hairPortion.GetComponent<Image>().CrossFadeAlpha(0f,4.5f,true);			//Making hair portion to fade alpha (opacity)
			}
		// The delay must stay equal to the fade duration above, or the trimmer leaves early or
		// waits on bare skin.
		Invoke("TrimmerBackToTray",4.5f);										//Trimmer will back to tray
	}

	public void TrimmerBackToTray()												//Trimmer back after working with tween
	{
		// Clears any other pending call, so triggering the trimmer twice does not return it twice.
		CancelInvoke("TrimmerBackToTray");

		if(checkTrimmerindex == 1)
		{

			hairParticles.SetActive (false);									//Disabling hair particles

			// The looping forward tween must stop first. Otherwise it keeps writing the position
			// and fights the return tween.
			trimmer.GetComponents<TweenPosition>()[1].enabled = false;			//Disabling trimmer forward tween because tween is in loop
			trimmer.GetComponents<TweenPosition>()[2].from = trimmer.transform.localPosition;		//Playing backward tween
			trimmer.GetComponents<TweenPosition>()[2].ResetAndPlay();
		}
		else
		{
			hairParticles2.SetActive (false);									//Disabling hair particles

			trimmer2.GetComponents<TweenPosition>()[1].enabled = false;			//Disabling trimmer2 forward tween because tween is in loop
			trimmer2.GetComponents<TweenPosition>()[2].from = trimmer2.transform.localPosition;		//Playing backward tween
			trimmer2.GetComponents<TweenPosition>()[2].ResetAndPlay();
		}
	}

	public void TrayBackWithTrimmer()											//Tray back with trimmer
	{
		tray.GetComponent<TweenPosition>().PlayReverse();						//Tray back with tween

		// Starts a 1 s delay before the next instrument comes on the tray.
		Invoke("IodineAppearOnTray",1f);										//After some time next instrument will appear
	}

	public void TrayAppearWithCutter()											//Tray appear with cutter
	{
		// Drops any pending duplicate call before the cutters are shown.
		CancelInvoke("TrayAppearWithCutter");

		cutter.SetActive (true);												//Activating 1st cutter

		cutter2.SetActive (true);												//Activating 2nd cutter

		hairPointer.SetActive (true);											//Activating hair pointer

		// The scissors are hidden here because the cutters share the tray with them.
		scissor.SetActive (false);												//Disabling scissor
		scissor2.SetActive (false);												//Disabling scissor

		tray.GetComponent<TweenPosition>().PlayForward();						//Tray appearing with tween
	}

	public void OnCutterWorking()												//Performing cutter work on skin
	{
		StartCoroutine(CutAppear());
	}

	IEnumerator CutAppear()
	{
		// Timing: a 0.5 s wait, then ten 0.4 s fill steps and a 0.6 s pause. The cutter starts
		// back about 5.1 s after OnCutterWorking is called.
		yield return new WaitForSeconds (0.5f);

		if(checkCutterindex == 1)
		{
			cutter.GetComponents<TweenPosition>()[1].PlayForward();
		// Resets the fill to empty, so the cut grows from nothing even if it was visible before.
		cut.GetComponent<Image>().fillAmount = 0f;									//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.1f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.2f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.3f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.4f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.5f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.6f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.7f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.8f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 0.9f;								//Cut loader filling

		yield return new WaitForSeconds(0.4f);

		cut.GetComponent<Image>().fillAmount = 1f;									//Cut loader filling

		yield return new WaitForSeconds(0.6f);

			cutter.GetComponents<TweenPosition>()[2].from = cutter.transform.localPosition;		//Playing cutter backward tween
		cutter.GetComponents<TweenPosition>()[2].ResetAndPlay();

			// Undoes the tilt the cutter got when it was picked up.
			cutter.GetComponents<TweenRotation>()[0].PlayReverse();
		}
		else
		{
			cutter2.GetComponents<TweenPosition>()[1].PlayForward();
			cut.GetComponent<Image>().fillAmount = 0f;									//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.1f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.2f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.3f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.4f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.5f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.6f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.7f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.8f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 0.9f;								//Cut loader filling

			yield return new WaitForSeconds(0.4f);

			cut.GetComponent<Image>().fillAmount = 1f;									//Cut loader filling

			yield return new WaitForSeconds(0.6f);

			cutter2.GetComponents<TweenPosition>()[2].from = cutter2.transform.localPosition;		//Playing cutter backward tween
			cutter2.GetComponents<TweenPosition>()[2].ResetAndPlay();

			cutter2.GetComponents<TweenRotation>()[0].PlayReverse();
		}
	}

	public void setCutterIndex()												//Setting cutter logic
	{
		checkCutterindex = 2;
	}

	public void TrayBackWithCutter()											//Tray back with cutter
	{
		tray.GetComponent<TweenPosition>().PlayReverse();						//Tray back with tween

		// After a 1 s delay the plate step follows the cutter step.
		Invoke("PlateAppearOnTray",1f);											//After some time next instrument will appear
	}

	public void IodineAppearOnTray()											//Iodine appear on tray
	{
		trimmer.SetActive (false);												//Disabling trimmer
		trimmer2.SetActive (false);												//Disabling trimmer2

		iodine.SetActive (true);												//Activating iodine
		iodine2.SetActive (true);												//Activating iodine

		hairPointer.SetActive (true);											//Activating hair pointer

		tray.GetComponent<TweenPosition>().PlayForward();						//Tray appearing with tween
	}

	public void IodineChangeSprite ()											//Changing 1st iodine sprite
	{
		iodine.GetComponent<Image> ().sprite = iodineSprite;					//Changing its sprite
		iodine.GetComponent<Image> ().SetNativeSize ();							//Making its sprite native size
		// Scale tween 0 grows the spill. Tween 1 is its looping fade, and SpillOffAndBackToTray
		// stops it.
		iodineSpill.GetComponents<TweenScale> ()[0].PlayForward ();				//Spilling iodine with tween
		// Both iodine bottles schedule the same follow-up. The follow-up picks the bottle by
		// checkIindex, so setIodineIndex must run before this delay ends when the second bottle is
		// used.
		Invoke ("IodineSpillOnFaceAnimation", 2.5f);							//After some time iodine color will be fade on skin
	}

	public void setIodineIndex()												//Setting iodine logic
	{
		checkIindex = 2;
	}

	public void IodineChangeSprite2 ()											//Changing 2nd iodine sprite
	{
		iodine2.GetComponent<Image> ().sprite = iodineSprite2;					//Changing its sprite
		iodine2.GetComponent<Image> ().SetNativeSize ();						//Making its sprite native size
		iodineSpill2.GetComponents<TweenScale> ()[0].PlayForward ();			//Spilling iodine with tween
		Invoke ("IodineSpillOnFaceAnimation", 2.5f);							//After some time iodine color will be fade on skin
	}

	public void IodineSpillOnFaceAnimation ()									//Iodine color will appear and fade on skin
	{
		// Removes the other pending call, so the stain fades in only once.
		CancelInvoke("IodineSpillOnFaceAnimation");

		// The stain fades in over 4.1 s. OnScissorCollide later fades it out over the same
		// duration.
		iodineSpillOnHead.GetComponent<Image> ().CrossFadeAlpha (1f, 4.1f, true);		//Making iodine color to fade

		if(checkIindex == 1)													//If 1st iodine has been use
		{
			iodineSpill.GetComponents<TweenScale> () [1].PlayForward ();				//Iodine color will be fade out with tween
			Invoke ("SpillOffAndBackToTray", 3f);									//After some time spill will off and back to tray
		}
		else																	//If 2nd iodine has been use
		{
			iodineSpill2.GetComponents<TweenScale> () [1].PlayForward ();				//Iodine color will be fade out with tween
			Invoke ("SpillOffAndBackToTray2", 3f);									//After some time spill will off and back to tray
		}
	}

	public void SpillOffAndBackToTray()											//Spill will off and back to tray
	{
		CancelInvoke("SpillOffAndBackToTray");

		// Stop the looping fade before reversing the scale, or it keeps animating the spill.
		iodineSpill.GetComponents<TweenScale> () [1].enabled = false;					//Disaling forward tween because tween is in loop
		iodineSpill.GetComponents<TweenScale> () [0].PlayReverse ();				//Spill back to tray (backward)

		// Waits 2.5 s for the spill to shrink before the bottle goes back. Both spill variants end
		// here.
		Invoke("IodineBackToTray",2.5f);
	}

	public void SpillOffAndBackToTray2()										//Spill will off and back to tray
	{
		CancelInvoke("SpillOffAndBackToTray2");

		iodineSpill2.GetComponents<TweenScale> () [1].enabled = false;					//Disaling forward tween because tween is in loop
		iodineSpill2.GetComponents<TweenScale> () [0].PlayReverse ();			//Spill back to tray (backward)

		Invoke("IodineBackToTray",2.5f);
	}

	public void IodineBackToTray()												//Iodine back to tray
	{
		CancelInvoke("IodineBackToTray");

		if(checkIindex == 1)
		{
			// Restores the default bottle sprite and its native size before it flies back. The
			// sprite was swapped to the pouring version earlier.
			iodine.GetComponent<Image> ().sprite = iodineSpriteDefault;			//Change iodine sprite to defapult
			iodine.GetComponent<Image> ().SetNativeSize ();						//Making its sprite native size

			iodine.GetComponents<TweenPosition>()[1].from = iodine.transform.localPosition;			//Iodine back to tray by tween
			iodine.GetComponents<TweenPosition>()[1].ResetAndPlay();

			iodine.GetComponents<TweenRotation>()[0].PlayReverse();
		}
		else
		{
			iodine2.GetComponent<Image> ().sprite = iodineSpriteDefault2;			//Change iodine sprite to defapult
			iodine2.GetComponent<Image> ().SetNativeSize ();						//Making its sprite native size

			iodine2.GetComponents<TweenPosition>()[1].from = iodine2.transform.localPosition;			//Iodine back to tray by tween
			iodine2.GetComponents<TweenPosition>()[1].ResetAndPlay();

			iodine2.GetComponents<TweenRotation>()[0].PlayReverse();
		}
	}

	public void TrayBackWithIodine()											//Tray back with iodine
	{
		tray.GetComponent<TweenPosition>().PlayReverse();						//Tray back with tween

		// After a 2 s delay the scissors come on the tray.
		Invoke("ScissorOnTray",2f);												//After some time next instrument will appear
	}

	public void ScissorOnTray()													//Scissor appear on tray
	{
		// Drops any duplicate pending call before the scissors are shown.
		CancelInvoke("ScissorOnTray");

		iodine.SetActive (false);												//Disabling iodine
		iodine2.SetActive (false);												//Disabling iodine

		scissor.SetActive (true);												//Activating scissor
		scissor2.SetActive (true);												//Activating scissor

		hairPointer.SetActive (true);											//Activating hair pointer

		tray.GetComponent<TweenPosition>().PlayForward();						//Tray appear with tween
	}

	public void setScissorIndex()												//Setting 2nd scissor logic
	{
		checkScissorindex = 2;
	}

	public void OnScissorCollide()												//Performing scissor work
	{
		if(checkScissorindex == 1)												//If 1st scissor will use
		{
			scissor.GetComponents<TweenRotation> () [0].PlayForward ();			//Playing scissor forward tween
		}
		else																	//If 2nd scissor will use
		{
			scissor2.GetComponents<TweenRotation> () [0].PlayForward ();			//Playing scissor forward tween
		}

		// Clears the iodine stain over 4.1 s, unscaled. The scissor's looping turn is stopped 3 s
		// in.
		iodineSpillOnHead.GetComponent<Image> ().CrossFadeAlpha (0f, 4.1f, true);		//Making iodine color to fade
		Invoke("IodineSpillFade",3f);
	}

	public void IodineSpillFade()												//Performing iodine spill fade off
	{
		CancelInvoke("IodineSpillFade");

		if(checkScissorindex == 1)												//If 1st scissor will use
		{
			scissor.GetComponents<TweenRotation> () [0].enabled = false;		//Disabling 1st scissor forward tween because tween is in loop
		}
		else																	//If 2nd scissor will use
		{
			scissor2.GetComponents<TweenRotation> () [0].enabled = false;		//Disabling 2nd scissor forward tween because tween is in loop
		}
		// The scissor return starts 1 s after its rotation stops, so 4 s after the collision.
		Invoke("ScissorBackToTray",1f);											//After some time scissor will be call
	}

	public void ScissorBackToTray()												//Scissor back to tray
	{
		CancelInvoke("ScissorBackToTray");

		if(checkScissorindex == 1)												//If 1st scissor will use
		{
			scissor.GetComponents<TweenPosition>()[1].from = scissor.transform.localPosition;		//Playing 1st scissor backward tween
			// The backward move starts from the scissor's current position.
			scissor.GetComponents<TweenPosition>()[1].PlayForward();
		}
		else																	//If 2nd scissor will use
		{
			scissor2.GetComponents<TweenPosition>()[1].from = scissor2.transform.localPosition;		//Playing 2nd scissor backward tween
			scissor2.GetComponents<TweenPosition>()[1].PlayForward();
		}
	}

	public void TrayBackWithScissor()											//Tray back with scissor
	{
		tray.GetComponent<TweenPosition>().PlayReverse();						//Tray back with tween

		// After the scissor step the needles come next, 1.5 s later. The plate path reaches the
		// same method.
		Invoke("ResetTrayWithNeedle",1.5f);										//After some time next instrument will appear
	}


	public void PlateAppearOnTray()												//Plate appear on tray
	{
		CancelInvoke("PlateAppearOnTray");

		cutter.SetActive (false);												//Disabling cutter

		cutter2.SetActive (false);												//Disabling cutter

		plate.SetActive(true);													//Activating plate

		hairPointer.SetActive(true);											//Activating hair pointer

		tray.GetComponent<TweenPosition>().PlayForward();						//Tray appearing with tween
	}

	public void PlateBackToTray()												//Plate back to tray
	{
		plate.GetComponents<TweenPosition>()[1].from = plate.transform.localPosition;		//Playing plate backward tween
		plate.GetComponents<TweenPosition>()[1].ResetAndPlay();
	}

	public void PlateReturnWithTray()											//Plate return with tray
	{
		tray.GetComponent<TweenPosition>().PlayReverse();						//Tray back with tween

		// The plate step also leads to the needles after 1.5 s.
		Invoke("ResetTrayWithNeedle",1.5f);										//After some time next instrument will appear
	}
	public void ResetTrayWithNeedle()											//Resetting tray with needle instrument
	{
		// Clears a duplicate call, since both the scissor and the plate paths schedule this
		// method.
		CancelInvoke("ResetTrayWithNeedle");

		// Clears every tool from the earlier steps so only the needles remain on the tray.
		plate.SetActive(false);													//Disabling plate

		scissor.SetActive (false);												//Disabling scissor

		scissor2.SetActive (false);												//Disabling scissor

		needle.SetActive(true);													//Activating needle

		needle2.SetActive(true);												//Activating needle

		hairPointer.SetActive(true);											//Activating hair pointer

		tray.GetComponent<TweenPosition>().PlayForward();						//Tray appearing with tween
	}

	public void setStichesIndex()												//Setting needle logic
	{
		checkNeedleindex = 2;
	}

	public void DoingTheStichesProcess()										//Performing stitches logic
	{
		StartCoroutine(StitchesStart());
	}

	/// <summary>
	/// The stitch line fills in ten 0.1 s steps, about 1 s in total, while the needle's looping
	/// rotation plays. The rotation is then stopped and the needle returns from its current
	/// position.
	/// </summary>
	IEnumerator StitchesStart()													//Starting needle stitches work
	{
		if(checkNeedleindex == 1)
		{
			needle.GetComponents<TweenPosition>()[1].from = needle.transform.localPosition;		//Playing 1st needle backward tween
			needle.GetComponents<TweenPosition>()[1].ResetAndPlay();

			needle.GetComponents<TweenRotation>()[0].PlayForward();


			// Resets the stitches to empty so they draw in from the start.
			stitches.GetComponent<Image>().fillAmount = 0f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.1f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.2f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.3f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.4f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.5f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.6f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.7f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.8f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.9f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 1f;												//Stitches loader filling

			needle.GetComponents<TweenRotation>()[0].enabled = false;									//Disabling 1st needle forward tween because tween is in loop

			needle.GetComponents<TweenPosition>()[2].from = needle.transform.localPosition;				//Playing needle backward tween
			needle.GetComponents<TweenPosition>()[2].ResetAndPlay();
		}
		else
		{
			needle2.GetComponents<TweenPosition>()[1].from = needle2.transform.localPosition;		//Playing 2nd needle backward tween
			needle2.GetComponents<TweenPosition>()[1].ResetAndPlay();

			needle2.GetComponents<TweenRotation>()[0].PlayForward();


			stitches.GetComponent<Image>().fillAmount = 0f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.1f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.2f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.3f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.4f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.5f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.6f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.7f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.8f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 0.9f;											//Stitches loader filling

			yield return new WaitForSeconds(0.1f);

			stitches.GetComponent<Image>().fillAmount = 1f;												//Stitches loader filling

			needle2.GetComponents<TweenRotation>()[0].enabled = false;								//Disabling 2nd needle forward tween because tween is in loop

			needle2.GetComponents<TweenPosition>()[2].from = needle2.transform.localPosition;		//Playing needle backward tween
			needle2.GetComponents<TweenPosition>()[2].ResetAndPlay();


		}

	}
	public void NeedleBackToTray()																//Needle back to tray
	{
		tray.GetComponent<TweenPosition>().PlayReverse();										//Tray back with tween
		Debug.Log("SURGERY COMPLETE");
		// LoadScene takes effect at the end of the frame, so the menu push and the Invoke below
		// still run in this frame.
		SceneManager.LoadScene ("GamePlayMedia");
		Singleton<MenuManager>.Instance.PushMenu(Game_Manager.GameState.HairSampling);			//Sampling stage start
		// This schedules the drill step 1.5 s later on this object.
		Invoke("DrillMachineAppearOnTray",1.5f);												//After some time next instrument will appear
	}


	public void DrillMachineAppearOnTray()														//Drill machine appear on tray
	{
		// Drops any duplicate pending call before the tray is rebuilt for the drill.
		CancelInvoke("DrillMachineAppearOnTray");

		needle.SetActive(false);																//Disabling 1st needle

		needle2.SetActive (false);																//Disabling 2nd needle

		drillingMachine.SetActive (true);														//Activating drilling machine

		// The marker line is shown again as the guide for the drilling step.
		markerLine.SetActive (true);															//Activating marker line to tran

		tray.GetComponent<TweenPosition>().PlayForward();										//Tray appearing with tween

		// The hair portion, skin portion, stitches and cut from the side-pose steps are hidden,
		// because the character turns to the front pose.
		hairPortion.SetActive (false);															//Disabling hair portion

		skinPortion.SetActive (false);															//Disabling skin portion

		stitches.SetActive (false);																//Disabling stitches

		cut.SetActive (false);																	//Disabling cut

		hairPointer.SetActive (true);															//Activating hair pointer

		character.GetComponent<Image> ().sprite = characterFrontPose;							//Character come on front pose
	}

	public void DrillingMachineStartOne()														//Calling drilling machine start
	{
		StartCoroutine(DrillingMachineOne());
	}

	/// <summary>
	/// The hole fills in ten 1 s steps. Tween 2 starts at half fill, 5 s in. At 11 s the machine
	/// returns and its sprite animation and looping rotation stop.
	/// </summary>
	IEnumerator DrillingMachineOne()															//Starting drilling work on forehead
	{
		drillingMachine.GetComponents<TweenPosition>()[1].from = drillingMachine.transform.localPosition;			//Playing drilling machine backward tween
		drillingMachine.GetComponents<TweenPosition>()[1].ResetAndPlay();


		// Resets the hole to empty so it grows from nothing.
		machineHole.GetComponent<Image>().fillAmount = 0f;																//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.1f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.2f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.3f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.4f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.5f;															//Machine hole filling

		// Tween 2 is played from its start without setting from, so it uses its authored start
		// point.
		drillingMachine.GetComponents<TweenPosition>()[2].ResetAndPlay();													//Playing drilling machine forward tween

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.6f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.7f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.8f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 0.9f;															//Machine hole filling

		yield return new WaitForSeconds(1f);

		machineHole.GetComponent<Image>().fillAmount = 1f;																//Machine hole filling

		yield return new WaitForSeconds(1f);

		drillingMachine.GetComponents<TweenPosition>()[3].from = drillingMachine.transform.localPosition;				//Playing drilling machine backward tween
		drillingMachine.GetComponents<TweenPosition>()[3].ResetAndPlay();

		// Stops the drill's sprite animation once it is on its way back.
		drillingMachine.GetComponent<SpriteAnimation>().enabled = false;												//Disabling drilling machine sprite animation

		drillingMachine.GetComponents<TweenRotation>()[0].enabled = false;												//Disabling drilling machine forward tween because tween is in loop
	}

	public void TrayBackWithMachine()																					//Tray back with drilling machine
	{
		tray.GetComponent<TweenPosition>().PlayReverse();																//Tray back with tween

		// After a 1.5 s delay the hair machine follows the drill.
		Invoke("AppearTrayWithHairMachine",1.5f);																		//After some time next instrument will appear
	}

	public void AppearTrayWithHairMachine()																				//Hair machine appear on tray
	{
		// Drops any duplicate pending call before the hair machine is shown.
		CancelInvoke("AppearTrayWithHairMachine");

		drillingMachine.SetActive (false);																				//Disabling drilling machine

		hairMachine.SetActive (true);																					//Activating hair machine

		hairPointer.SetActive (true);																					//Activating hair pointer

		tray.GetComponent<TweenPosition>().PlayForward();																//Tray appearing with tween
	}

	public void HairMachineStart()																						//Calling hair machine start
	{
		StartCoroutine(HairMachine());
	}

	/// <summary>
	/// Timing: the hair fills to 0.5 over 5 s, then the machine repositions with tweens 2 and 3
	/// across 1 s. The fill then goes on to 1 by 10 s, the machine leaves at 11 s, and the report
	/// appears 2 s after that.
	/// </summary>
	IEnumerator HairMachine()																							//Starting hair machine work
	{
		hairMachine.GetComponents<TweenPosition>()[1].from = hairMachine.transform.localPosition;						//Playing hair machine  backward tween
		hairMachine.GetComponents<TweenPosition>()[1].ResetAndPlay();


		// Resets the planted hair to empty so it grows from nothing.
		machineHair.GetComponent<Image>().fillAmount = 0f;																//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.1f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.2f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.3f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.4f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.5f;															//Machine hair filling


		// Rotation 0 loops during the first half and is switched off before tween 2 moves the
		// machine.
		hairMachine.GetComponents<TweenRotation>()[0].enabled = false;													//Disabling hair machine forward tween because tween is in loop


		hairMachine.GetComponents<TweenPosition>()[2].from = hairMachine.transform.localPosition;						//Playing hair machine backward tween
		hairMachine.GetComponents<TweenPosition>()[2].ResetAndPlay();

		hairMachine.GetComponents<TweenRotation>()[1].ResetAndPlay();

		yield return new WaitForSeconds(1f);

		hairMachine.GetComponents<TweenPosition>()[3].PlayForward();													//Playing hair machine Forward tween

		// Enables rotation 2 for the second half of the fill.
		hairMachine.GetComponents<TweenRotation>()[2].enabled = true;

		machineHair.GetComponent<Image>().fillAmount = 0.6f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.7f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.8f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 0.9f;															//Machine hair filling

		yield return new WaitForSeconds(1f);

		machineHair.GetComponent<Image>().fillAmount = 1f;																//Machine hair filling

		yield return new WaitForSeconds(1f);

		hairMachine.GetComponents<TweenPosition>()[4].from = hairMachine.transform.localPosition;						//Playing hair machine backward tween
		hairMachine.GetComponents<TweenPosition>()[4].ResetAndPlay();

		// Rotation 1 loops and has to be switched off, or it keeps turning the machine on its way
		// out.
		hairMachine.GetComponents<TweenRotation>()[1].enabled = false;													//Disabling hair machine forward tween because tween is in loop


		// The report appears 2 s after the machine starts back.
		Invoke ("BackToLevelSelection", 2f);
	}

	public void BackToLevelSelection()
	{
		// Drops any duplicate pending call before the report is shown.
		CancelInvoke ("BackToLevelSelection");
		if (PlayerPrefs.GetInt ("RemoveAds") == 0) {
		}


		// The report is shown and the back button hidden. From here OnBackBtnPress no longer
		// pushes the quit pop-up.
		report.SetActive (true);														//Appear report
		backButton.SetActive (false);
	}

	public void OnNextButtonPress()														//Calling when click on next button
	{
		// Stores the level-five flag and writes it to disk at once, so it survives a crash or kill
		// before a normal quit.
		PlayerPrefs.SetInt ("levelFive",1);
		PlayerPrefs.Save ();
		// Pops every stage menu down to level selection.
		Singleton<MenuManager>.Instance.PopMenuToState (Game_Manager.GameState.LevelSelectionScene);	//Pop all stage and back to levelselction screen
	}

	public override void OnBackBtnPress ()
	{
		// Setting timeScale to 0 pauses every WaitForSeconds coroutine and pending Invoke in this
		// stage. Only the unscaled CrossFadeAlpha fades keep moving.
		// Once the report is visible, back input neither pauses nor opens the quit pop-up.
		if (!report.activeSelf) {
			Time.timeScale = 0f;
			Singleton<MenuManager>.Instance.PushMenu (Game_Manager.GameState.QuitPopUp);
		}
	} 
	public void LevelBack()
	{
		// Uses the same isBack gate as Escape, so the on-screen button and the hardware key cannot
		// both fire.
		if(Game_Manager.Instance.isBack)
		{
			Game_Manager.Instance.isBack = false;
			OnBackBtnPress ();
		}
	}

		public void boosterWatchVideoButton()
	{
			// Checks rewarded video availability with placement index 2. When no video is ready,
			// the booster button is hidden and the no-reward panel is shown instead.
			if (ConsoliAds.Instance.IsRewardedVideoAvailable(2)) 
			{
				watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(true);
				watchVideoButtonHolder._instance.watchVideoBoosterPanel.SetActive(true);
			}
			else
			{
				watchVideoButtonHolder._instance.watchVideoBoosterButton.SetActive(false);
				watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);

			}
	}
	public void	headUpgradeWatchVideoButton()
	{
			// Uses the same placement index 2 check as the booster button, but drives the
			// head-upgrade button and panel.
			if (ConsoliAds.Instance.IsRewardedVideoAvailable(2)) 
			{
				watchVideoButtonHolder._instance.watchVideoHeadUpgradeButton.SetActive(true);
				watchVideoButtonHolder._instance.watchVideoHeadUpgradePanel.SetActive(true);

			}
			else
			{
				watchVideoButtonHolder._instance.watchVideoHeadUpgradeButton.SetActive(false);
				watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);

			}
	}
}
