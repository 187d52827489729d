/*
 * Turns on the head surgery object at start, and starts a countdown of headSurgeryTime (90 by
 * default) on TimeManager's timeText[5]. When time runs out, it swaps the more-time panel for the
 * level-fail panel.
 */
using UnityEngine;

public class HeadHandler : MonoBehaviour
{
    public GameObject headSurgery;
    public int headSurgeryTime = 90;

    public static HeadHandler _instance;

    public GameObject moreTimeRewardedVideoPanel;
    public GameObject levelFailPanel;

    void Awake()
    {
        _instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        headSurgery.SetActive(true);
    }

    public void startTimer()
    {
        TimeManager._instance.StartTimeCourtine(headSurgeryTime, TimeManager._instance.timeText[5]);
    }

    public void timesUp()
    {
        moreTimeRewardedVideoPanel.SetActive(false);
        levelFailPanel.SetActive(true);
    }

}
