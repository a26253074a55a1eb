/*
 * Holds shared game settings as public static fields. These cover enums for shuriken colors,
 * obstacle types and difficulty, integer IDs for missions, perks and lock states, distance values,
 * tag names, ad placement indices and economy amounts. None of the fields is const or readonly, so
 * any code can reassign them at runtime. IsArMode is read by GameManager to choose the environment
 * tag.
 */
using UnityEngine;

public class Constants {

    /// <summary>
    /// Each enum starts at 1, so a default value of 0 matches no member.
    /// </summary>
    public enum ShurikenColor { Red = 1, Green = 2, Blue = 3, Yellow = 4 };
    public enum ObstacleType { OneWay = 1, TwoWay = 2, Rotator = 3, Animator = 4, PathChanger = 5};
    public enum EnvironmentDifficultyRating { Easy = 1, Medium = 2, Hard = 3};

    /// <summary>
    /// Mission IDs run from 0 to 23, grouped in tiers. This first one gets 0 only from the default
    /// of an uninitialized static int.
    /// </summary>
    public static int ReachFiftyMeter;
    public static int PlayFiveTimes = 1;
    public static int CollectTenCoins = 2;
    public static int UnlockThreeHeads = 3;
    public static int UnlockThreeBodies = 4;

    public static int ReachHundredMeter = 5;
    public static int PlayFifteenTimes = 6;
    public static int CollectTwentyCoins = 7;
    public static int UnlockNineHeads = 8;
    public static int UnlockSixBodies = 9;

    public static int ReachTwoHundredMeter = 10;
    public static int PlayFiftyTimes = 11;
    public static int CollectFourtyCoins = 12;
    public static int UnlockEighteenHeads = 13;
    public static int UnlockNineBodies = 14;

    public static int ReachThreeHundredMeter = 15;
    public static int PlayOneFiftyTimes = 16;
    public static int CollectSixtyCoins = 17;

    public static int ReachSixHundredMeter = 18;
    public static int PlayTwoFiftyTimes = 19;
    public static int CollectHundredCoins = 20;

    public static int ReachThousandMeter = 21;
    public static int PlayFiveHundredTimes = 22;
    public static int CollectOneFiftyCoins = 23;

    /// <summary>
    /// Distance values from 50 up to 1000.
    /// </summary>
    public static int FiftyMeter = 50;
    public static int HundredMeter = 100;
    public static int TwoHundredMeter = 200;
    public static int ThreeHundredMeter = 300;
    public static int SixHundredMeter = 600;
    public static int ThousandMeter = 1000;

    /// <summary>
    /// Perk IDs 0 through 8. GameManager.SetGameMode stores one of them in
    /// PreferenceManager.GetPerksState, and ResetPerks stores -1, which matches none of them.
    /// </summary>
    public static int CoinsinOneSession = 0;
    public static int CoinsMegnet = 1;
    public static int HeadStart = 2;
    public static int MoveFaster = 3;
    public static int MoveSlower = 4;
    public static int Invincibility = 5;
    public static int DoubleCoins = 6;
    public static int FireRubyX = 7;
    public static int CoinsX = 8;

    /// <summary>
    /// The numeric order is Locked 0, Unlocked 1, Activated 2, not the order the fields are
    /// declared in.
    /// </summary>
    public static int Unlocked = 1;
    public static int Locked = 0;
    public static int Activated = 2;


    public static int FireRuby = 0;
    public static int FireRubyPerkValue = 1;
    public static float MegnetTime = 5f;
    public static float MoveFasterSpeed = 7f;
    public static float MoveSlowerSpeed = 2.5f;
    public static float PlayerInvincibilityTime = 90f;

    /// <summary>
    /// These strings must match tags defined in the project; TutorialObstacleActivator compares the
    /// entering collider's tag with Player_Tag.
    /// </summary>
    public static string Ground_Tag = "Ground";
    public static string Player_Tag = "Player";
    public static string Obstacle_Tag = "Obstacle";

    /// <summary>
    /// Ad placement indices 0, 1 and 2.
    /// </summary>
    public static int AdVideoPlacementIndex = 1;
    public static int adRewardedVideoPlacementIndex = 2;
    public static int AdStaticPlacementIndex = 0;

    public static int CoinRewardForAds = 200;
    public static int CoinPriceForDirectBuy = 1000;
    public static int CoinPriceForRandomBuy = 800;
    public static int TurnsForAdsShow = 2;
    public static int CurrencyForIap_1 = 5500;
    public static int CurrencyForIap_2 = 2500;
    public static int CurrencyForDailyReward = 200;
    public static int totalMinutesForReward = 479;
    public static string PackageName = "com.example.lavahero.tapgame";
    public static int AdsCounter = 1;
    public static int NoThanksMaxAdLimit = 2;
    public static int LifeCounterForStore = 5;
    public static int GemsRequiredToBuyOneLife = 500;
    public static int NumberOfLivesRewardedOneRemoveAds = 15;
    public static int FireBallsPerGame = 1;
    public static int GemsAmountPerMission = 5;
    public static int MaximumFireballsPerLife = 50;
    public static int TimeRequiredForContinue = 60;
    public static int RandomPerkValue = 150;
    /// <summary>
    /// This field has no initializer, so it starts at 0.
    /// </summary>
    public static int MinScoreForContinue;
    public static int RequiredLaunchesForAds = 2;
    public static int RemoveAdAlertCount = 5;
    /// <summary>
    /// When true, GameManager looks up the environment by the AR_Environment tag instead of
    /// Enviroment.
    /// </summary>
    public static bool IsArMode = false;
}
