/*
 * Checks the shop, the currency display, ads, in-app purchases, missions and language switching
 * through the GameTest helpers. Balances are seeded in PreferenceManager before Boot. Actions then
 * go through Shop, GameManager, CurrencyManager and UIManager methods. Results are read back from
 * preferences, from panel text and from the lines the game prints for ads and popups.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ShopTests : GameTest
    {
        const string ShopPath = "Canvas(Clone)/Shop(Clone)";

        /// <summary>
        /// The currency is set before Boot so the shop shows it. The returned Shop is the opened
        /// panel's component.
        /// </summary>
        private static Shop OpenShop(int coins)
        {
            PreferenceManager.GetCurrency = coins;
            Boot();
            Do("click Canvas(Clone) UIManager.ActivatePanel Shop");
            return Get<Shop>(ShopPath);
        }

        /// <summary>
        /// Every buy passes the NotEnoughCoins object, which the shop shows when the balance is too
        /// low.
        /// </summary>
        private static void Buy(string method)
        {
            Do("click " + ShopPath + " Shop." + method + " " + ShopPath + "/NotEnoughCoins");
        }

        [Fact]
        public void RandomBuyUnlocksALockedHeadTakesTheCoinsAndShowsIt()
        {
            // 800 coins buy exactly one random head, leaving 0. The head is equipped, its sprite
            // is shown, and the count goes from 0/18 to 1/18.
            Shop shop = OpenShop(800);
            Assert.Equal("0/18", shop.totalUnlockedItemsText.text);
            Buy("OnBuyRandom");
            ShopTile bought = shop.PanelInList[0].Tiles.Single(t => t.isUnlocked == 1);
            Assert.Equal(0, PreferenceManager.GetCurrency);
            Assert.Equal("0", Get<Text>(ShopPath + "/CoinsText").text);
            Assert.Equal(bought.myIndex, PreferenceManager.GetCurrentHead);
            Assert.True(shop.ItemTweener.gameObject.activeSelf);
            Assert.Equal("Head" + bought.myIndex, shop.ItemTweener.BaseItemImage.sprite.name);
            Assert.Equal("1/18", shop.totalUnlockedItemsText.text);
            // The second attempt with 0 coins is refused and leaves only one head unlocked.
            Buy("OnBuyRandom");
            Assert.True(Find(ShopPath + "/NotEnoughCoins").activeSelf);
            Assert.Single(shop.PanelInList[0].Tiles, t => t.isUnlocked == 1);
            // The back button hides the shop and its item tweener together.
            Do("click " + ShopPath + " Shop.OnBackButton");
            Assert.False(Find(ShopPath).activeSelf);
            Assert.False(shop.ItemTweener.gameObject.activeSelf);
        }

        /// <summary>
        /// Opens a body tile's button by its child name on the bodies page.
        /// </summary>
        private static void TapTile(int index)
        {
            Do("click " + ShopPath + "/Scroller/Bodies/Tile" + index + " ShopTile.OnTileButton");
        }

        [Fact]
        public void PagesTurnAndDirectBuyUnlocksTheTappedBodyOrRefusesWithoutCoins()
        {
            Shop shop = OpenShop(1500);
            // Page 2 holds the bodies, so its title and the 0/9 count replace the heads view.
            Do("click " + ShopPath + "/Scroller ScrollSnap.GoToScreen 2");
            Assert.True(shop.bodiesTitle.activeSelf);
            Assert.False(shop.headsTitle.activeSelf);
            Assert.Equal("0/9", shop.totalUnlockedItemsText.text);
            Assert.False(shop.BuyCoinsButton.activeSelf);
            // Tapping a locked tile shows the buy button. Buying takes 1500 down to 500, and body
            // 3 becomes unlocked and current.
            TapTile(3);
            Assert.True(shop.BuyCoinsButton.activeSelf);
            Buy("OnDirectBuy");
            Assert.Equal(500, PreferenceManager.GetCurrency);
            Assert.Equal(new[] { 3 }, shop.PanelInList[2].Tiles.Where(t => t.isUnlocked == 1).Select(t => t.myIndex));
            Assert.Equal(3, PreferenceManager.GetCurrentBodyMesh);
            Assert.Equal("1/9", shop.totalUnlockedItemsText.text);
            Assert.Equal("Body3", shop.ItemTweener.BaseItemImage.sprite.name);
            // Tapping the owned tile 3 hides the buy button again. Tile 5 then cannot be bought
            // with 500, so the balance and unlocked bodies stay as they were.
            TapTile(5);
            TapTile(3);
            Assert.False(shop.BuyCoinsButton.activeSelf);
            TapTile(5);
            Buy("OnDirectBuy");
            Assert.True(Find(ShopPath + "/NotEnoughCoins").activeSelf);
            Assert.Equal(500, PreferenceManager.GetCurrency);
            Assert.Single(shop.PanelInList[2].Tiles, t => t.isUnlocked == 1);
            // Page 3 holds the perks: it shows the random buy button but not the unlock plate.
            Do("click " + ShopPath + "/Scroller ScrollSnap.GoToScreen 3");
            Assert.True(shop.PerksTitle.activeSelf);
            Assert.False(shop.UnlockTextPlate.activeSelf);
            Assert.True(shop.BuyRandomButttonPerk.activeSelf);
        }

        [Fact]
        public void WatchingAnAdForCoinsPaysAndShowsTheReward()
        {
            OpenShop(1400);
            // Each watched ad prints the rewarded video line, adds the reward shown as +200 and
            // counts one ad. A second watch pays again.
            Do("click " + ShopPath + " Shop.OnWatchAdForCoins");
            Assert.Contains("Ad: rewarded video (placement 2)", Printed);
            Assert.Equal(1400 + Constants.CoinRewardForAds, PreferenceManager.GetCurrency);
            Assert.Equal(1, PreferenceManager.GetTotalAdsWatched);
            Assert.True(Panel("Reward").activeSelf);
            Assert.Equal("+200", Get<RewardScreen>("Canvas(Clone)/Reward(Clone)").CoinsPlaceHolder.text);
            Do("click " + ShopPath + " Shop.OnWatchAdForCoins");
            Assert.Equal(1400 + 2 * Constants.CoinRewardForAds, PreferenceManager.GetCurrency);
        }

        [Fact]
        public void CurrencyDisplayShowsTheBalanceAndAbbreviatesAfterAnUpdate()
        {
            // The first display shows the raw 1300. After updates, 1500 reads 1.5K, 999 stays
            // plain and 2000000 reads 2M.
            OpenShop(1300);
            Text coins = Get<Text>(ShopPath + "/CoinsText");
            Assert.Equal("1300", coins.text);
            Do("click Managers CurrencyManager.AddToCurrency 200");
            Assert.Equal("1.5K", coins.text);
            Do("click Managers CurrencyManager.RemoveFromCurrency 501");
            Assert.Equal("999", coins.text);
            Do("click Managers CurrencyManager.AddToCurrency 1999001");
            Assert.Equal("2M", coins.text);
        }

        /// <summary>The runner takes a coin, then runs into an obstacle: the loss screen shows the run's coins.</summary>
        private static string CoinAndLose()
        {
            // Half a second lets the coin pay out before the hit, and the second after the hit
            // brings up the loss screen.
            TouchACoin();
            Host.Run(0.5f);
            ReferenceManager.instance.playerScript.OnObstacleHit();
            Host.Run(1f);
            return Get<LooseScreen>("Canvas(Clone)/LooseScreen(Clone)").CoinsText.text;
        }

        [Fact]
        public void TheRunsCoinsGoOnThroughAContinueAndDoubleYourCoinsPaysTwiceThoseOfTheLastRun()
        {
            // Starting from 10, three runs each take one coin. The continue carries the first
            // run's coin into a count of 2, while playing again starts a new count at 1.
            PreferenceManager.GetCurrency = 10;
            Boot();
            StartRun();
            Assert.Equal("1", CoinAndLose());
            Do("click Canvas(Clone) UIManager.ContinueGame");
            Host.Run(0.5f);
            Do("click Enviroment/Player(Clone)/StartCamera StartCameraScript.ActivatePlayerCamera");
            Assert.Equal("2", CoinAndLose());
            Do("click Canvas(Clone)/LooseScreen(Clone) LooseScreen.OnPlayAgainButton");
            Host.Run(0.5f);
            Do("click Enviroment/Player(Clone)/StartCamera StartCameraScript.ActivatePlayerCamera");
            Assert.Equal("1", CoinAndLose());
            // Doubling pays twice the last run's single coin: 13 in hand plus 2 makes 15, shown as
            // +2.
            Do("click Managers GameManager.DoubleYourCoins");
            Assert.Equal(15, PreferenceManager.GetCurrency);
            Assert.True(Panel("Reward").activeSelf);
            Assert.Equal("+2", Get<RewardScreen>("Canvas(Clone)/Reward(Clone)").CoinsPlaceHolder.text);
        }

        [Fact]
        public void AdDemoButtonsAndTheNativeAdShowTheirAds()
        {
            Boot();
            // Seven buttons give only six ad lines: OnRewardedVideo prints none and opens the
            // demo's RewardPanel instead.
            foreach (string button in new[] { "showInterstitial", "showStaticInterstitial", "ShowRewardedVideo", "ShowBanner", "LoadMoreApps", "ShowMoreApps", "OnRewardedVideo" })
            {
                Do("click UtilityRefrences/AdDemo AdDemo." + button);
            }
            Assert.Equal(new[] { "Ad: video interstitial (placement 0)", "Ad: static interstitial (placement 1)", "Ad: rewarded video (placement 2)", "Ad: banner", "Ad: more apps loaded", "Ad: more apps" },
                Printed.Where(p => p.StartsWith("Ad: ")));
            Assert.True(Find("UtilityRefrences/AdDemo/RewardPanel").activeSelf);
            LooseScreen loose = Panel("LooseScreen").GetComponent<LooseScreen>();
            // The loss screen's native ad image is the one handed out for native ads. Clicking the
            // ad hides it, clears its sprite and prints a banner line last.
            Assert.Same(loose.NativeAdImage, UI.GetNativeAdImage());
            Assert.True(loose.NativeAdParent.gameObject.activeSelf);
            Do("click Canvas(Clone) UIManager.OnNativeAdClicked");
            Assert.False(loose.NativeAdParent.gameObject.activeSelf);
            Assert.Null(loose.NativeAdImage.sprite);
            Assert.Equal("Ad: banner", Printed.Last());
        }

        [Fact]
        public void PurchaseHandlersGrantTheirItemsAndShowThePopup()
        {
            Boot();
            // The order 2, 1, 3, 4 fixes the popup order: continue ads, all ads, 2500 coins, 5
            // lives.
            foreach (int i in new[] { 2, 1, 3, 4 })
            {
                Do("click UtilityRefrences IapCallBakManager.OnIAP_" + i);
            }
            Assert.Equal(1, PreferenceManager.AdsRemoved);
            Assert.Equal(1, PreferenceManager.AdsRemovedContinue);
            Assert.Equal(Constants.CurrencyForIap_2, PreferenceManager.GetCurrency);
            Assert.Equal(Constants.NumberOfLivesRewardedOneRemoveAds, PreferenceManager.GetTotalLifes);
            Assert.Equal(new[] { "Remove Continue Ads", "Remove Ads", "2500 Coins", "5 Lives" }.Select(s => "Popup: Congratu  | You have successfully bought " + s + " [OK]"),
                Printed.Where(p => p.StartsWith("Popup: Congratu")));
        }

        [Fact]
        public void ContinueAdsPurchaseLeavesAdsOnAndNoRunReachesThePurchases()
        {
            Boot();
            // Buying only the continue-ads item leaves AdsRemoved at 0.
            Do("click UtilityRefrences IapCallBakManager.OnIAP_2");
            Assert.Equal(0, PreferenceManager.AdsRemoved);
            // Clearing the printed lines lets the check below see only what the run prints. A run
            // that ends on the loss screen shows no purchase popup and grants no lives.
            Printed.Clear();
            StartRun();
            Host.Run(1f);
            ReferenceManager.instance.playerScript.OnObstacleHit();
            Host.Run(2f);
            Assert.True(Panel("LooseScreen").activeSelf);
            Assert.DoesNotContain(Printed, p => p.StartsWith("Popup: Congratu"));
            Assert.Equal(0, PreferenceManager.AdsRemoved);
            Assert.Equal(0, PreferenceManager.GetTotalLifes);
        }

        [Fact]
        public void BuyingHeadsAndBodiesCompletesTheUnlockMissions()
        {
            // The coins cover two random and two direct buys. The first random buy leaves the head
            // mission open; the second completes it and pays the reward, leaving two direct prices
            // plus the reward.
            PreferenceManager.GetCurrentMission = Constants.UnlockThreeHeads;
            Shop shop = OpenShop(2 * Constants.CoinPriceForRandomBuy + 2 * Constants.CoinPriceForDirectBuy);
            Buy("OnBuyRandom");
            Assert.Equal(Constants.UnlockThreeHeads, PreferenceManager.GetCurrentMission);
            Buy("OnBuyRandom");
            Assert.Equal(Constants.UnlockThreeBodies, PreferenceManager.GetCurrentMission);
            Assert.Equal(2 * Constants.CoinPriceForDirectBuy + Constants.GemsAmountPerMission, PreferenceManager.GetCurrency);
            Do("click " + ShopPath + "/Scroller ScrollSnap.GoToScreen 2");
            // After one direct body buy, two bodies are unlocked and the body mission is still
            // open.
            Buy("OnDirectBuy");
            Assert.Equal(Constants.UnlockThreeBodies, PreferenceManager.GetCurrentMission);
            Assert.Equal(2, PreferenceManager.GetUnlockedBodies);
        }

        [Fact]
        public void PointsAndGamesPlayedCompleteTheReachAndPlayMissionsAndTheScreenShowsTheCurrentOne()
        {
            // With the launch count at 3, two more lost runs complete the play-five mission.
            PreferenceManager.CurrentGameLaunch = 3;
            Boot();
            MissionsScript missions = Panel("Missions").GetComponent<MissionsScript>();
            Do("click Canvas(Clone) UIManager.ActivatePanel Missions");
            Assert.Equal(("REACH 50 METERS", "0/50"), (missions.MissionText.text, missions.ProgressText.text));
            Do("click Canvas(Clone) UIManager.DeactivatePanel Missions");
            StartRun();
            // Fifty score calls complete the reach-50 mission and pay its reward.
            for (int i = 0; i < 50; i++)
            {
                Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            }
            Assert.Equal(Constants.PlayFiveTimes, PreferenceManager.GetCurrentMission);
            Assert.Equal(Constants.GemsAmountPerMission, PreferenceManager.GetCurrency);
            for (int loss = 4; loss <= 5; loss++)
            {
                Assert.Equal(Constants.PlayFiveTimes, PreferenceManager.GetCurrentMission);
                Player.OnObstacleHit();
                Host.Run(1f);
                Do("click Canvas(Clone)/LooseScreen(Clone) LooseScreen.OnHomeButton");
                StartRun();
            }
            Assert.Equal(Constants.CollectTenCoins, PreferenceManager.GetCurrentMission);
            Assert.Equal(2 * Constants.GemsAmountPerMission, PreferenceManager.GetCurrency);
            Do("click Canvas(Clone) UIManager.ActivatePanel Missions");
            Assert.Equal(("COLLECT 10 COINS", "0/10"), (missions.MissionText.text, missions.ProgressText.text));
            Do("click Managers GameManager.setArabicLanguage");
            // The Arabic mission text is compared with its ArabicFixer-shaped form.
            Assert.Equal(ArabicSupport.ArabicFixer.Fix("اجمع 10 عملات", true, true), missions.MissionText.text);
            Do("click Canvas(Clone) UIManager.DeactivatePanel Missions");
            // Pointing the mission at the last entry and scoring once moves past it. The screen
            // then reads ALL MISSIONS DONE! with empty progress.
            PreferenceManager.GetCurrentMission = missions.EnglishMissions.Length - 1;
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            Do("click Managers GameManager.setEnglishLanguage");
            Do("click Canvas(Clone) UIManager.ActivatePanel Missions");
            Assert.Equal(("ALL MISSIONS DONE!", ""), (missions.MissionText.text, missions.ProgressText.text));
        }

        [Fact]
        public void SettingsLanguageButtonSwitchesTheScreensAndHudToArabicAndBack()
        {
            Boot();
            BilingualSystem play = Get<BilingualSystem>("Canvas(Clone)/MainMenu(Clone)/PlayButton/PlayButtonText");
            Text playText = play.GetComponent<Text>();
            // The play label gets an Arabic size of 30 and is set to change both font and
            // alignment. Switching to Arabic therefore shows 30, Arial and MiddleRight. English
            // restores PLAY, size 14, no font and UpperLeft.
            play.arabicFontSize = 30;
            play.shouldChangeToAerial = play.shouldChangeAlignment = true;
            Do("click Managers GameManager.setArabicLanguage");
            Assert.Equal((30, "Arial.ttf", TextAnchor.MiddleRight), (playText.fontSize, playText.font.name, playText.alignment));
            Do("click Managers GameManager.setEnglishLanguage");
            Assert.Equal(("PLAY", 14, null, TextAnchor.UpperLeft), (playText.text, playText.fontSize, playText.font, playText.alignment));
            StartRun();
            Host.Run(2f);
            HUD hud = Get<HUD>("Canvas(Clone)/HUD(Clone)");
            Text go = hud.goTextScript.GetComponent<Text>();
            Assert.Equal("SURVIVE!", go.text);
            Do("click Canvas(Clone) UIManager.ActivatePanel Settings");
            // The settings button sets the saved language flag to 0 and swaps the HUD texts and
            // score labels to their Arabic forms. The tenth of a second lets them update.
            Do("click Canvas(Clone)/Settings(Clone) SettingsScript.OnLanguageButton");
            Host.Run(0.1f);
            Assert.Equal(0, PreferenceManager.getIsEnglish);
            Assert.Equal(" !وجنإ ", go.text);
            Assert.Equal(" ىوتسم 1", hud.LevelNumberStatic.text);
            Assert.False(Get<Text>("Canvas(Clone)/HUD(Clone)/ScoreLabel").enabled);
            Assert.True(Get<Text>("Canvas(Clone)/HUD(Clone)/ScoreLabelAr").enabled);
            Assert.Equal("تادادعإلا", Get<Text>("Canvas(Clone)/Settings(Clone)/SettingsPanel/Title").text);
            // A second press returns every checked text and label to English.
            Do("click Canvas(Clone)/Settings(Clone) SettingsScript.OnLanguageButton");
            Host.Run(0.1f);
            Assert.Equal("SURVIVE!", go.text);
            Assert.Equal("LEVEL 1", hud.LevelNumberStatic.text);
            Assert.True(Get<Text>("Canvas(Clone)/HUD(Clone)/ScoreLabel").enabled);
            Assert.Equal("SETTINGS", Get<Text>("Canvas(Clone)/Settings(Clone)/SettingsPanel/Title").text);
        }
    }
}
