using UnityEngine;
using GameAnalyticsSDK;

/// <summary>
/// Sends design events to GameAnalytics; callers store the event name in gameFlowString first.
/// </summary>
public class GAManager : MonoBehaviour
{
    public static GAManager instance;

    public string gameFlowString;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void DesignEvent(string eventName)
    {
        GameAnalytics.NewDesignEvent(eventName);
    }
}
