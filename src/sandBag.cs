/*
 * Drives the sand bag tool. Entering a SandBag or SandBag1 target restarts four face animations,
 * swaps this object to the small sand bag sprite, disables UIDragObject and plays one of its
 * TweenPosition components, chosen by tag and character. While contact lasts, the target's image
 * alpha drops by sandAlpha per second, doubled when the booster preference is 1. When a target's
 * alpha reaches zero, its collider is disabled, its first child is shown and the static count
 * rises by one. Status bar 5 fills to count/2, and the second target tweens the tool away and
 * counts a finished tool toward the six that open the danger stage.
 */
using UnityEngine;

public class sandBag : MonoBehaviour {

    /// <summary>
    /// The count is a float, so one cleared target fills the bar to 0.5 rather than to integer 0.
    /// It is static and keeps its value until something sets it back.
    /// </summary>
    public static float sandCounter = 0;

    private Color targetColor;
    GameHandler gh;

    public static sandBag _instance;
    void Awake()
        {
        _instance = this;

    }
   // Use this for initialization
    void Start () {
        gh = GameHandler._instance;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
     /// <summary>
     /// This runs every physics step while the colliders overlap, so the fade is scaled by
     /// Time.deltaTime. With a sandAlpha of 0.5, a fully opaque target clears after about 2 seconds
     /// of contact, or 1 second with the booster.
     /// </summary>
     void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "SandBag")
        {
            targetColor = other.gameObject.GetComponent<UnityEngine.UI.Image>().color;
            if (PlayerPrefs.GetInt("EmergencyBooster") == 1)
            {
                targetColor.a -= _SoundManager.Instance.sandAlpha*2 * Time.deltaTime;
            }
            else
            {
                targetColor.a -= _SoundManager.Instance.sandAlpha * Time.deltaTime;
            }

            other.gameObject.GetComponent<UnityEngine.UI.Image>().color = targetColor;
            Debug.Log(other.gameObject.name);
            // The disabled collider stops further Stay calls for this target, so it is counted
            // once.
            if (targetColor.a <= 0)
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gh.handHolder[5].SetActive(false);
                sandCounter++;
                gh.statusBars[5].GetComponent<UnityEngine.UI.Image>().fillAmount = sandCounter / 2;
                HandsHolder._instance.SandCleanerHand();
                Debug.Log(sandCounter);
                if (sandCounter == 2)
                {
                    gameObject.GetComponent<TweenPosition>().ResetToBeginning();
                    gameObject.GetComponent<TweenPosition>().PlayForward();
                    // toolCounter is static state that the shampoo and spray tools also raise.
                    // Whichever tool finishes sixth opens the danger stage.
                    GameHandler.toolCounter++;

                    if (GameHandler.toolCounter == 6)
                    {
                        gh.danger.SetActive(true);
                        gh.oxygenMask.SetActive(true);
                        gh.handHolder[6].SetActive(true);
                        for (int i = 0; i < gh.statusBars.Length; i++)
                        {
                            gh.statusBarsParents[i].SetActive(false);
                            gh.guideHolder[i].SetActive(false);
                        }
                    }
                    Debug.Log("done");
                }
            }
        }
        // SandBag1 targets go through the same fade and count as SandBag ones. The two tags differ
        // only in which tween plays on entry.
        if (other.gameObject.tag == "SandBag1")
        {
            targetColor = other.gameObject.GetComponent<UnityEngine.UI.Image>().color;
            if (PlayerPrefs.GetInt("EmergencyBooster") == 1)
            {
                targetColor.a -= _SoundManager.Instance.sandAlpha * 2 * Time.deltaTime;
            }
            else
            {
                targetColor.a -= _SoundManager.Instance.sandAlpha * Time.deltaTime;
            }

            other.gameObject.GetComponent<UnityEngine.UI.Image>().color = targetColor;
            Debug.Log(other.gameObject.name);
            if (targetColor.a <= 0)
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gh.handHolder[5].SetActive(false);
                sandCounter++;
                gh.statusBars[5].GetComponent<UnityEngine.UI.Image>().fillAmount = sandCounter / 2;
                HandsHolder._instance.SandCleanerHand();
                Debug.Log(sandCounter);
                if (sandCounter == 2)
                {
                    gameObject.GetComponent<TweenPosition>().ResetToBeginning();
                    gameObject.GetComponent<TweenPosition>().PlayForward();
                    GameHandler.toolCounter++;

                    if (GameHandler.toolCounter == 6)
                    {
                        gh.danger.SetActive(true);
                        gh.oxygenMask.SetActive(true);
                        gh.handHolder[6].SetActive(true);
                        for (int i = 0; i < gh.statusBars.Length; i++)
                        {
                            gh.statusBarsParents[i].SetActive(false);
                            gh.guideHolder[i].SetActive(false);
                        }
                    }
                    Debug.Log("done");
                }
            }
        }
    }
    /// <summary>
    /// Runs on entry, ahead of the Stay fading. It shrinks the sprite and turns off UIDragObject on
    /// this tool for the target it touched.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "SandBag")
        {
            gh.faceExpression.SetActive(false);
            gh.faceExpression.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression.SetActive(true);
            gh.faceExpression2.SetActive(false);
            gh.faceExpression2.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression2.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression2.SetActive(true);
            gh.faceExpression3.SetActive(false);
            gh.faceExpression3.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression3.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression3.SetActive(true);
            gh.faceExpression4.SetActive(false);
            gh.faceExpression4.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression4.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression4.SetActive(true);
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = gh.smallSandBag;
            gameObject.GetComponent<UIDragObject>().enabled = false;
            // The TweenPosition array is taken in component order. SandBag uses index 1 for
            // characters 0 and 1 and index 3 otherwise, while SandBag1 uses 2 and 4, so the object
            // needs at least five of them.
            if (PlayerPrefs.GetInt("CharacterIndex") == 0 || PlayerPrefs.GetInt("CharacterIndex") == 1)
            {
                gameObject.GetComponents<TweenPosition>()[1].PlayForward();
            }
            else
            {
                gameObject.GetComponents<TweenPosition>()[3].PlayForward();
            }

        }
        else if (other.tag == "SandBag1")
        {
            gh.faceExpression.SetActive(false);
            gh.faceExpression.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression.SetActive(true);

            gh.faceExpression2.SetActive(false);
            gh.faceExpression2.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression2.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression2.SetActive(true);

            gh.faceExpression3.SetActive(false);
            gh.faceExpression3.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression3.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression3.SetActive(true);

            gh.faceExpression4.SetActive(false);
            gh.faceExpression4.GetComponent<SpriteAnimation>().ResetToBeginning();
            gh.faceExpression4.GetComponent<SpriteAnimation>().enabled = true;
            gh.faceExpression4.SetActive(true);
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = gh.smallSandBag;
            gameObject.GetComponent<UIDragObject>().enabled = false;
            if (PlayerPrefs.GetInt("CharacterIndex") == 0 || PlayerPrefs.GetInt("CharacterIndex") == 1)
            {
                gameObject.GetComponents<TweenPosition>()[2].PlayForward();
            }
            else
            {
                gameObject.GetComponents<TweenPosition>()[4].PlayForward();
            }
        }
    }
}
