using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Missions screen. Missions run in the order of their ids in Constants, and
/// PreferenceManager.GetCurrentMission holds the one in progress. When a mission's count reaches
/// its target the next mission becomes current and Constants.GemsAmountPerMission coins are paid.
/// OnItem reports a bought shop item: true for a head, false for a body.
/// </summary>
public class MissionsScript : MonoBehaviour
{
    public UnityEvent<bool> OnItem = new UnityEvent<bool>();

    /// <summary>
    /// Counts the coins collected in this run.
    /// </summary>
    public void CollectCoinsStatus(int target, int mission)
    {
        if (ReferenceManager.instance.currencyManager.currencyInOneSession >= target)
        {
            MissionCompleted(mission);
        }
    }

    public void CheckUnlockHeadsStatus(int target, int mission)
    {
        if (PreferenceManager.GetUnlockedHeads >= target)
        {
            MissionCompleted(mission);
        }
    }

    public void CheckUnlockBodiesStatus(int target, int mission)
    {
        if (PreferenceManager.GetUnlockedBodies >= target)
        {
            MissionCompleted(mission);
        }
    }

    private void MissionCompleted(int mission)
    {
        PreferenceManager.GetCurrentMission = mission + 1;
        ReferenceManager.instance.currencyManager.AddToCurrency(Constants.GemsAmountPerMission);
    }
}
