/*
 * Gives the rest of the game typed, static access to values persisted with Unity's PlayerPrefs:
 * settings, progress counters, unlocks, purchases and mission states. Each key is a string
 * constant, and each property reads PlayerPrefs on every get and writes on every set, with no copy
 * kept in memory. Reading a key that was never written returns that property's own default without
 * storing it. Flags are kept as ints, which other code compares against 1. Nothing here calls
 * PlayerPrefs.Save, so writes are flushed whenever Unity saves preferences, such as on a normal
 * quit.
 */
using System;
using UnityEngine;

/// <summary>
/// Holds only static members, so it is used through the class name without an instance.
/// </summary>
public class PreferenceManager
{
    /// <summary>
    /// The stored keys are these string values, not the field names: changing a value makes
    /// existing saved data unreachable, and the property then falls back to its default.
    /// </summary>
    private static readonly string PREF_TUTORIAL = "PREF_TUTORIAL";
    private static readonly string PREF_GORE = "PREF_GORE";
    /// <summary>
    /// PREF_GAMEPLAYED and PREF_GAMEPLAYED_COUNT are separate keys, so GetGamesPlayed and
    /// GetGamePlayedCount are two independent counters.
    /// </summary>
    private static readonly string PREF_GAMEPLAYED = "PREF_GAMEPLAYED";
    private static readonly string PREF_SFX = "PREF_SFX";
    private static readonly string PREF_VIBRATION = "PREF_VIBRATION";
    /// <summary>
    /// HIGH_SCORE and GLOBAL_HIGH_SCORE are separate entries, and only the global one has a
    /// non-zero default.
    /// </summary>
    private static readonly string HIGH_SCORE = "HIGH_SCORE";
    private static readonly string GLOBAL_HIGH_SCORE = "GLOBAL_HIGH_SCORE";
    private static readonly string PREF_CURRENCY = "PREF_CURRENCY";
    private static readonly string PREF_ADS_REMOVED = "PREF_ADS_REMOVED";
    private static readonly string PREF_ADS_REMOVED_CONTINUE = "PREF_ADS_REMOVED_CONTINUE";
    private static readonly string PREF_HALLOWEEN_BOUGHT = "PREF_HALLOWEEN_BOUGHT";
    /// <summary>
    /// The SHURIKEN_ keys back the head properties; SHURIKEN_STATE and SHURIKEN_AD_COUNT, like
    /// PREF_PLAYER_BODY_STATE, are only prefixes that get an item suffix appended.
    /// </summary>
    private static readonly string SHURIKEN_STATE = "SHURIKEN_STATE";
    private static readonly string SHURIKEN_CURRENT = "SHURIKEN_CURRENT";
    private static readonly string SHURIKEN_AD_COUNT = "SHURIKEN_AD_COUNT";
    private static readonly string BODY_CURRENT = "BODY_CURRENT";
    private static readonly string PREF_PLAYER_BODY_STATE = "PREF_PLAYER_BODY_STATE";
    /// <summary>
    /// These three keys back GetFackBoookState, GetInstagramState and GetRateUSState, each an int
    /// that defaults to 0.
    /// </summary>
    private static readonly string PREF_FACEBOOK_LINK = "PREF_FACEBOOK_LINK";
    private static readonly string PREF_INSTAGRAM_LINK = "PREF_INSTAGRAM_LINK";
    private static readonly string PREF_RATEUS_LINK = "PREF_RATEUS_LINK";
    private static readonly string PREF_LAUNCH_COUNT = "PREF_LAUNCH_COUNT";
    private static readonly string PREF_TOTAL_TIME_SPEND = "PREF_TOTAL_TIME_SPEND";
    private static readonly string PREF_TOTAL_BUTCHER_KILLED = "PREF_TOTAL_BUTCHER_KILLED";
    private static readonly string PREF_TOTAL_SHEEP_KILLED = "PREF_TOTAL_SHEEP_KILLED";
    private static readonly string PREF_TOTAL_ADS_WATCHED = "PREF_TOTAL_ADS_WATCHED";
    private static readonly string PREF_TOTAL_DEATHS = "PREF_TOTAL_DEATHS";
    private static readonly string PREF_TOTAL_LIFES = "PREF_TOTAL_LIFES";
    private static readonly string PREF_TOTAL_FIREBALLS = "PREF_TOTAL_FIREBALLS";
    private static readonly string PREF_TOTAL_MISSION_UNLOCKED = "PREF_TOTAL_MISSION_UNLOCKED";
    private static readonly string PREF_CURRENT_MISSION = "PREF_CURRENT_MISSION";
    private static readonly string PREF_GAMEPLAYED_COUNT = "PREF_GAMEPLAYED_COUNT";
    private static readonly string PREF_TOTAL_PERKS_UNLOCKED = "PREF_TOTAL_PERKS_UNLOCKED";
    private static readonly string PREF_CURRENT_PERK = "PREF_CURRENT_PERK";
    private static readonly string PREF_CAN_PURCHASE_PERK = "PREF_CAN_PURCHASE_PERK";
    private static readonly string PREF_HEADS_COUNT = "PREF_HEADS_COUNT";
    private static readonly string PREF_LAST_POD = "PREF_LAST_POD";
    private static readonly string PREF_PLAYER_NAME = "PREF_PLAYER_NAME";
    private static readonly string PREF_DETHROWN_DUE = "PREF_DETHROWN_DUE";
    private static readonly string PREF_BODY_COUNT = "PREF_BODY_COUNT";
    private static readonly string PREF_PERKS_COUNT = "PREF_PERKS_COUNT";
    /// <summary>
    /// Twenty-four mission keys, one for each property from GetMissionOne to GetMissionTwentyFour;
    /// the literal text, including PREF_MISSION_NINTEEN, must stay as it is for saved missions to
    /// keep loading.
    /// </summary>
    private static readonly string PREF_MISSION_ONE = "PREF_MISSION_ONE";
    private static readonly string PREF_MISSION_TWO = "PREF_MISSION_TWO";
    private static readonly string PREF_MISSION_THREE = "PREF_MISSION_THREE";
    private static readonly string PREF_MISSION_FOUR = "PREF_MISSION_FOUR";
    private static readonly string PREF_MISSION_FIVE = "PREF_MISSION_FIVE";
    private static readonly string PREF_MISSION_SIX = "PREF_MISSION_SIX";
    private static readonly string PREF_MISSION_SEVEN = "PREF_MISSION_SEVEN";
    private static readonly string PREF_MISSION_EIGHT = "PREF_MISSION_EIGHT";
    private static readonly string PREF_MISSION_NINE = "PREF_MISSION_NINE";
    private static readonly string PREF_MISSION_TEN = "PREF_MISSION_TEN";
    private static readonly string PREF_MISSION_ELEVEN = "PREF_MISSION_ELEVEN";
    private static readonly string PREF_MISSION_TWELVE = "PREF_MISSION_TWELVE";
    private static readonly string PREF_MISSION_THIRTEEN = "PREF_MISSION_THIRTEEN";
    private static readonly string PREF_MISSION_FOURTEEN = "PREF_MISSION_FOURTEEN";
    private static readonly string PREF_MISSION_FIFTEEN = "PREF_MISSION_FIFTEEN";
    private static readonly string PREF_MISSION_SIXTEEN = "PREF_MISSION_SIXTEEN";
    private static readonly string PREF_MISSION_SEVENTEEN = "PREF_MISSION_SEVENTEEN";
    private static readonly string PREF_MISSION_EIGHTEEN = "PREF_MISSION_EIGHTEEN";
    private static readonly string PREF_MISSION_NINTEEN = "PREF_MISSION_NINTEEN";
    private static readonly string PREF_MISSION_TWENTY = "PREF_MISSION_TWENTY";
    private static readonly string PREF_MISSION_TWENTYONE = "PREF_MISSION_TWENTYONE";
    private static readonly string PREF_MISSION_TWENTYTWO = "PREF_MISSION_TWENTYTWO";
    private static readonly string PREF_MISSION_TWENTYTHREE = "PREF_MISSION_TWENTYTHREE";
    private static readonly string PREF_MISSION_TWENTYFOUR = "PREF_MISSION_TWENTYFOUR";
    /// <summary>
    /// Backs getIsEnglish, and unlike the other keys it mixes upper and lower case.
    /// </summary>
    private static readonly string IS_English= "IS_English";
    #region
    /// <summary>
    /// The string properties default to an empty string, so an empty result means that nothing, or
    /// an empty string, was stored.
    /// </summary>
    public static string GetLastTopPlayer { get { return PlayerPrefs.GetString(PREF_LAST_POD, string.Empty); } set { PlayerPrefs.SetString(PREF_LAST_POD, value); } }

    public static string GetPlayerName { get { return PlayerPrefs.GetString(PREF_PLAYER_NAME, string.Empty); } set { PlayerPrefs.SetString(PREF_PLAYER_NAME, value); } }

    /// <summary>
    /// An int used as a flag, which reads 0 until something stores another value.
    /// </summary>
    public static int GetIfThrownAnimDue { get { return PlayerPrefs.GetInt(PREF_DETHROWN_DUE, 0); } set { PlayerPrefs.SetInt(PREF_DETHROWN_DUE, value); } }
    #endregion
    #region
    /// <summary>
    /// Unlocked heads and bodies start at 1 while perks start at 0, so a fresh install reports one
    /// head and one body but no perks.
    /// </summary>
    public static int GetUnlockedHeads { get { return PlayerPrefs.GetInt(PREF_HEADS_COUNT, 1); } set { PlayerPrefs.SetInt(PREF_HEADS_COUNT, value); } }

    public static int GetUnlockedBodies { get { return PlayerPrefs.GetInt(PREF_BODY_COUNT, 1); } set { PlayerPrefs.SetInt(PREF_BODY_COUNT, value); } }

    public static int GetUnlockedPerks { get { return PlayerPrefs.GetInt(PREF_PERKS_COUNT, 0); } set { PlayerPrefs.SetInt(PREF_PERKS_COUNT, value); } }

    public static int CanPurchasePerk { get { return PlayerPrefs.GetInt(PREF_CAN_PURCHASE_PERK, 0); } set { PlayerPrefs.SetInt(PREF_CAN_PURCHASE_PERK, value); } }

    /// <summary>
    /// Defaults to -1, a value distinct from 0, so an unset value can be told apart from a stored
    /// 0.
    /// </summary>
    public static int GetCurrentPerk { get { return PlayerPrefs.GetInt(PREF_CURRENT_PERK, -1); } set { PlayerPrefs.SetInt(PREF_CURRENT_PERK, value); } }

    /// <summary>
    /// GetPerksState and GetMissionsState also default to -1, so callers that read them before any
    /// write receive -1, not 0.
    /// </summary>
    public static int GetPerksState { get { return PlayerPrefs.GetInt(PREF_TOTAL_PERKS_UNLOCKED, -1); } set { PlayerPrefs.SetInt(PREF_TOTAL_PERKS_UNLOCKED, value); } }

    /// <summary>
    /// Incrementing a property like this one with ++ does a GetInt and then a SetInt: with nothing
    /// stored, 0 is read and 1 is written.
    /// </summary>
    public static int GetGamePlayedCount { get { return PlayerPrefs.GetInt(PREF_GAMEPLAYED_COUNT, 0); } set { PlayerPrefs.SetInt(PREF_GAMEPLAYED_COUNT, value); } }

    public static int GetCurrentMission { get { return PlayerPrefs.GetInt(PREF_CURRENT_MISSION, 0); } set { PlayerPrefs.SetInt(PREF_CURRENT_MISSION, value); } }

    public static int GetMissionsState { get { return PlayerPrefs.GetInt(PREF_TOTAL_MISSION_UNLOCKED, -1); } set { PlayerPrefs.SetInt(PREF_TOTAL_MISSION_UNLOCKED, value); } }

    public static int GetTotalFireballs { get { return PlayerPrefs.GetInt(PREF_TOTAL_FIREBALLS, 0); } set { PlayerPrefs.SetInt(PREF_TOTAL_FIREBALLS, value); } }

    public static int GetTotalLifes { get { return PlayerPrefs.GetInt(PREF_TOTAL_LIFES, 0); } set { PlayerPrefs.SetInt(PREF_TOTAL_LIFES, value); } }

    /// <summary>
    /// The only float property, stored through SetFloat and GetFloat with a default of 0.
    /// </summary>
    public static float GetTotalTimeSpend { get { return PlayerPrefs.GetFloat(PREF_TOTAL_TIME_SPEND, 0f); } set { PlayerPrefs.SetFloat(PREF_TOTAL_TIME_SPEND, value); } }

    public static int GetTotalButcherKilled { get { return PlayerPrefs.GetInt(PREF_TOTAL_BUTCHER_KILLED, 0); } set { PlayerPrefs.SetInt(PREF_TOTAL_BUTCHER_KILLED, value); } }

    public static int GetTotalSheepKilled { get { return PlayerPrefs.GetInt(PREF_TOTAL_SHEEP_KILLED, 0); } set { PlayerPrefs.SetInt(PREF_TOTAL_SHEEP_KILLED, value); } }

    public static int GetTotalAdsWatched { get { return PlayerPrefs.GetInt(PREF_TOTAL_ADS_WATCHED, 0); } set { PlayerPrefs.SetInt(PREF_TOTAL_ADS_WATCHED, value); } }

    public static int GetTotalDeaths { get { return PlayerPrefs.GetInt(PREF_TOTAL_DEATHS, 0); } set { PlayerPrefs.SetInt(PREF_TOTAL_DEATHS, value); } }

    /// <summary>
    /// Defaults to 1 on a fresh install, unlike the counters around it.
    /// </summary>
    public static int GetTutorialState { get { return PlayerPrefs.GetInt(PREF_TUTORIAL, 1); } set { PlayerPrefs.SetInt(PREF_TUTORIAL, value); } }
    #endregion

    #region
    /// <summary>
    /// Gore defaults to 1, like the sound, vibration and language settings, so with nothing stored
    /// these all read as enabled.
    /// </summary>
    public static int GetGoreState { get { return PlayerPrefs.GetInt(PREF_GORE, 1); } set { PlayerPrefs.SetInt(PREF_GORE, value); } }

    /// <summary>
    /// Uses the literal key sysStringTime rather than a constant. With nothing stored, each read
    /// returns the current time as DateTime.ToBinary text without saving it, so two reads before
    /// any write may differ. The text converts back with long.Parse and then DateTime.FromBinary.
    /// </summary>
    public static string getRewardTime { get { return PlayerPrefs.GetString("sysStringTime", DateTime.Now.ToBinary().ToString()); } set { PlayerPrefs.SetString("sysStringTime", value); } }

    public static int GetGamesPlayed { get { return PlayerPrefs.GetInt(PREF_GAMEPLAYED, 0); } set { PlayerPrefs.SetInt(PREF_GAMEPLAYED, value); } }

    /// <summary>
    /// Holds only the stored number: this setter does no comparing, so a caller that wants to keep
    /// a best score must check before writing.
    /// </summary>
    public static int GetScore { get { return PlayerPrefs.GetInt(HIGH_SCORE, 0); } set { PlayerPrefs.SetInt(HIGH_SCORE, value); } }

    /// <summary>
    /// With nothing stored, this returns 1335 instead of 0.
    /// </summary>
    public static int GlobalHighScore { get { return PlayerPrefs.GetInt(GLOBAL_HIGH_SCORE, 1335); } set { PlayerPrefs.SetInt(GLOBAL_HIGH_SCORE, value); } }

    /// <summary>
    /// Sound is 1 for on and 0 for off, as written by PauseScreen.OnSoundButton.
    /// </summary>
    public static int GetSoundState { get { return PlayerPrefs.GetInt(PREF_SFX, 1); } set { PlayerPrefs.SetInt(PREF_SFX, value); } }

    public static int GetVibrationState { get { return PlayerPrefs.GetInt(PREF_VIBRATION, 1); } set { PlayerPrefs.SetInt(PREF_VIBRATION, value); } }

    /// <summary>
    /// The current head index is kept under the SHURIKEN_CURRENT key and defaults to 0.
    /// </summary>
    public static int GetCurrentHead { get { return PlayerPrefs.GetInt(SHURIKEN_CURRENT, 0); } set { PlayerPrefs.SetInt(SHURIKEN_CURRENT, value); } }

    /// <summary>
    /// The key is SHURIKEN_STATE followed by GameManager.instance.currentItemString, so each item
    /// has its own entry: with currentItemString "3", the key is "SHURIKEN_STATE3".
    /// GameManager.instance must exist, and currentItemString must name the intended item, before
    /// every get or set; otherwise another item's entry is read or written.
    /// </summary>
    public static int GetHeadState { get { return  PlayerPrefs.GetInt(SHURIKEN_STATE + GameManager.instance.currentItemString, 0); } set { PlayerPrefs.SetInt(SHURIKEN_STATE + GameManager.instance.currentItemString, value); } }

    public static int GetCurrentBodyMesh { get { return PlayerPrefs.GetInt(BODY_CURRENT, 0); } set { PlayerPrefs.SetInt(BODY_CURRENT, value); } }

    /// <summary>
    /// Uses the same per-item scheme as GetHeadState, with PREF_PLAYER_BODY_STATE as the prefix, so
    /// head and body entries for the same item string stay apart.
    /// </summary>
    public static int GetBodyMeshState { get { return PlayerPrefs.GetInt(PREF_PLAYER_BODY_STATE + GameManager.instance.currentItemString, 0); } set { PlayerPrefs.SetInt(PREF_PLAYER_BODY_STATE + GameManager.instance.currentItemString, value); } }

    /// <summary>
    /// A per-item ad counter keyed the same way, with SHURIKEN_AD_COUNT as the prefix and 0 as the
    /// starting value.
    /// </summary>
    public static int GetShurikenAdCount { get { return PlayerPrefs.GetInt(SHURIKEN_AD_COUNT + GameManager.instance.currentItemString, 0); } set { PlayerPrefs.SetInt(SHURIKEN_AD_COUNT + GameManager.instance.currentItemString, value); } }

    /// <summary>
    /// The coin balance is a plain int, with no bounds applied here.
    /// </summary>
    public static int GetCurrency { get { return PlayerPrefs.GetInt(PREF_CURRENCY, 0); } set { PlayerPrefs.SetInt(PREF_CURRENCY, value); } }

    /// <summary>
    /// AdsRemoved and AdsRemovedContinue are separate flags: IapCallBakManager.OnIAP_1 sets both to
    /// 1, and OnIAP_2 sets only the second.
    /// </summary>
    public static int AdsRemoved { get { return PlayerPrefs.GetInt(PREF_ADS_REMOVED, 0); } set { PlayerPrefs.SetInt(PREF_ADS_REMOVED, value); } }

    public static int HasBoughtHalloween { get { return PlayerPrefs.GetInt(PREF_HALLOWEEN_BOUGHT, 0); } set { PlayerPrefs.SetInt(PREF_HALLOWEEN_BOUGHT, value); } }

    public static int AdsRemovedContinue { get { return PlayerPrefs.GetInt(PREF_ADS_REMOVED_CONTINUE, 0); } set { PlayerPrefs.SetInt(PREF_ADS_REMOVED_CONTINUE, value); } }

    public static int GetFackBoookState { get { return PlayerPrefs.GetInt(PREF_FACEBOOK_LINK, 0); } set { PlayerPrefs.SetInt(PREF_FACEBOOK_LINK, value); } }

    public static int GetInstagramState { get { return PlayerPrefs.GetInt(PREF_INSTAGRAM_LINK, 0); } set { PlayerPrefs.SetInt(PREF_INSTAGRAM_LINK, value); } }

    public static int GetRateUSState { get { return PlayerPrefs.GetInt(PREF_RATEUS_LINK, 0); } set { PlayerPrefs.SetInt(PREF_RATEUS_LINK, value); } }

    public static int CurrentGameLaunch { get { return PlayerPrefs.GetInt(PREF_LAUNCH_COUNT, 0); } set { PlayerPrefs.SetInt(PREF_LAUNCH_COUNT, value); } }

    /// <summary>
    /// Mission one alone defaults to 2 while every other mission defaults to 0, so with nothing
    /// stored mission one reads differently from the rest.
    /// </summary>
    public static int GetMissionOne { get { return PlayerPrefs.GetInt(PREF_MISSION_ONE, 2); } set { PlayerPrefs.SetInt(PREF_MISSION_ONE, value); } }

    public static int GetMissionTwo { get { return PlayerPrefs.GetInt(PREF_MISSION_TWO, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TWO, value); } }

    public static int GetMissionThree { get { return PlayerPrefs.GetInt(PREF_MISSION_THREE, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_THREE, value); } }

    public static int GetMissionFour { get { return PlayerPrefs.GetInt(PREF_MISSION_FOUR, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_FOUR, value); } }

    public static int GetMissionFive { get { return PlayerPrefs.GetInt(PREF_MISSION_FIVE, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_FIVE, value); } }

    public static int GetMissionSix { get { return PlayerPrefs.GetInt(PREF_MISSION_SIX, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_SIX, value); } }

    public static int GetMissionSeven { get { return PlayerPrefs.GetInt(PREF_MISSION_SEVEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_SEVEN, value); } }

    public static int GetMissionEight { get { return PlayerPrefs.GetInt(PREF_MISSION_EIGHT, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_EIGHT, value); } }

    public static int GetMissionNine { get { return PlayerPrefs.GetInt(PREF_MISSION_NINE, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_NINE, value); } }

    public static int GetMissionTen { get { return PlayerPrefs.GetInt(PREF_MISSION_TEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TEN, value); } }

    public static int GetMissionEleven { get { return PlayerPrefs.GetInt(PREF_MISSION_ELEVEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_ELEVEN, value); } }

    public static int GetMissionTwelve { get { return PlayerPrefs.GetInt(PREF_MISSION_TWELVE, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TWELVE, value); } }

    public static int GetMissionThirteen { get { return PlayerPrefs.GetInt(PREF_MISSION_THIRTEEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_THIRTEEN, value); } }

    public static int GetMissionFourteen { get { return PlayerPrefs.GetInt(PREF_MISSION_FOURTEEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_FOURTEEN, value); } }

    public static int GetMissionFifteen { get { return PlayerPrefs.GetInt(PREF_MISSION_FIFTEEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_FIFTEEN, value); } }

    public static int GetMissionSixteen { get { return PlayerPrefs.GetInt(PREF_MISSION_SIXTEEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_SIXTEEN, value); } }

    public static int GetMissionSeventeen { get { return PlayerPrefs.GetInt(PREF_MISSION_SEVENTEEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_SEVENTEEN, value); } }

    public static int GetMissionEighteen { get { return PlayerPrefs.GetInt(PREF_MISSION_EIGHTEEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_EIGHTEEN, value); } }

    public static int GetMissionNinteen { get { return PlayerPrefs.GetInt(PREF_MISSION_NINTEEN, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_NINTEEN, value); } }

    public static int GetMissionTwenty { get { return PlayerPrefs.GetInt(PREF_MISSION_TWENTY, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TWENTY, value); } }

    public static int GetMissionTwentyOne { get { return PlayerPrefs.GetInt(PREF_MISSION_TWENTYONE, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TWENTYONE, value); } }

    public static int GetMissionTwentyTwo { get { return PlayerPrefs.GetInt(PREF_MISSION_TWENTYTWO, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TWENTYTWO, value); } }

    public static int GetMissionTwentyThree { get { return PlayerPrefs.GetInt(PREF_MISSION_TWENTYTHREE, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TWENTYTHREE, value); } }

    /// <summary>
    /// Each mission property uses only its own key, so adding a mission needs a new key constant
    /// and a new property like these.
    /// </summary>
    public static int GetMissionTwentyFour { get { return PlayerPrefs.GetInt(PREF_MISSION_TWENTYFOUR, 0); } set { PlayerPrefs.SetInt(PREF_MISSION_TWENTYFOUR, value); } }
    /// <summary>
    /// Defaults to 1, meaning English; PauseScreen.OnLanguageButton flips it between 1 and 0 and
    /// calls GameManager to switch the language.
    /// </summary>
    public static int getIsEnglish { get { return PlayerPrefs.GetInt(IS_English, 1); } set { PlayerPrefs.SetInt(IS_English, value); } }
    #endregion
}
