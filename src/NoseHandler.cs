/*
 * Shows the nose surgery at start, runs the shared timer for noseSurgeryTime on the third time
 * text, and on timeout swaps the more-time panel for the fail panel.
 */
using UnityEngine;

public class NoseHandler : MonoBehaviour {

    public GameObject noseSurgery;
    public static NoseHandler _instance;

    /// <summary>
    /// Read on every startTimer call; the more-time reward sets it to 30 just before restarting the
    /// timer.
    /// </summary>
    public int noseSurgeryTime = 120;

    public GameObject moreTimeRewardedVideoPanel;
    public GameObject levelFailPanel;

    void Awake()
    {

        _instance = this;
    }
    void Start()
    {

        noseSurgery.SetActive(true);

    }

    public void startTimer()
    {
        TimeManager._instance.StartTimeCourtine(noseSurgeryTime, TimeManager._instance.timeText[2]);
    }

    public void timesUp()
    {
        moreTimeRewardedVideoPanel.SetActive(false);
        levelFailPanel.SetActive(true);
    }
}
