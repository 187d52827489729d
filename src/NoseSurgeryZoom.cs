/*
 * Runs a timed, zoomed-in sequence of tool steps: a bone cutter, a glue gun and then a bone
 * platter, with a tray sliding out and back in between them. Each public step method starts
 * tweens, fades or sounds and schedules the next step with Invoke. Each scheduled method first
 * cancels its own pending call. Awake hides the tray and pointer hand and makes the hole and glue
 * images transparent, and Start sets up sprites, music and the pointer. Three bone clicks rotate
 * the bone and then bring in the tray.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class NoseSurgeryZoom : BaseMenu
{
	public GameObject tray;
    public GameObject boneHole;
    public GameObject boneCutter;
    public GameObject glue;
    public GameObject gluGun;
    public GameObject bonePlatter;
    public GameObject pointerHand;
    public GameObject bone;
    public GameObject pointer;

	/// <summary>
	/// Set in Awake, so it refers to the instance that woke most recently.
	/// </summary>
	public static NoseSurgeryZoom _instance;

    _SoundManager sm;
    Video vd;
    UpgradedTools ut;
    /// <summary>
    /// Counts OnBoneClick calls. Only the values 1 to 3 do anything, and nothing here resets the
    /// counter, so later clicks have no effect.
    /// </summary>
    int boneClickCounter;
	void Awake(){
		_instance = this;
        tray.SetActive(false);
        pointerHand.SetActive(false);
        // Fading to alpha 0 leaves the objects active but invisible, so later CrossFadeAlpha calls
        // to 1 can reveal them gradually.
        boneHole.GetComponent<Image>().CrossFadeAlpha(0f,0.1f, true);
        glue.GetComponent<Image>().CrossFadeAlpha(0f,0.1f, true);
    }

    void Start()
    {
        ut = UpgradedTools._instance;
        vd = Video._instance;
        // PlayerPrefs.GetInt returns 0 for a missing key, so the clipper sprites are only swapped
        // after the key has been stored as 1.
        if (PlayerPrefs.GetInt("BoneCutter") == 1) {
            NoseSurgery._instance.clipperOne.GetComponent<Image>().sprite = ut.clipper1;
            NoseSurgery._instance.clipperTwo.GetComponent<Image>().sprite = ut.clipper2;
            NoseSurgery._instance.clipper.GetComponent<Image>().sprite = ut.clip;
        }else{
            
        }
        // The audio methods and coroutines below use sm, so they depend on Start having assigned
        // it.
        sm = MonoBehaviourSingletonPersistent<_SoundManager>.Instance;
        sm.playBg(1);
        pointerHand.SetActive(true);
	}

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Plays clip 3 seven times, 0.5 s apart, which covers 3 s of the 4.5 s hole fade.
    /// </summary>
    IEnumerator BoneCutterSound() {
        sm.playSingleAudio(3);
        yield return new WaitForSeconds(0.5f);
        sm.playSingleAudio(3);
        yield return new WaitForSeconds(0.5f);
        sm.playSingleAudio(3);
        yield return new WaitForSeconds(0.5f);
        sm.playSingleAudio(3);
        yield return new WaitForSeconds(0.5f);
        sm.playSingleAudio(3);
        yield return new WaitForSeconds(0.5f);
        sm.playSingleAudio(3);
        yield return new WaitForSeconds(0.5f);
        sm.playSingleAudio(3);
    }

    public void boneHoleFadeIn(){
        Debug.Log("yes");
        CancelInvoke("boneHoleFadeIn");
        // Index 2 is the third TweenPosition in component order on the cutter, so reordering those
        // components changes which tween plays.
        boneCutter.GetComponents<TweenPosition>()[2].PlayForward();
        boneHole.GetComponent<Image>().CrossFadeAlpha(1f,4.5f, true);
        StartCoroutine(BoneCutterSound());
        // The 4.5 s delay matches the fade duration, so the cutter returns just as the hole
        // becomes fully visible.
        Invoke("BoneCutterBackToTray", 4.5f);
    }

    public void boneAppear(){
        Invoke("boneHoleFadeIn", 0.5f);
    }

    public void BoneCutterBackToTray()
    {        
        CancelInvoke("BoneCutterBackToTray");
        boneCutter.GetComponent<SpriteAnimation>().enabled = false;
        boneCutter.GetComponent<TweenRotation>().enabled = false;
        boneCutter.GetComponents<TweenPosition>()[2].enabled = false;
        // Starting the return tween from the cutter's current position stops it from snapping back
        // to the tween's stored start point.
        boneCutter.GetComponents<TweenPosition>()[1].from = boneCutter.transform.localPosition;
        boneCutter.GetComponents<TweenPosition>()[1].PlayForward();
    }

    public void TrayBack()
    {
        // The tray slides out, and 2 s later AppearGluGun swaps in the glue gun and slides the
        // tray back in.
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("AppearGluGun", 2f);
    }

    public void AppearGluGun()
    {
        CancelInvoke("AppearGluGun");
        boneCutter.SetActive(false);
        gluGun.SetActive(true);
        pointerHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    IEnumerator GluGunSound() {
        yield return new WaitForSeconds(0.5f);
    }

    public void GlueAppear()
    {
        glue.GetComponent<Image>().CrossFadeAlpha(1f,4.5f, true);
        StartCoroutine(GluGunSound());
        // 6.5 s is 2 s after the 4.5 s glue fade has finished.
        Invoke("GluAnimationOff",6.5f);
    }

    public void GluAnimationOff()
    {
        CancelInvoke("GluAnimationOff");
        gluGun.GetComponent<Animator>().enabled = false;
        // Transform.Find only searches direct children by name, and a null result would make
        // .gameObject throw.
        gluGun.transform.Find("glue").gameObject.SetActive(false);
        gluGun.GetComponents<TweenPosition>()[1].from = gluGun.transform.localPosition;
        gluGun.GetComponents<TweenPosition>()[1].PlayForward();

        
    }

    public void TrayBackWithGluGun()
    {        
        tray.GetComponent<TweenPosition>().PlayReverse();
        // When the scene found as "GamePlayHand" reports build index 8, the sequence ends with a
        // log; in any other case the bone platter step follows after 2 s.
        if(SceneManager.GetSceneByName("GamePlayHand").buildIndex == 8){
            Debug.Log("SURGERY COMPLETE");
        }else{
            Invoke("BonePlatterAppear", 2f);
        }
    }

    public void BonePlatterAppear()
    {
        CancelInvoke("BonePlatterAppear");
        gluGun.SetActive(false);
        bonePlatter.SetActive(true);
        pointerHand.SetActive(true);
        tray.GetComponent<TweenPosition>().PlayForward();
    }

    /// <summary>
    /// Click one plays rotation 0, click two plays rotation 1, and click three plays rotation 2 and
    /// also swaps the pointer for the tray and the pointer hand.
    /// </summary>
    public void OnBoneClick(){
        boneClickCounter += 1;
        if(boneClickCounter == 1){
            bone.GetComponents<TweenRotation>()[0].PlayForward();
        }else if(boneClickCounter == 2){
            bone.GetComponents<TweenRotation>()[1].PlayForward();
        }else if(boneClickCounter == 3){
            bone.GetComponents<TweenRotation>()[2].PlayForward();
            pointer.SetActive(false);
            tray.SetActive(true);
            pointerHand.SetActive(true);
        }
    }

    public void BoneTweenEnd(){
        footSurgeryZoom._instance.bonePlate.SetActive(true);
        // Hides the tray's third child before it slides out, then reuses AppearGluGun, so the glue
        // gun step follows the bone step.
        tray.transform.GetChild(2).gameObject.SetActive(false);
        tray.GetComponent<TweenPosition>().PlayReverse();
        Invoke("AppearGluGun", 2f);
    }

}
