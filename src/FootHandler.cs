/*
 * Enables the foot-surgery object on Start. startTimer runs the TimeManager countdown for
 * footSurgeryTime on timeText[4], and timesUp replaces the extra-time video panel with the
 * level-fail panel.
 */
using UnityEngine;

public class FootHandler : MonoBehaviour
{
    public GameObject footSurgery, moreTimeRewardedVideoPanel, levelFailPanel;

    public static FootHandler _instance;

    public int footSurgeryTime;

    void Awake()
    {
        _instance = this;
    }


    // Use this for initialization
    void Start()
    {
        footSurgery.SetActive(true);
    }

    public void startTimer()
    {
        TimeManager._instance.StartTimeCourtine(footSurgeryTime, TimeManager._instance.timeText[4]);
    }

    public void timesUp()
    {
        moreTimeRewardedVideoPanel.SetActive(false);
        levelFailPanel.SetActive(true);
    }
}
