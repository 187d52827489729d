// Stand-in for the ConsoliAds ad service: no ads are shown. Every call is logged; a loaded
// rewarded video is available, and showing it raises onRewardedVideoAdCompletedEvent. A host sets
// videoAvailable to false to reach the scripts' no-video panels.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
    public enum RewardType { Booster = 2 }

    static ConsoliAds _instance;
    public static ConsoliAds Instance { get { return _instance ?? (_instance = new ConsoliAds()); } }
    public static event Action onRewardedVideoAdCompletedEvent;

    /// <summary>False: the network has no video to give.</summary>
    public static bool videoAvailable = true;
    public static List<string> calls = new List<string>();
    HashSet<int> loaded = new HashSet<int>();

    static void Record(string call) { calls.Add(call); Debug.Log("ConsoliAds." + call); }

    public void ShowBanner(int scene) { Record("ShowBanner(" + scene + ")"); }
    public void ShowInterstitial(int scene) { Record("ShowInterstitial(" + scene + ")"); }
    public void LoadRewarded(int scene) { Record("LoadRewarded(" + scene + ")"); loaded.Add(scene); }
    public bool IsRewardedVideoAvailable(int scene)
    {
        Record("IsRewardedVideoAvailable(" + scene + ")");
        return videoAvailable && loaded.Contains(scene);
    }
    public bool IsRewardedVideoAvailable(RewardType type) { return IsRewardedVideoAvailable((int)type); }

    public void ShowRewardedVideo(int scene)
    {
        Record("ShowRewardedVideo(" + scene + ")");
        if (!IsRewardedVideoAvailable(scene)) return;
        onRewardedVideoAdCompletedEvent?.Invoke();
    }

    internal static void Reset() { _instance = null; videoAvailable = true; calls.Clear(); onRewardedVideoAdCompletedEvent = null; }
}
