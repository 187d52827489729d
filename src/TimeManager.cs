/*
 * Runs a one-second countdown that writes the remaining seconds into a UI Text. When the count
 * reaches zero, it opens the time-out outcome for the gameplay scene that is loaded.
 * StartTimeCourtine stores the seconds and the text in fields, clears stop and keeps the coroutine
 * so that stopC can halt it. The overload that takes its own count and text keeps no handle, so
 * only the stop flag ends it early. At zero, each branch shows a more-time rewarded video panel if
 * a video is ready and otherwise a level-fail panel; the field-based version also requests an
 * interstitial in that case.
 */
using System.Collections; 
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class TimeManager : MonoBehaviour {

    public Text[] timeText;
    public int time;
    public static TimeManager _instance;
    /// <summary>
    /// Both coroutines read this flag at the top of each loop pass. Setting it ends a countdown at
    /// its next pass, and since the count is still above zero, no fail panel opens.
    /// </summary>
    public bool stop;
    int remainingTime;
    Text showText;
    IEnumerator timeRoutine;
    void Awake()
        {
        _instance = this;

    }
    // Use this for initialization
    void Start () {
		
	}
    /// <summary>
    /// Sets the flag and stops the running countdown, so a timer started again at once runs alone.
    /// </summary>
    public void stopC()
    {
        stop = true;
        // With no countdown started there is nothing to stop.
        if (timeRoutine != null)
        {
            StopCoroutine(timeRoutine);
        }
    }
    public void StartTimeCourtine(int seconds,UnityEngine.UI.Text timerText)
    {
        // TimeCoroutine reads these fields rather than parameters, so they must be set before it
        // starts. The kept enumerator is what stopC passes to StopCoroutine.
        remainingTime = seconds;
        showText = timerText;
        stop = false;
        timeRoutine = TimeCoroutine();
        StartCoroutine(timeRoutine);
    }
    public IEnumerator TimeCoroutine()
    {
        // The count drops before it is shown and before the wait. Starting at 3 shows 2 at once
        // and 0 after two seconds, and the time-out branch runs after the third second.
        while (remainingTime > 0 && !stop)
        {
          remainingTime--;
            showText.text = remainingTime.ToString();
            yield return new WaitForSeconds(1f);
        }
        // A start of 0 or less skips the loop and times out at once.
        if (remainingTime <= 0)
        {
            
            // GetSceneByName only finds loaded scenes and otherwise returns an invalid scene with
            // buildIndex -1. Each test therefore picks the branch for a loaded gameplay scene at
            // its expected build position, and the first match in this order wins.
            if (SceneManager.GetSceneByName("GamePlayReceptionAndEmergency").buildIndex == 4)
            {
                // Reception and emergency share one scene, so the active parent object decides
                // which handler's panels open. With neither active, nothing is shown.
                if (GameHandler._instance.reception.activeInHierarchy)
                {
                    // More time is offered only when a rewarded video is ready. Otherwise the
                    // level fails and an interstitial is requested.
                    if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                    {
                        ReceptionHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                    }
                    else
                    {
                        ReceptionHandler._instance.levelFailPanel.SetActive(true);
                        ConsoliAds.Instance.ShowInterstitial(1);
                    }
                }
                else if (GameHandler._instance.emergency.activeInHierarchy)
                {
                    if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                    {
                        Emergency._instance.moreTimeRewardedVideoPanel.SetActive(true);
                    }
                    else
                    {
                        Emergency._instance.levelFailPanel.SetActive(true);
                        ConsoliAds.Instance.ShowInterstitial(1);
                    }
                }
            }
            else if (SceneManager.GetSceneByName("GamePlayNose").buildIndex == 5)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    NoseHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    NoseHandler._instance.levelFailPanel.SetActive(true);
                    ConsoliAds.Instance.ShowInterstitial(1);
                }
                
            }
            else if (SceneManager.GetSceneByName("GamePlayHand").buildIndex == 8)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    HandHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    HandHandler._instance.levelFailPanel.SetActive(true);
                    ConsoliAds.Instance.ShowInterstitial(1);
                }
                
            }
            else if (SceneManager.GetSceneByName("GamePlayFoot").buildIndex == 7)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    FootHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    FootHandler._instance.levelFailPanel.SetActive(true);
                    ConsoliAds.Instance.ShowInterstitial(1);
                }
                
            }
            else if (SceneManager.GetSceneByName("GamePlayHead").buildIndex == 6)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    HeadHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    HeadHandler._instance.levelFailPanel.SetActive(true);
                    ConsoliAds.Instance.ShowInterstitial(1);
                }
               
            }
            Debug.Log("LEVEL FAILED");
        }
    }
    /// <summary>
    /// Counts down its own copy of t, so stopC cannot stop it by handle; the shared stop flag is
    /// its only exit before zero. The caller must start it with StartCoroutine.
    /// </summary>
    public IEnumerator TimeCoroutine(int t ,UnityEngine.UI.Text showText)
    {
        while (t > 0 && !stop)
        {
            t--;
            showText.text = t.ToString();
            yield return new WaitForSeconds(1f);
        }
        if (t <= 0)
        {

            if (SceneManager.GetSceneByName("GamePlayReceptionAndEmergency").buildIndex == 4)
            {
                if (GameHandler._instance.reception.activeInHierarchy)
                {
                    if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                    {
                        ReceptionHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                    }
                    else
                    {
                        ReceptionHandler._instance.levelFailPanel.SetActive(true);
                    }
                }
                else if (GameHandler._instance.emergency.activeInHierarchy)
                {
                    if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                    {
                        Emergency._instance.moreTimeRewardedVideoPanel.SetActive(true);
                    }
                    else
                    {
                        Emergency._instance.levelFailPanel.SetActive(true);
                    }
                }
            }
            else if (SceneManager.GetSceneByName("GamePlayNose").buildIndex == 5)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    NoseHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    NoseHandler._instance.levelFailPanel.SetActive(true);
                }

            }
            else if (SceneManager.GetSceneByName("GamePlayHand").buildIndex == 8)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    HandHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    HandHandler._instance.levelFailPanel.SetActive(true);
                }

            }
            else if (SceneManager.GetSceneByName("GamePlayFoot").buildIndex == 7)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    FootHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    FootHandler._instance.levelFailPanel.SetActive(true);
                }

            }
            else if (SceneManager.GetSceneByName("GamePlayHead").buildIndex == 6)
            {
                if (ConsoliAds.Instance.IsRewardedVideoAvailable(2))
                {
                    HeadHandler._instance.moreTimeRewardedVideoPanel.SetActive(true);
                }
                else
                {
                    HeadHandler._instance.levelFailPanel.SetActive(true);
                }

            }
            Debug.Log("LEVEL FAILED");
        }
    }
}
