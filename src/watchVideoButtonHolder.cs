/*
 * Holds inspector references to the watch-video buttons, their panels and a no-reward panel, and
 * exposes the last instance to wake through the static _instance for other scripts to reach.
 */
using UnityEngine;

public class watchVideoButtonHolder : MonoBehaviour
{

    public GameObject watchVideoBoosterButton;
    public GameObject watchVideoBoosterPanel;
    public GameObject watchVideoUpgradeButton;
    public GameObject watchVideoUpgradePanel;
    public GameObject watchVideoHeadUpgradeButton;
    public GameObject watchVideoHeadUpgradePanel;

    public GameObject noRewardedPanel;

    public static watchVideoButtonHolder _instance;
    // Use this for initialization
    void Awake()
    {
        _instance = this;
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}
