// Stand-in for the GameAnalytics SDK: nothing is sent anywhere; the design events are recorded in
// DesignEvents.
using System.Collections.Generic;
using UnityEngine;

namespace GameAnalyticsSDK
{
    /// <summary>
    /// Initialize starts the SDK; NewDesignEvent records one design event by its id.
    /// </summary>
    public class GameAnalytics
    {
        public static bool IsInitialized;
        public static List<string> DesignEvents = new List<string>();

        static GameAnalytics()
        {
            Host.Resetting += () =>
            {
                IsInitialized = false;
                DesignEvents.Clear();
            };
        }

        public static void Initialize()
        {
            IsInitialized = true;
        }

        public static void NewDesignEvent(string eventName)
        {
            DesignEvents.Add(eventName);
        }
    }
}
