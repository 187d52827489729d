/*
 * Runs a timed, scripted nose-surgery scene in a Unity UI. Each step (marker, iodine, scissor,
 * injection, cutter, clipper, stitches) slides the tray and step label in and shows the tool. It
 * then waits for tween or button callbacks, slides the tray out, and uses Invoke delays to prepare
 * the next step. The class itself calls only some of its methods; the rest are the steps' entry
 * points and must run in sequence order for the Invoke chains to line up. State is shared through
 * Game_Manager flags and through per-tool index fields that pick which of two duplicate tool
 * objects animates. The run ends in bandage selection, a hand-bandage object or a load of the
 * GamePlayMedia scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ConsoliDLL;

public class NoseSurgery : BaseMenu
{
    /// <summary>
    /// Scene objects assigned in the Inspector; a field ending in 2 is a second copy of a tool, and
    /// the matching check*index field decides which copy a shared step animates.
    /// </summary>
    public GameObject oxygen, eyeBlink, oxygenMask, tray, marker, markerDots;
    public GameObject iodine;
    public Sprite iodineSprite, iodineRevertSprite;
    public GameObject iodineOnFace, iodineSpill;
    public GameObject iodine2;
    public Sprite iodineSprite2, iodineRevertSprite2;
    public GameObject iodineSpill2;
    public GameObject scissor, scissor2;
    public GameObject injection, cap;
    public GameObject cutter, cut, cutter2;
    public GameObject clipperOne, clipperTwo, clipperCut;
    public GameObject clipperOne2, clipperTwo2;
    public Sprite zoomClipperCut;
    public GameObject stitches, stitchesTool , stitchesTool2;
    public GameObject noseHit;
    public GameObject pointedHand, report, backButton, Chearacter2;
    public GameObject character;
    /// <summary>
    /// Four sprite pairs, one per patient, applied in Start from the SelectedPatient preference:
    /// body, closed-eye overlay and the second character image.
    /// </summary>
    public Sprite characterOne, OneEyeBlink, characterTwo, twoEyeBlink, characterThree, threeEyeBlink, characterFour, fourEyeBlink;
    public Sprite characterOnefoot, characterTwofoot, characterThreefoot, characterFourfoot;
    public GameObject Bandages, BandageBar, SunnyPlas, SunnyPlasBar;
    /// <summary>
    /// Makes the plaster bar slide in only on the first bandage pick; later picks just swap the
    /// bandage.
    /// </summary>
    bool checkBandage;
    public GameObject NextButton, HandOne, Xray;
    public Text age;
    public GameObject Steps, ProgressBar, InnerProgressBar, Status;
    /// <summary>
    /// Set once by PlayXrayPointSound and reset in Start; nothing in this class reads it.
    /// </summary>
    bool CheckPointSound;

    /// <summary>
    /// Becomes true after the injection step; from then on EyeBlinkIn stops scheduling
    /// EyeyBlinkOut, so the blink loop ends with the overlay shown.
    /// </summary>
    bool eyes;

    public GameObject clipper;
    public GameObject[] locks;

    /// <summary>
    /// Set in Awake, so if several instances exist the last one awoken is the one others reach.
    /// </summary>
    public static NoseSurgery _instance;

    _SoundManager sm;
    Video vd;
    UpgradedTools ut;
    int checkIindex = 1, checkScissorindex = 1, checkCutterindex = 1, checkClipperindex = 1, checkNeedleindex = 1;

    void Awake()
    {
        _instance = this;

        // Hides the iodine overlay at start (alpha 0, ignoring timeScale) so IodineOnFace can fade
        // it in later.
        iodineOnFace.GetComponent<Image>().CrossFadeAlpha(0, 0.1f, true);
    }

    void Start()
    {
        ut = UpgradedTools._instance;
        vd = Video._instance;

        sm = MonoBehaviourSingletonPersistent<_SoundManager>.Instance;
        // Starts background track 1 from the persistent sound manager.
        sm.playBg(1);
        CheckPointSound = false;

        // GetInt returns 0 when the key is missing. Only values 1 to 4 change the sprites and age
        // text; any other value keeps whatever the Inspector set.
        if (PlayerPrefs.GetInt("SelectedPatient") == 1)
        {
            character.GetComponent<Image>().sprite = characterOnefoot;
            eyeBlink.GetComponent<Image>().sprite = OneEyeBlink;
            Chearacter2.GetComponent<Image>().sprite = characterOne;
            age.text = "23";
        }
        if (PlayerPrefs.GetInt("SelectedPatient") == 2)
        {
            character.GetComponent<Image>().sprite = characterTwofoot;
            eyeBlink.GetComponent<Image>().sprite = twoEyeBlink;
            Chearacter2.GetComponent<Image>().sprite = characterTwo;
            age.text = "25";
        }
        if (PlayerPrefs.GetInt("SelectedPatient") == 3)
        {
            character.GetComponent<Image>().sprite = characterThreefoot;
            eyeBlink.GetComponent<Image>().sprite = threeEyeBlink;
            Chearacter2.GetComponent<Image>().sprite = characterThree;
            age.text = "32";
        }
        if (PlayerPrefs.GetInt("SelectedPatient") == 4)
        {
            character.GetComponent<Image>().sprite = characterFourfoot;
            eyeBlink.GetComponent<Image>().sprite = fourEyeBlink;
            Chearacter2.GetComponent<Image>().sprite = characterFour;
            age.text = "34";
        }
        // Both clipper flags start false, so checkCliperOneAndTwo waits until both clippers report
        // in; isBack true arms the back key and LevelBack.
        checkBandage = false;
        Game_Manager.Instance.isClipperOne = false;
        Game_Manager.Instance.isClipperTwo = false;
        Game_Manager.Instance.isBack = true;
        // First blink comes 5 s after start; EyeBlinkIn and EyeyBlinkOut then keep each other
        // going.
        Invoke("EyeBlinkIn", 5f);
    }

    void Update()
    {
        // One-shot handling of the return from the zoom menu. The flag is cleared first so this
        // runs once, the clipper cut shows the zoomed result sprite, and the collider disabled in
        // NoseSurgery_Zoom is turned back on.
        if (Game_Manager.Instance != null && Game_Manager.Instance.isBackFromNoseSurgeryZoom)
        {
            Game_Manager.Instance.isBackFromNoseSurgeryZoom = false;
            clipperCut.GetComponent<Image>().sprite = zoomClipperCut;
            clipperCut.GetComponent<Image>().SetNativeSize();
            cut.SetActive(false);
            markerDots.SetActive(false);
            Invoke("BackFromZoomScene", 1.5f);
            noseHit.GetComponent<BoxCollider2D>().enabled = true;
        }

        // Escape only acts while isBack is true, and clearing it here stops repeated presses from
        // stacking quit popups.
        if (Input.GetKeyDown(KeyCode.Escape) && Game_Manager.Instance.isBack)
        {
            Game_Manager.Instance.isBack = false;
            OnBackBtnPress();
        }


        // Another one-shot flag; clearing it before starting HideXray means the coroutine starts
        // once per flag set.
        if (Game_Manager.Instance.CheckXray)
        {
            Game_Manager.Instance.CheckXray = false;
            StartCoroutine(HideXray());

        }
    }

    /// <summary>
    /// Starts the tray sequence through EyeBlinkOn; the first tray slide happens 1.5 s later.
    /// </summary>
    public void OxygenMaskPlay()
    {
        StartCoroutine(EyeBlinkOn());
    }

    /// <summary>
    /// OxygenFadeIn and OxygenFadeOut schedule each other 1 s apart, each cancelling its own
    /// pending call first, so the image pulses: fade in at t=0, out at t=1, in at t=2, with 0.5 s
    /// fades.
    /// </summary>
    public void OxygenFadeIn()
    {
        CancelInvoke("OxygenFadeIn");
        oxygen.GetComponent<Image>().CrossFadeAlpha(1, 0.5f, true);
        Invoke("OxygenFadeOut", 1f);
    }

    public void OxygenFadeOut()
    {
        CancelInvoke("OxygenFadeOut");
        oxygen.GetComponent<Image>().CrossFadeAlpha(0, 0.5f, true);
        Invoke("OxygenFadeIn", 1f);
    }

    /// <summary>
    /// A blink shows the closed-eye overlay for 0.5 s, then EyeyBlinkOut hides it and waits 5 s, so
    /// one blink every 5.5 s while eyes is false.
    /// </summary>
    public void EyeBlinkIn()
    {
        CancelInvoke("EyeBlinkIn");
        eyeBlink.SetActive(true);
        if (eyes == false)
        {
            Invoke("EyeyBlinkOut", 0.5f);
        }
    }

    public void EyeyBlinkOut()
    {
        CancelInvoke("EyeyBlinkOut");
        eyeBlink.SetActive(false);
        Invoke("EyeBlinkIn", 5f);
    }

    /// <summary>
    /// After 1.5 s the tray slides in. With four or more recorded cuts it shows the pointing hand
    /// and step label; otherwise it shows HandOne and the progress bar instead.
    /// </summary>
    IEnumerator EyeBlinkOn()
    {

        yield return new WaitForSeconds(1.5f);
        tray.GetComponent<TweenPosition>().PlayForward();

        if (Game_Manager.Instance.countcuts >= 4)
        {
            pointedHand.SetActive(true);
            Steps.GetComponent<TweenPosition>().PlayForward();
        }
        else
        {
            HandOne.SetActive(true);
            ProgressBar.SetActive(true);
        }
    }

    /// <summary>
    /// Only cancels its own pending Invoke; no other work happens here.
    /// </summary>
    public void MarkerSound()
    {
        CancelInvoke("MarkerSound");
    }

    /// <summary>
    /// TweenPosition components are picked by index in the order they sit on the object, so
    /// reordering them in the Inspector changes which motion plays.
    /// </summary>
    public void PlayMarkerEffect()
    {
        Invoke("MarkerSound", 1.8f);
        marker.GetComponents<TweenPosition>()[0].PlayForward();
        markerDots.GetComponent<TweenScale>().PlayForward();
    }

    public void MarkerAndTrayReturn()
    {
        // Starting the return tween from the marker's current position makes it travel back from
        // wherever it stopped instead of jumping. The tray then leaves 3.5 s later and the iodine
        // step is prepared 2 s after that.
        marker.GetComponents<TweenPosition>()[2].from = marker.transform.localPosition;
        marker.GetComponents<TweenPosition>()[2].PlayForward();
        Invoke("TrayReverse", 3.5f);
    }

    public void TrayReverse()
    {
        CancelInvoke("TrayReverse");
        tray.GetComponent<TweenPosition>().PlayReverse();
        Steps.GetComponent<TweenPosition>().PlayReverse();
        Invoke("GetIodineReady", 2f);
    }

    /// <summary>
    /// Same step-preparation pattern as the later *Ready methods: hide the last tool, rename the
    /// step label (child 0 of Steps), show the new tools and hand, and slide tray and label back
    /// in.
    /// </summary>
    public void GetIodineReady()
    {
        CancelInvoke("GetIodineReady");
        marker.SetActive(false);

        Steps.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Pyodine";
        iodine.SetActive(true);
        iodine2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
        Steps.GetComponent<TweenPosition>().PlayForward();
    }

    public void IodineTextureChange()
    {
        iodine.GetComponent<Image>().sprite = iodineSprite;       
        iodine.GetComponent<Image>().SetNativeSize();
    }

    public void IodineTextureChange2()
    {
        iodine2.GetComponent<Image>().sprite = iodineSprite2;       
        iodine2.GetComponent<Image>().SetNativeSize();
    }

    /// <summary>
    /// The overlay fades in over 2.5 s while the spill chosen by checkIindex plays. Trace for the
    /// first bottle: IodineBackToState at 2.5 s, IodineRevertSprite at 3.5 s, TrayReverseAgain at
    /// 4.5 s, GetScissorReady at 6.5 s.
    /// </summary>
    public void  IodineOnFace()
    {
        iodineOnFace.GetComponent<Image>().CrossFadeAlpha(1, 2.5f, true);
        if (checkIindex == 1)
        {
            Debug.Log("1");
            iodineSpill.GetComponents<TweenScale>()[1].PlayForward();
            Invoke("IodineBackToState", 2.5f);
        }
        else
        {
            Debug.Log("2");
            iodineSpill2.GetComponents<TweenScale>()[1].PlayForward();
            Invoke("IodineBackToState2", 2.5f);
        }

    }

    public void IodineBackToState()
    {
        CancelInvoke("IodineBackToState");
        // Tween 1 is turned off before tween 2 plays, so the two scale tweens do not drive the
        // spill at the same time.
        iodineSpill.GetComponents<TweenScale>()[1].enabled = false;
        iodineSpill.GetComponents<TweenScale>()[2].PlayForward();
        Invoke("IodineRevertSprite", 1f);
    }
    public void IodineBackToState2()
    {
        CancelInvoke("IodineBackToState");
        iodineSpill2.GetComponents<TweenScale>()[1].enabled = false;
        iodineSpill2.GetComponents<TweenScale>()[2].PlayForward();
        Invoke("IodineRevertSprite2", 1f);
    }

    /// <summary>
    /// Switches the iodine step to the second bottle and spill for the rest of this instance.
    /// </summary>
    public void checkIodineIndex()
    {
        Debug.Log("yes");
       checkIindex = 2;
    }
    public void IodineRevertSprite()
    {
        CancelInvoke("IodineRevertSprite");
        iodine.GetComponent<Image>().sprite = iodineRevertSprite;
        iodine.GetComponent<Image>().SetNativeSize();
        // The return tween starts from the bottle's current position, then the tray leaves 1 s
        // later.
        iodine.GetComponents<TweenPosition>()[1].from = iodine.transform.localPosition;
        iodine.GetComponents<TweenPosition>()[1].PlayForward();
        Invoke("TrayReverseAgain", 1f);
    }
    public void IodineRevertSprite2()
    {
        CancelInvoke("IodineRevertSprite");
        iodine2.GetComponent<Image>().sprite = iodineRevertSprite2;
        iodine2.GetComponent<Image>().SetNativeSize();
        iodine2.GetComponents<TweenPosition>()[1].from = iodine2.transform.localPosition;
        iodine2.GetComponents<TweenPosition>()[1].PlayForward();
        Invoke("TrayReverseAgain", 1f);
    }

    public void TrayReverseAgain()
    {
        CancelInvoke("TrayReverseAgain");
        tray.GetComponent<TweenPosition>().PlayReverse();
        Steps.GetComponent<TweenPosition>().PlayReverse();
        Invoke("GetScissorReady", 2f);
    }

    public void GetScissorReady()
    {
        CancelInvoke("TrayReverseAgain");
        iodine.SetActive(false);
        iodine2.SetActive(false);
        Steps.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Scissor";
        scissor.SetActive(true);
        scissor2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
        Steps.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Fades the iodine overlay away over 2.5 s. The scissor copy chosen by checkScissorindex heads
    /// back 3.5 s later, after the fade has finished.
    /// </summary>
    public void FadeIodineOnNose()
    {
        iodineOnFace.GetComponent<Image>().CrossFadeAlpha(0,2.5f, true);
        if (checkScissorindex == 1)
        {
            Invoke("ScissorBackToTray", 3.5f);
        }
        else
        {
            Invoke("ScissorBackToTray2", 3.5f);
        }
    }

    public void scissorIndex()
    {
        checkScissorindex = 2;
    }
    public void ScissorBackToTray()
    {
        CancelInvoke("ScissorBackToTray");
        // The rotation tween is turned off before the return move, so the scissor stops turning
        // while it travels back.
        scissor.GetComponent<TweenRotation>().enabled = false;
        scissor.GetComponents<TweenPosition>()[1].from = scissor.transform.localPosition;
        scissor.GetComponents<TweenPosition>()[1].PlayForward();
    }
    public void ScissorBackToTray2()
    {
        CancelInvoke("ScissorBackToTray2");
        scissor2.GetComponent<TweenRotation>().enabled = false;
        scissor2.GetComponents<TweenPosition>()[1].from = scissor2.transform.localPosition;
        scissor2.GetComponents<TweenPosition>()[1].PlayForward();
    }
    

    /// <summary>
    /// Tray and label leave, then the injection step is set up 2 s later.
    /// </summary>
    public void TrayBackAgain()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        Steps.GetComponent<TweenPosition>().PlayReverse();
        Invoke("InjectionReady", 2f);
    }

    public void InjectionReady()
    {
        CancelInvoke("InjectionReady");
        scissor.SetActive(false);
        scissor2.SetActive(false);
        Steps.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Injection";
        injection.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
        Steps.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// eyeBlink is hidden and eyes is set, so the loop stops hiding the overlay again. Any later
    /// EyeBlinkIn (such as the one in TrayBackStitches) leaves it shown for good.
    /// </summary>
    public void TrayReturnWithInjection()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        Steps.GetComponent<TweenPosition>().PlayReverse();
        Invoke("CutterReady", 1.5f);
        eyeBlink.SetActive(false);
        eyes = true;
    }

    public void CutterReady()
    {
        CancelInvoke("CutterReady");
        injection.SetActive(false);
        Steps.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Cutter";
        cutter.SetActive(true);
        cutter2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
        Steps.GetComponent<TweenPosition>().PlayForward();
    }

    public void CutetrSound()
    {
        CancelInvoke("CutetrSound");
    }

    /// <summary>
    /// Both cutter copies share the single cut object, so either version grows the same incision.
    /// </summary>
    public void ToolCutterAndNoseCutEffect()
    {
        cutter.GetComponents<TweenPosition>()[0].from = cutter.transform.localPosition;
        cutter.GetComponents<TweenPosition>()[0].PlayForward();
        cut.GetComponent<TweenScale>().PlayForward();
        Invoke("CutetrSound", 1.5f);
    }
    public void ToolCutterAndNoseCutEffect2()
    {
        cutter2.GetComponents<TweenPosition>()[0].from = cutter2.transform.localPosition;
        cutter2.GetComponents<TweenPosition>()[0].PlayForward();
        cut.GetComponent<TweenScale>().PlayForward();
        Invoke("CutetrSound", 1.5f);
    }

    /// <summary>
    /// Sends the return to the cutter copy picked by checkCutterindex. Either path leaves the tray
    /// 2.5 s later and reaches ClipperReady 1.5 s after that.
    /// </summary>
    public void cutterBackToTrayCheck()
    {
        if (checkCutterindex == 1)
        {
            CutterBackToTray();
        }
        else
        {
            CutterBackToTray2();
        }
           
    }

    public void setCutterIndex()
    {
        checkCutterindex = 2;
    }
    public void CutterBackToTray()
    {
        cutter.GetComponents<TweenPosition>()[2].from = cutter.transform.localPosition;
        cutter.GetComponents<TweenPosition>()[2].PlayForward();
        Invoke("TrayReturnWithCutter", 2.5f);
    }

    public void CutterBackToTray2()
    {
        cutter2.GetComponents<TweenPosition>()[2].from = cutter2.transform.localPosition;
        cutter2.GetComponents<TweenPosition>()[2].PlayForward();
        Invoke("TrayReturnWithCutter", 2.5f);
    }


    public void TrayReturnWithCutter()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        Steps.GetComponent<TweenPosition>().PlayReverse();
        Invoke("ClipperReady", 1.5f);
    }

    /// <summary>
    /// Shows all four clipper objects, both pairs, at once; which pair is stretched later depends
    /// on the caller.
    /// </summary>
    public void ClipperReady()
    {
        
        cutter.SetActive(false);
        cutter2.SetActive(false);
        Steps.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Clipper";
        clipperOne.SetActive(true);
        clipperTwo.SetActive(true);
        clipperOne2.SetActive(true);
        clipperTwo2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
        Steps.GetComponent<TweenPosition>().PlayForward();
    }
    public void setClipperIndex()
    {
        checkClipperindex = 2;
    }
    
    /// <summary>
    /// Goes on only when both Game_Manager clipper flags are true, and always stretches the first
    /// pair regardless of checkClipperindex.
    /// </summary>
    public void checkCliperOneAndTwo()
    {
        if (Game_Manager.Instance.isClipperOne && Game_Manager.Instance.isClipperTwo)
        {
            Invoke("ClipperStretch", 0.5f);
        }
    }
    /// <summary>
    /// Scales the pair, shows the clipped-skin image and opens the zoom menu 1 s later.
    /// </summary>
    public void ClipperStretch()
    {
        CancelInvoke("ClipperStretch");
        clipperOne.GetComponent<TweenScale>().PlayForward();
        clipperTwo.GetComponent<TweenScale>().PlayForward();
        clipperCut.SetActive(true);
        Invoke("NoseSurgery_Zoom", 1f);
    }
    public void ClipperStretch2()
    {
        CancelInvoke("ClipperStretch2");
        clipperOne2.GetComponent<TweenScale>().PlayForward();
        clipperTwo2.GetComponent<TweenScale>().PlayForward();
        clipperCut.SetActive(true);
        Invoke("NoseSurgery_Zoom", 1f);

    }

    /// <summary>
    /// The nose collider is turned off so the nose cannot be tapped while the zoom menu is up;
    /// Update turns it back on when the return flag is set.
    /// </summary>
    public void NoseSurgery_Zoom()
    {
        CancelInvoke("NoseSurgery_Zoom");
        noseHit.GetComponent<BoxCollider2D>().enabled = false;
        MenuManager.Instance.PushMenu(Game_Manager.GameState.NoseSurgeryZoom);
    }

    /// <summary>
    /// Undoes the stretch on the pair picked by checkClipperindex, swaps the clipper cut back for
    /// the incision, and sends both halves back from their current positions.
    /// </summary>
    public void BackFromZoomScene()
    {
        CancelInvoke("BackFromZoomScene");
        if (checkClipperindex == 1)
        {
            clipperOne.GetComponent<TweenScale>().PlayReverse();
            clipperTwo.GetComponent<TweenScale>().PlayReverse();
            clipperCut.SetActive(false);
            cut.SetActive(true);

            clipperOne.GetComponents<TweenPosition>()[1].from = clipperOne.transform.localPosition;
            clipperOne.GetComponents<TweenPosition>()[1].PlayForward();
            clipperTwo.GetComponents<TweenPosition>()[1].from = clipperTwo.transform.localPosition;

            clipperTwo.GetComponents<TweenPosition>()[1].PlayForward();
        }
        else
        {
            clipperOne2.GetComponent<TweenScale>().PlayReverse();
            clipperTwo2.GetComponent<TweenScale>().PlayReverse();
            clipperCut.SetActive(false);
            cut.SetActive(true);

            clipperOne2.GetComponents<TweenPosition>()[1].from = clipperOne2.transform.localPosition;
            clipperOne2.GetComponents<TweenPosition>()[1].PlayForward();
            clipperTwo2.GetComponents<TweenPosition>()[1].from = clipperTwo2.transform.localPosition;

            clipperTwo2.GetComponents<TweenPosition>()[1].PlayForward();
        }
    }

    /// <summary>
    /// Tray leaves, then the stitches step is set up 2 s later.
    /// </summary>
    public void TrayBackWithClipper()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        Steps.GetComponent<TweenPosition>().PlayReverse();
        Invoke("GetStitchesReady", 2f);
    }


    public void GetStitchesReady()
    {
        CancelInvoke("GetStitchesReady");
        clipperOne.SetActive(false);
        clipperTwo.SetActive(false);
        clipperOne2.SetActive(false);
        clipperTwo2.SetActive(false);
        Steps.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Stitches";
        stitchesTool.SetActive(true);
        stitchesTool2.SetActive(true);
        pointedHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
        Steps.GetComponent<TweenPosition>().PlayForward();
    }

    public void setStichesIndex()
    {
        checkNeedleindex = 2;
    }

    /// <summary>
    /// Plays the stitching move on the needle copy picked by checkNeedleindex while StitchesAppear
    /// fills the stitch image.
    /// </summary>
    public void StitchesToolStitches()
    {
        if (checkNeedleindex == 1)
        {
            stitchesTool.GetComponents<TweenPosition>()[1].PlayForward();
            
        }
        else
        {
            stitchesTool2.GetComponents<TweenPosition>()[1].PlayForward();
        }
        StartCoroutine(StitchesAppear());
    }

    /// <summary>
    /// Fill goes 0.2, 0.4, 0.5, 0.6, 0.8, 0.9, 1 with 0.5 s between steps (3 s to full), then holds
    /// 1.5 s. checkNeedleindex is read again after these 4.5 s to pick the needle to return.
    /// </summary>
    IEnumerator StitchesAppear()
    {
        stitches.GetComponent<Image>().fillAmount = 0.2f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.4f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.5f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.6f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.8f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 0.9f;
        yield return new WaitForSeconds(0.5f);
        stitches.GetComponent<Image>().fillAmount = 1f;
        yield return new WaitForSeconds(1.5f);
        if (checkNeedleindex == 1)
        {
            stitchesTool.GetComponents<TweenPosition>()[2].from = stitchesTool.transform.localPosition;
            stitchesTool.GetComponents<TweenPosition>()[2].PlayForward();
            stitchesTool.GetComponent<TweenRotation>().enabled = false;
        }
        else
        {
            stitchesTool2.GetComponents<TweenPosition>()[2].from = stitchesTool2.transform.localPosition;
            stitchesTool2.GetComponents<TweenPosition>()[2].PlayForward();
            stitchesTool2.GetComponent<TweenRotation>().enabled = false;
        }
    }

    /// <summary>
    /// GetSceneByName only finds loaded scenes and gives an invalid scene with build index -1
    /// otherwise. So the hand branch runs only with GamePlayHand loaded at index 8, the foot branch
    /// with GamePlayFoot at 7, and anything else loads the media scene after 0.5 s.
    /// </summary>
    public void TrayBackStitches()
    {
        tray.GetComponent<TweenPosition>().PlayReverse();
        Steps.GetComponent<TweenPosition>().PlayReverse();
        Invoke("EyeBlinkIn", 0.5f);
        Debug.Log("Tray Back Stitches");
        Debug.Log("SURGERY COMPLETE");
        if (SceneManager.GetSceneByName("GamePlayHand").buildIndex == 8)
        {
           HandWrapping._instance.handBandage.SetActive(true);
        }
        else if (SceneManager.GetSceneByName("GamePlayFoot").buildIndex == 7)
        {
            Invoke("ShowBandageBar", 2f);
        }
        else
        {
            Invoke("mediaScene", 0.5f);
        }
    }


    public void ShowBandageBar()
    {
        BandageBar.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// The ward message is appended with +=, so each call adds it again: CheckStatus 2 gives "him",
    /// 1 gives "her", and other values add nothing. The rate popup opens only when the counter
    /// reaches exactly 2 and RateUs is still 0.
    /// </summary>
    public void BackToLevelSelection()
    {
        CancelInvoke("BackToLevelSelection");
        if (Game_Manager.Instance.CheckStatus == 2)
        {
            Status.GetComponent<Text>().text += "Please shift him to next ward";
        }
        else if (Game_Manager.Instance.CheckStatus == 1)
        {
            Status.GetComponent<Text>().text += "Please shift her to next ward";

        }
        report.SetActive(true);

        Game_Manager.Instance.globalCounter += 1;

        if (PlayerPrefs.GetInt("RateUs") == 0 && Game_Manager.Instance.globalCounter == 2)
        {
            MenuManager.Instance.PushMenu(Game_Manager.GameState.RateUs);
        }
        backButton.SetActive(false);
    }

    /// <summary>
    /// Repeats the hand-scene check from TrayBackStitches without loading any scene.
    /// </summary>
    public void OnNextButtonPress()
    {
        if (SceneManager.GetSceneByName("GamePlayHand").buildIndex == 8)
        {
            HandWrapping._instance.handBandage.SetActive(true);
        }

    }

    /// <summary>
    /// Reached from the Escape branch in Update and from LevelBack, each of which first clears
    /// isBack.
    /// </summary>
    public override void OnBackBtnPress()
    {
        Debug.Log("Why am called ??? ->  " + name);
        // With timeScale at 0, the Invoke timers and WaitForSeconds waits in this class stop until
        // something sets timeScale back. Once the report is showing, neither happens.
        if (!report.activeSelf)
        {
          Time.timeScale = 0f;
          MenuManager.Instance.PushMenu(Game_Manager.GameState.QuitPopUp);
        }
    }

    /// <summary>
    /// Shares the isBack gate with the Escape key, so the key and this button together open at most
    /// one popup until isBack is set again.
    /// </summary>
    public void LevelBack()
    {
        if (Game_Manager.Instance.isBack)
        {
            Game_Manager.Instance.isBack = false;
            OnBackBtnPress();
        }
    }
    /// <summary>
    /// Matches by object name: children of Bandages must be named 1 to 5. Picking "3" shows child 3
    /// and hides 1, 2, 4 and 5. The first pick also slides in the plaster bar.
    /// </summary>
    public void SelectBandage(GameObject bandage)
    {
        Bandages.transform.Find(bandage.transform.name.ToString()).gameObject.SetActive(true);

        for (int a = 1; a <= 5; a++)
        {
            if (a.ToString() == bandage.transform.name.ToString())
            {
                Debug.Log("Do nothing");
            }
            else
            {
                Bandages.transform.Find(a.ToString()).gameObject.SetActive(false);
            }
        }
        if (!checkBandage)
        {
            SunnyPlasBar.GetComponent<TweenPosition>().PlayForward();
            checkBandage = true;
        }
    }

    /// <summary>
    /// Same name-based selection for the plaster children, after which the Next button is shown if
    /// it was hidden.
    /// </summary>
    public void SelectSunnyPlas(GameObject bandage)
    {

        SunnyPlas.transform.Find(bandage.transform.name.ToString()).gameObject.SetActive(true);

        for (int a = 1; a <= 5; a++)
        {
            if (a.ToString() == bandage.transform.name.ToString())
            {
                Debug.Log("Do nothing");
            }
            else
            {
                SunnyPlas.transform.Find(a.ToString()).gameObject.SetActive(false);
            }
        }
        if (!NextButton.activeSelf)
        {
            NextButton.SetActive(true);
        }

    }

    public void mediaScene()
    {
        SceneManager.LoadScene("GamePlayMedia");
    }

    /// <summary>
    /// Resets the bars and hides the button and second character, then loads GamePlayMedia in the
    /// same call.
    /// </summary>
    public void NextButtonClick()
    {
        Debug.Log("next button clicked");
        Chearacter2.SetActive(false);
        BandageBar.GetComponent<TweenPosition>().PlayReverse();
        SunnyPlasBar.GetComponent<TweenPosition>().PlayReverse();
        NextButton.SetActive(false);
        SceneManager.LoadScene("GamePlayMedia");

    }



    public void PlayXraySecondTween()
    {
        Xray.GetComponents<TweenScale>()[1].PlayForward();
    }

    /// <summary>
    /// The zero wait defers the rest by a frame. GameObject.Find only returns active objects, so
    /// the named scissor must be active here. EyeBlinkOn then brings the tray in for the marker
    /// step.
    /// </summary>
    IEnumerator HideXray()
    {
        yield return new WaitForSeconds(0f);
        marker.SetActive(true);
        Steps.transform.GetChild(0).gameObject.GetComponent<Text>().text = "Marker";
        GameObject.Find("4_ScissorForRemovingCuts").SetActive(false);
        StartCoroutine(EyeBlinkOn());

    }

    public void PlayXrayLineSound()
    {
    }

    /// <summary>
    /// Only latches the flag on the first call; later calls change nothing.
    /// </summary>
    public void PlayXrayPointSound()
    {
        if (!CheckPointSound)
        {
            CheckPointSound = true;
        }

    }

    /// <summary>
    /// Shows the booster video button and panel when a rewarded video of the Booster type is ready;
    /// otherwise it hides the button and shows the no-reward panel.
    /// </summary>
    public void boosterWatchVideoButton()
    {
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(ConsoliAds.RewardType.Booster))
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
    public void upgradeWatchVideoButton()
    {
        // Checks the same Booster reward type as boosterWatchVideoButton before showing the
        // upgrade button.
        if (ConsoliAds.Instance.IsRewardedVideoAvailable(ConsoliAds.RewardType.Booster))
        {
            watchVideoButtonHolder._instance.watchVideoUpgradeButton.SetActive(true);
            watchVideoButtonHolder._instance.watchVideoUpgradePanel.SetActive(true);
        }
        else
        {
            watchVideoButtonHolder._instance.watchVideoUpgradeButton.SetActive(false);
            watchVideoButtonHolder._instance.noRewardedPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Counts clipper placements. Only the second call schedules a stretch, for the pair picked by
    /// checkClipperindex; later calls do nothing because the count is never reset.
    /// </summary>
    int clipperCount = 0;
    public void clippers()
    {
        clipperCount++;
        if(clipperCount == 2)
        {
            if (checkClipperindex == 1)
            {
                Invoke("ClipperStretch", 0.5f);
            }
            else
            {
                Invoke("ClipperStretch2", 0.5f);
            }
        }
    }
}
