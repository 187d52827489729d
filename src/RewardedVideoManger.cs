/*
 * Grants the reward for a finished rewarded video on ad placement 2. While the component is
 * enabled, CompleteReward listens to the ad plugin's completion event. Callers set
 * _SoundManager.Instance.watchVideoCounter before calling Show, and CompleteReward reads it on
 * completion to pick the reward. Counter 1 unlocks a character. Counters 2 and 3 upgrade the tool
 * active in the nose or hair scene. Counters 4 and 8 unlock the first locked tool. Counters 5 to 7
 * apply boosters, and counter 9 restarts the running stage timer with 30 seconds. Unlocks persist
 * as PlayerPrefs keys set to 1.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RewardedVideoManger : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start rather than Awake, so code reaching it before this component's Start sees
    /// null.
    /// </summary>
    public static RewardedVideoManger    instance;
    public GameObject watchVideoButton;

    int coins;
    UpgradedTools ut;

    public bool    RVshown;

    /// <summary>
    /// Subscribing here and removing the handler in OnDisable ties reward handling to the component
    /// being enabled; without the removal a destroyed component would stay on the static event. A
    /// completion that arrives while disabled grants nothing.
    /// </summary>
    void OnEnable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent+= CompleteReward;

    }
    void OnDisable()
    {
        ConsoliAds.onRewardedVideoAdCompletedEvent -= CompleteReward;
    }

    void Awake()
    {

    }


    // Use this for initialization
    void Start()
    {
        // Branches 2 and 3 take their upgraded sprites from this cached UpgradedTools, so it must
        // exist by the time Start runs.
        ut = UpgradedTools._instance;

        RVshown = false;

        instance = this;
        // Preloads placement 2, the same placement that IsLoaded checks and Show plays.
        ConsoliAds.Instance.LoadRewarded(2);

    }

    // Update is called once per frame
    void Update()
    {

    }

    public bool IsLoaded()
    {

        Debug.Log("Check Load");
        // The button is shown only while placement 2 reports a video ready and hidden otherwise.
        if(ConsoliAds.Instance.IsRewardedVideoAvailable(2))
        {
            watchVideoButton.SetActive(true);
        }
        else
        {
            watchVideoButton.SetActive(false);
        }
        
        return true;
    }

    public void ShowPanel()
    {


        // Freezes the game while the offer is up; OnNo sets the scale back to 1.
        Time.timeScale = 0f;
    }

    public void Show()
    {
       
        ConsoliAds.Instance.ShowRewardedVideo(2);
        // RVshown is set as soon as the video is requested, before and regardless of completion.
        RVshown = true;

    }

    public void CompleteReward()
    {
        Debug.Log("Complete Reward start");

        // Exactly one branch runs per completion; a counter value that matches none of 1 to 9
        // grants nothing but still reaches the final log.
        if(_SoundManager.Instance.watchVideoCounter == 1)
        {
            // The key is "Character" plus the index, e.g. index 2 sets "Character2" to 1; indices
            // 1 to 3 also set the matching VideoLock key, index 0 gets only "Character0", then the
            // selection screen's locks refresh.
            PlayerPrefs.SetInt("Character" + PlayerPrefs.GetInt("CharacterIndex"), 1);

            if (PlayerPrefs.GetInt("CharacterIndex") == 1)
            {
                PlayerPrefs.SetInt("VideoLock1", 1);
			}
			else if (PlayerPrefs.GetInt("CharacterIndex") == 2)
			 {
				PlayerPrefs.SetInt("VideoLock2", 1);
			}
			else if (PlayerPrefs.GetInt("CharacterIndex") == 3)
			{
				PlayerPrefs.SetInt("VideoLock3", 1);
			}

            Character_Selection._instance.checkLock();
        }
        else if (_SoundManager.Instance.watchVideoCounter == 2)
        {

            // Upgrades only the first tool in this order that is active in the hierarchy, swapping
            // its image to the upgraded sprite, saving its flag and refreshing tool locks;
            // BoneCutter is saved only by this branch.
            if (NoseSurgery._instance.iodine2.activeInHierarchy)
            {
                NoseSurgery._instance.iodine2.GetComponent<Image>().sprite = ut.iodine;
                // Besides the visible image, the two iodine sprite fields held by NoseSurgery are
                // replaced, so they no longer hold the old art.
                NoseSurgery._instance.iodineSprite2 = ut.iodineSlanted;
                NoseSurgery._instance.iodineRevertSprite2 = ut.iodine;
                PlayerPrefs.SetInt("Iodine", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgery._instance.scissor2.activeInHierarchy)
            {
                NoseSurgery._instance.scissor2.GetComponent<Image>().sprite = ut.scissor;
                PlayerPrefs.SetInt("Scissor", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgery._instance.cutter2.activeInHierarchy)
            {
                NoseSurgery._instance.cutter2.GetComponent<Image>().sprite = ut.cutter;
                PlayerPrefs.SetInt("Cutter", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgery._instance.clipperOne2.activeInHierarchy)
            {
                // The clipper is drawn by three images, both halves and the clip, and all three
                // change together.
                NoseSurgery._instance.clipperOne2.GetComponent<Image>().sprite = ut.clipper1;
                NoseSurgery._instance.clipperTwo2.GetComponent<Image>().sprite = ut.clipper2;
                NoseSurgery._instance.clipper.GetComponent<Image>().sprite = ut.clip;
                PlayerPrefs.SetInt("Clipper", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgery._instance.stitchesTool2.activeInHierarchy)
            {
                NoseSurgery._instance.stitchesTool2.GetComponent<Image>().sprite = ut.needle;
                PlayerPrefs.SetInt("Stich", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (NoseSurgeryZoom._instance.boneCutter.activeInHierarchy)
            {
                NoseSurgeryZoom._instance.boneCutter.GetComponent<Image>().sprite = ut.cutter;
                PlayerPrefs.SetInt("BoneCutter", 1);
                UiHandler._instance.lockUnlockTools();
            }
            else if (HairTransplant._instance.trimmer.activeInHierarchy)
            {
                HairTransplant._instance.trimmer.GetComponent<Image>().sprite = ut.trimmer;
                PlayerPrefs.SetInt("Trimmer", 1);
                UiHandler._instance.lockUnlockTools();
            }


        }
        else if (_SoundManager.Instance.watchVideoCounter == 3)
        {
            // Same pattern for the hair transplant tools, refreshing the head-surgery locks
            // instead; this branch checks no clipper.
            if (HairTransplant._instance.iodine2.activeInHierarchy)
            {
                HairTransplant._instance.iodine2.GetComponent<Image>().sprite = ut.iodine;
                HairTransplant._instance.iodineSprite2 = ut.iodineSlanted;
                HairTransplant._instance.iodineSpriteDefault2 = ut.iodine;
                PlayerPrefs.SetInt("Iodine", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            else if (HairTransplant._instance.scissor2.activeInHierarchy)
            {
                HairTransplant._instance.scissor2.GetComponent<Image>().sprite = ut.scissor;
                PlayerPrefs.SetInt("Scissor", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            else if (HairTransplant._instance.cutter2.activeInHierarchy)
            {
                HairTransplant._instance.cutter2.GetComponent<Image>().sprite = ut.cutter;
                PlayerPrefs.SetInt("Cutter", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
           
            else if (HairTransplant._instance.needle2.activeInHierarchy)
            {
                HairTransplant._instance.needle2.GetComponent<Image>().sprite = ut.needle;
                PlayerPrefs.SetInt("Stich", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
            else if (HairTransplant._instance.trimmer2.activeInHierarchy)
            {
                HairTransplant._instance.trimmer2.GetComponent<Image>().sprite = ut.trimmer;
                PlayerPrefs.SetInt("Trimmer", 1);
                UiHandler._instance.lockUnlockToolsHeadSurgery();
            }
        }
        else if (_SoundManager.Instance.watchVideoCounter == 4)
        {
            
            // Unlocks the first tool still not at 1 in the order Iodine, Scissor, Cutter, Clipper,
            // Stich, Trimmer; a missing key reads 0 and counts as locked. With all six at 1
            // nothing changes, but the panels below still switch.
            if(PlayerPrefs.GetInt("Iodine") != 1)
            {
                PlayerPrefs.SetInt("Iodine", 1);
            }
            else if (PlayerPrefs.GetInt("Scissor") != 1)
            {
                PlayerPrefs.SetInt("Scissor", 1);
            }
            else if (PlayerPrefs.GetInt("Cutter") != 1)
            {
                PlayerPrefs.SetInt("Cutter", 1);
            }
            else if (PlayerPrefs.GetInt("Clipper") != 1)
            {
                PlayerPrefs.SetInt("Clipper", 1);
            }
            else if (PlayerPrefs.GetInt("Stich") != 1)
            {
                PlayerPrefs.SetInt("Stich", 1);
            }
            else if (PlayerPrefs.GetInt("Trimmer") != 1)
            {
                PlayerPrefs.SetInt("Trimmer", 1);
            }

            // Shows ExitScript's congratulations and hides its special offer whatever was
            // unlocked.
            ExitScript._instance.congratsPanel.SetActive(true);
            ExitScript._instance.specialOfferPanel.SetActive(false);
        }
        else if (_SoundManager.Instance.watchVideoCounter == 5)
        {
            // The Boost flag is saved and the game runs at double speed until timeScale is set
            // again, e.g. by OnNo setting it to 1.
            PlayerPrefs.SetInt("Boost", 1);
            Time.timeScale = 2;
        }
        else if (_SoundManager.Instance.watchVideoCounter == 6)
        {
            // The booster button is hidden so it cannot be offered again, and the reception text
            // is regenerated.
            PlayerPrefs.SetInt("ReceptionBooster", 1);
            ReceptionHandler._instance.boosterButton.SetActive(false);
            TextGenerator._instance.generateText();
        }
        else if (_SoundManager.Instance.watchVideoCounter == 7)
        {
            // Each of the four values on the sound manager is doubled; a second grant doubles
            // again, e.g. 0.1 becomes 0.2, then 0.4.
            _SoundManager.Instance.shampooAlpha = _SoundManager.Instance.shampooAlpha * 2;
            _SoundManager.Instance.sprayAlpha = _SoundManager.Instance.sprayAlpha * 2;
            _SoundManager.Instance.iceAlpha = _SoundManager.Instance.iceAlpha * 2;
            _SoundManager.Instance.sandAlpha = _SoundManager.Instance.sandAlpha * 2;
            PlayerPrefs.SetInt("EmergencyBooster", 1);
            Emergency._instance.boosterButton.SetActive(false);
        }
        else if (_SoundManager.Instance.watchVideoCounter == 8)
        {

            // Same order as MediaHandler's preview, so the tool unlocked here is the one whose
            // image that panel showed.
            if (PlayerPrefs.GetInt("Iodine") != 1)
            {
                PlayerPrefs.SetInt("Iodine", 1);
            }
            else if (PlayerPrefs.GetInt("Scissor") != 1)
            {
                PlayerPrefs.SetInt("Scissor", 1);
            }
            else if (PlayerPrefs.GetInt("Cutter") != 1)
            {
                PlayerPrefs.SetInt("Cutter", 1);
            }
            else if (PlayerPrefs.GetInt("Clipper") != 1)
            {
                PlayerPrefs.SetInt("Clipper", 1);
            }
            else if (PlayerPrefs.GetInt("Stich") != 1)
            {
                PlayerPrefs.SetInt("Stich", 1);
            }
            else if (PlayerPrefs.GetInt("Trimmer") != 1)
            {
                PlayerPrefs.SetInt("Trimmer", 1);
            }

            MediaHandler._instance.congratsPanel.SetActive(true);
        }
        else if (_SoundManager.Instance.watchVideoCounter == 9)
        {
            // GetSceneByName only finds loaded scenes and returns a scene with build index -1
            // otherwise, so each test picks the gameplay scene that is loaded; the first match
            // wins.
            if(SceneManager.GetSceneByName("GamePlayReceptionAndEmergency").buildIndex == 4)
            {
                   // Within the reception scene, whichever of reception or emergency is active
                   // gets the time; if neither is, nothing happens.
                   if (GameHandler._instance.reception.activeInHierarchy)
                    {
                        // The time is set before startTimer because startTimer reads this field;
                        // the more-time panel closes once the timer has restarted.
                        ReceptionHandler._instance.receptionActivityTime = 30;
                        ReceptionHandler._instance.startTimer();
                        ReceptionHandler._instance.moreTimeRewardedVideoPanel.SetActive(false);
                    }
                    else if (GameHandler._instance.emergency.activeInHierarchy)
                    {
                        Emergency._instance.emergencyActivityTime = 30;
                        Emergency._instance.startTimer();
                        Emergency._instance.moreTimeRewardedVideoPanel.SetActive(false);
                    }
                }
            else if(SceneManager.GetSceneByName("GamePlayNose").buildIndex == 5)
            {
                NoseHandler._instance.noseSurgeryTime = 30;
                NoseHandler._instance.startTimer();
                NoseHandler._instance.moreTimeRewardedVideoPanel.SetActive(false);
            }
            else if (SceneManager.GetSceneByName("GamePlayHand").buildIndex == 8)
            {
                HandHandler._instance.handSurgeryTime = 30;
                HandHandler._instance.startTimer();
                HandHandler._instance.moreTimeRewardedVideoPanel.SetActive(false);
            }
            else if (SceneManager.GetSceneByName("GamePlayFoot").buildIndex == 7)
            {
                FootHandler._instance.footSurgeryTime = 30;
                FootHandler._instance.startTimer();
                FootHandler._instance.moreTimeRewardedVideoPanel.SetActive(false);
            }
            else if (SceneManager.GetSceneByName("GamePlayHead").buildIndex == 6)
            {
                HeadHandler._instance.headSurgeryTime = 30;
                HeadHandler._instance.startTimer();
                HeadHandler._instance.moreTimeRewardedVideoPanel.SetActive(false);
            }



        }

        Debug.Log("Complete Reward Complete");


    }



    /// <summary>
    /// Also undoes a ShowPanel pause, and any doubled speed from the Boost reward, by setting
    /// timeScale to 1.
    /// </summary>
    public void OnNo()
    {
        RVshown = true;
        Time.timeScale = 1f;
    }


}
