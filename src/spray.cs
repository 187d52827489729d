/*
 * Runs the spray tool. Entering a spray-tagged target plays sound 1 and restarts four face
 * animations, and staying on it fades the target's image alpha by sprayAlpha per second, doubled
 * under the booster preference. When a target fades out, its collider is disabled, its first child
 * is shown and the static count rises. Status bar 3 fills to count/3, and the third target plays
 * the TweenPosition found from this object upward and counts a finished tool.
 */
using UnityEngine;

public class spray : MonoBehaviour {
    /// <summary>
    /// The count is a float, so two of three cleared targets fill the bar to about 0.667 rather
    /// than to integer 0.
    /// </summary>
    public static float sprayCounter = 0;
    private Color targetColor;
    public static spray _instance;
    GameHandler gh;
    _SoundManager sm;
    void Awake()
        {
        _instance = this;

    }
    void Start () {
        sm = _SoundManager.Instance;
        gh = GameHandler._instance;
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// The fade is per second of contact, so clearing takes about the starting alpha divided by
    /// sprayAlpha, halved with the booster.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "spray")
        {
            targetColor = other.gameObject.GetComponent<UnityEngine.UI.Image>().color;
            if (PlayerPrefs.GetInt("EmergencyBooster") == 1)
            {
                targetColor.a -= _SoundManager.Instance.sprayAlpha * 2 * Time.deltaTime;
            }
            else
            {
                targetColor.a -= _SoundManager.Instance.sprayAlpha * Time.deltaTime;
            }
            other.gameObject.GetComponent<UnityEngine.UI.Image>().color = targetColor;
            Debug.Log(other.gameObject.name);
            if (targetColor.a <= 0)
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gh.handHolder[3].SetActive(false);
                sprayCounter++;
                gh.statusBars[3].GetComponent<UnityEngine.UI.Image>().fillAmount = sprayCounter / 3;
                HandsHolder._instance.SprayCleanerHand();
                Debug.Log(sprayCounter);
                if (sprayCounter == 3)
                {
                    // GetComponentInParent checks this object first and then its parents, so the
                    // tween may sit on a parent object.
                    transform.GetComponentInParent<TweenPosition>().ResetToBeginning();
                    transform.GetComponentInParent<TweenPosition>().PlayForward();
                    GameHandler.toolCounter++;

                    // Here the bars and guides are hidden before the danger objects are shown.
                    // statusBarsParents and guideHolder must be at least as long as statusBars.
                    if (GameHandler.toolCounter == 6)
                    {
                        for (int i = 0; i < gh.statusBars.Length; i++)
                        {
                            gh.statusBarsParents[i].SetActive(false);
                            gh.guideHolder[i].SetActive(false);
                        }
                        gh.danger.SetActive(true);
                        gh.oxygenMask.SetActive(true);
                        gh.handHolder[6].SetActive(true);
                    }
                    Debug.Log("done");
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "spray")
        {
            sm.playSingleAudio(1);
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
        }

    }
    
}
