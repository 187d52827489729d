/*
 * Scrubs Blood-tagged targets. Each trigger entry restarts four face animations, takes one alpha
 * step off the target's image and adds the same step to the foam image on this object's first
 * child. When a target's alpha reaches zero, its collider is disabled, its first child is shown
 * and the static count rises, which fills status bar 1 to count/4. The fourth cleared target
 * tweens the brush away and raises GameHandler.toolCounter, and the sixth finished tool opens the
 * danger stage. Start must run before the first contact, since it caches the GameHandler.
 */
using System.Collections; 
using System.Collections.Generic;
using UnityEngine;

public class ShampooBrush : MonoBehaviour {
    /// <summary>
    /// The count is a float so that 3 cleared targets fill the bar to 0.75 rather than to integer
    /// 0. It is static, so it keeps its value until something sets it back.
    /// </summary>
    public static float bubleCounter = 0;

    private Color targetColor;
    private Color foamColor;
    private Color clearFoamColor;
    public static ShampooBrush _instance;
    GameHandler gh;
    _SoundManager sm;
    void Awake()
        {
        _instance = this;

    }
    void Start () {
        sm = _SoundManager.Instance;

        gh = GameHandler._instance;
        clearFoamColor = Color.white;
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        // Unlike the sand and spray tools, the step applies once per entry, not per second. With
        // alpha 1 and a step of 0.25, a target clears on the fourth entry.
        if (other.gameObject.tag == "Blood")
        {
            // Deactivating, rewinding and reactivating each face makes its animation replay from
            // the first frame, even while it is already showing.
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
            targetColor = other.gameObject.GetComponent<UnityEngine.UI.Image>().color;
            if (PlayerPrefs.GetInt("EmergencyBooster") == 1)
            {
                targetColor.a -= _SoundManager.Instance.shampooAlpha*2;
            }
            else
            {
                targetColor.a -= _SoundManager.Instance.shampooAlpha;
            }
            
            foamColor = gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color;
            if (PlayerPrefs.GetInt("EmergencyBooster") == 1)
            {
                foamColor.a += _SoundManager.Instance.shampooAlpha*2;
            }
            else
            {
                foamColor.a += _SoundManager.Instance.shampooAlpha;
            }

            other.gameObject.GetComponent<UnityEngine.UI.Image>().color = targetColor;
            gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = foamColor;
            Debug.Log(other.gameObject.name);

            // Alpha can pass below zero, so the test is <= 0. The disabled collider stops this
            // target from counting again.
            if (targetColor.a <= 0)
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gh.handHolder[1].SetActive(false);
                StartCoroutine(cleanReset());
                bubleCounter++;
                gh.statusBars[1].GetComponent<UnityEngine.UI.Image>().fillAmount = bubleCounter / 4;
                HandsHolder._instance.ScissorCleanerHand();
                if (bubleCounter == 4)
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
    /// Only alpha is zeroed, so the next scrub builds the foam up again from clear. The brush's own
    /// collider is off for 1.5 seconds, which blocks new entries in the meantime.
    /// </summary>
    IEnumerator cleanReset()
    {
        clearFoamColor.a = 0;
        gameObject.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = clearFoamColor;
        gameObject.GetComponent<BoxCollider2D>().enabled = false;
        Debug.Log("OFF");
        
        yield return new WaitForSeconds(1.5f);
        gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }
}
