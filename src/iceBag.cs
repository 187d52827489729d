/*
 * Handles the ice bag as it is dragged onto two ice targets, tagged "ice" and "ice1". On entering
 * a target, it restarts four face-expression animations on the shared GameHandler, swaps its own
 * sprite to the small cube, stops dragging, and plays a position tween chosen by tag and
 * CharacterIndex. While it stays on a target, it fades that target's Image alpha. When the alpha
 * reaches zero, it counts the target, fills the ice status bar and steps HandsHolder's ice hands.
 * Finishing both targets tweens the bag away and adds one to GameHandler.toolCounter. The sixth
 * finished tool brings up the danger and oxygen-mask objects.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.Impl;

public class iceBag : MonoBehaviour
{
    /// <summary>
    /// Static, so the count of finished targets is shared by every instance. The status bar fill
    /// and the completion check both read it.
    /// </summary>
    public static float iceCounter = 0;
    Color targetColor;
    GameHandler gh;

    public static iceBag _instance;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // Cached in Start, which runs after every Awake in the scene, so a GameHandler._instance
        // that is set in Awake is available here.
        gh = GameHandler._instance;
    }

    void Update()
    {
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "ice")
        {
            // Color is a struct, so this is a copy. The faded value only takes effect when it is
            // written back to the Image below.
            targetColor = other.gameObject.GetComponent<UnityEngine.UI.Image>().color;
            if (PlayerPrefs.GetInt("EmergencyBooster") == 1)
            {
                // With EmergencyBooster set to 1, the fade runs twice as fast. For iceAlpha 0.5,
                // an opaque target loses 1 alpha per second instead of 0.5, so it clears in about
                // one second instead of two.
                targetColor.a -= _SoundManager.Instance.iceAlpha * 2 * Time.deltaTime;
            }
            else
            {
                targetColor.a -= _SoundManager.Instance.iceAlpha * Time.deltaTime;
            }

            other.gameObject.GetComponent<UnityEngine.UI.Image>().color = targetColor;
            Debug.Log(other.gameObject.name);
            if (targetColor.a <= 0)
            {
                // Disabling the target's collider ends the trigger contact, so this completion
                // block runs once per target and cannot count the same target twice.
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gh.handHolder[4].SetActive(false);
                iceCounter++;
                // iceCounter / 2f maps the two targets onto the bar: 1 gives a fill of 0.5 and 2
                // gives 1.
                gh.statusBars[4].GetComponent<UnityEngine.UI.Image>().fillAmount = iceCounter / 2f;
                HandsHolder._instance.IceCleanerHand();
                Debug.Log(iceCounter);
                // Once both targets are done, the first TweenPosition on the bag is rewound and
                // played to move the bag off, and one more finished tool is counted.
                if (iceCounter == 2)
                {
                    gameObject.GetComponents<TweenPosition>()[0].ResetToBeginning();
                    gameObject.GetComponents<TweenPosition>()[0].PlayForward();
                    GameHandler.toolCounter++;
                    // Six finished tools end this phase: the danger object, the oxygen mask and
                    // handHolder[6] appear, and each status bar index has its parent and guide
                    // hidden. statusBarsParents and guideHolder therefore need at least as many
                    // entries as statusBars.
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
                }
            }


        }
        else if (other.gameObject.tag == "ice1")
        {
            // Same fade and completion as the "ice" branch. The two tags differ only in which
            // entry tween OnTriggerEnter2D plays.
            targetColor = other.gameObject.GetComponent<UnityEngine.UI.Image>().color;
            if (PlayerPrefs.GetInt("EmergencyBooster") == 1)
            {
                targetColor.a -= _SoundManager.Instance.iceAlpha * 2 * Time.deltaTime;
            }
            else
            {
                targetColor.a -= _SoundManager.Instance.iceAlpha * Time.deltaTime;
            }

            other.gameObject.GetComponent<UnityEngine.UI.Image>().color = targetColor;
            Debug.Log(other.gameObject.name);
            if (targetColor.a <= 0)
            {
                other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
                other.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gh.handHolder[4].SetActive(false);
                iceCounter++;
                gh.statusBars[4].GetComponent<UnityEngine.UI.Image>().fillAmount = iceCounter / 2f;
                HandsHolder._instance.IceCleanerHand();
                Debug.Log(iceCounter);
                if (iceCounter == 2)
                {
                    gameObject.GetComponents<TweenPosition>()[0].ResetToBeginning();
                    gameObject.GetComponents<TweenPosition>()[0].PlayForward();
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
                }
            }
        }


    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "ice")
        {
            // Each face object is deactivated, rewound, re-enabled and then reactivated, so its
            // animation plays again from the first frame on every entry.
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
            // From here on the bag can no longer be dragged. For "ice", characters 0 and 1 play
            // tween 1 and every other index plays tween 3.
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = gh.smallCube;
            gameObject.GetComponent<UIDragObject>().enabled = false;
            if (PlayerPrefs.GetInt("CharacterIndex") == 0 || PlayerPrefs.GetInt("CharacterIndex") == 1)
            {
                gameObject.GetComponents<TweenPosition>()[1].PlayForward();
            }
            else
            {
                gameObject.GetComponents<TweenPosition>()[3].PlayForward();
            }
        }
        else if (other.tag == "ice1")
        {
            // "ice1" uses tweens 2 and 4 in place of 1 and 3. Tween 0 is kept for the exit move
            // after both targets are done.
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
            gameObject.GetComponent<UnityEngine.UI.Image>().sprite = gh.smallCube;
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
