using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Missions screen. Missions run in the order of their ids in Constants, and
/// PreferenceManager.GetCurrentMission holds the one in progress. When a mission's count reaches
/// its target the next mission becomes current and Constants.GemsAmountPerMission coins are paid.
/// OnItem reports a bought shop item: true for a head, false for a body. The screen shows the
/// current mission's words and its progress in the game's language.
/// </summary>
public class MissionsScript : MonoBehaviour
{
    public UnityEvent<bool> OnItem = new UnityEvent<bool>();

    [Header("Screen")]
    public Text MissionText;
    public Text ProgressText;
    /// <summary>
    /// The missions' words by id, and one more after the last mission, shown once all are done.
    /// </summary>
    public string[] EnglishMissions;
    public string[] ArabicMissions;

    /// <summary>
    /// Each mission's target by id. Up to id 14 the ids run in fives (Reach, Play, Collect coins,
    /// Unlock heads, Unlock bodies), after that in threes (Reach, Play, Collect coins).
    /// </summary>
    private static readonly int[] Targets =
    {
        Constants.FiftyMeter, 5, 10, 3, 3,
        Constants.HundredMeter, 15, 20, 9, 6,
        Constants.TwoHundredMeter, 50, 40, 18, 9,
        Constants.ThreeHundredMeter, 150, 60,
        Constants.SixHundredMeter, 250, 100,
        Constants.ThousandMeter, 500, 150
    };

    private const int Reach = 0, Play = 1, CollectCoins = 2, UnlockHeads = 3;

    private void OnEnable()
    {
        ShowCurrentMission();
        GameManager.OnLanguageChanged += ShowCurrentMission;
    }

    private void OnDisable()
    {
        GameManager.OnLanguageChanged -= ShowCurrentMission;
    }

    private void ShowCurrentMission()
    {
        int mission = PreferenceManager.GetCurrentMission;
        MissionText.text = GameManager.instance.isEnglish ? EnglishMissions[mission] : ArabicSupport.ArabicFixer.Fix(ArabicMissions[mission], true, true);
        ProgressText.text = mission < Targets.Length ? Mathf.Min(Count(mission), Targets[mission]) + "/" + Targets[mission] : string.Empty;
    }

    private static int Kind(int mission)
    {
        return mission < 15 ? mission % 5 : (mission - 15) % 3;
    }

    /// <summary>
    /// What a mission of each kind counts.
    /// </summary>
    private int Count(int mission)
    {
        switch (Kind(mission))
        {
            case Reach:
                return ReferenceManager.instance.uiManager.missionCount;
            case Play:
                return PreferenceManager.CurrentGameLaunch;
            case CollectCoins:
                return ReferenceManager.instance.currencyManager.currencyInOneSession;
            case UnlockHeads:
                return PreferenceManager.GetUnlockedHeads;
            default:
                return PreferenceManager.GetUnlockedBodies;
        }
    }

    /// <summary>
    /// The Reach missions, against the count that the HUD's mission bar is given.
    /// </summary>
    public void CheckReachStatus(int count)
    {
        int mission = PreferenceManager.GetCurrentMission;
        if (mission < Targets.Length && Kind(mission) == Reach && count >= Targets[mission])
        {
            MissionCompleted(mission);
        }
    }

    /// <summary>
    /// The Play missions, against the games played.
    /// </summary>
    public void CheckPlayStatus()
    {
        int mission = PreferenceManager.GetCurrentMission;
        if (mission < Targets.Length && Kind(mission) == Play && PreferenceManager.CurrentGameLaunch >= Targets[mission])
        {
            MissionCompleted(mission);
        }
    }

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
