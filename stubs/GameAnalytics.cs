// Stand-in for the GameAnalytics SDK: progression events are recorded and logged, not sent.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    public static class GameAnalytics
    {
        public static List<string> events = new List<string>();

        public static void NewProgressionEvent(GAProgressionStatus status, string progression)
        {
            events.Add(status + " " + progression);
            UnityEngine.Debug.Log("GameAnalytics " + status + " " + progression);
        }
    }
}
