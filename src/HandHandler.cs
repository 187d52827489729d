/*
 * Enables the hand-surgery object on Start. startTimer runs the TimeManager countdown for
 * handSurgeryTime (default 90) on timeText[3], and timesUp hides the extra-time video panel and
 * shows the level-fail panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class HandHandler : MonoBehaviour
{
    public GameObject handSurgery, moreTimeRewardedVideoPanel, levelFailPanel;

    public static HandHandler _instance;

    public int handSurgeryTime = 90;

    void Awake()
    {
        _instance = this;
    }

    // Use this for initialization
    void Start()
    {
        handSurgery.SetActive(true);
    }

    public void startTimer()
    {
        TimeManager._instance.StartTimeCourtine(handSurgeryTime, TimeManager._instance.timeText[3]);
    }

    public void timesUp()
    {
        moreTimeRewardedVideoPanel.SetActive(false);
        levelFailPanel.SetActive(true);
    }
}
