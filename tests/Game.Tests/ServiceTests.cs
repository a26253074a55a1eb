/*
 * Runs whole-game scenarios through the shared GameTest helpers. Each test boots the game, may
 * pick a perk through GameManager, and starts a run. It then touches objects, lets time pass with
 * Host.Run or Host.Frame, and checks the saved preferences, HUD text and panels. Currency, lives,
 * fireballs, missions and perk state are read back from PreferenceManager, so each assertion sees
 * what the game stored and not only what is on screen. The order of steps matters, because
 * payouts, rewards and animations land only after a set amount of time has passed.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ServiceTests : GameTest
    {
        /// <summary>Boots, picks the perk (a GameManager call) and starts a run.</summary>
        private static void RunWith(string perkCall)
        {
            Boot();
            if (perkCall != null)
            {
                Do("click Managers GameManager." + perkCall);
            }
            StartRun();
        }

        /// <summary>
        /// Ends the run the way an obstacle does. The one second that follows lets the loss screen
        /// and its end-of-run rewards appear before the caller checks them.
        /// </summary>
        private static void Die()
        {
            Player.OnObstacleHit();
            Host.Run(1f);
        }

        [Fact]
        public void TouchingACoinPopsItUpThenPaysOneAndAdvancesTheCoinMission()
        {
            // The mission is set before boot, so the run starts on the coin mission.
            PreferenceManager.GetCurrentMission = Constants.CollectTenCoins;
            RunWith(null);
            // With nine coins already counted this session, this touch is the tenth coin and
            // completes the mission.
            ReferenceManager.instance.currencyManager.currencyInOneSession = 9;
            GemController coin = TouchACoin();
            // Nothing is paid at the touch itself. The coin shrinks first and pays only once it is
            // gone, half a second later.
            Assert.Equal(0, PreferenceManager.GetCurrency);
            Assert.True(coin.transform.localScale.x < 1);
            Host.Run(0.5f);
            Assert.True(coin == null);
            Assert.Equal(1 + Constants.GemsAmountPerMission, PreferenceManager.GetCurrency);
            Assert.Equal(Constants.CollectTenCoins + 1, PreferenceManager.GetCurrentMission);
            Assert.Equal("+1", Get<HUD>("Canvas(Clone)/HUD(Clone)").GemsText.text);
            // The loss screen counts 1, not 10, so its count does not come from the preset session
            // total.
            Assert.Equal(1, Panel("LooseScreen").GetComponent<LooseScreen>().CoinsInSession);
        }

        [Theory]
        [InlineData(6, "X2", 2)] // Constants.DoubleCoins
        [InlineData(8, "X4", 4)] // Constants.CoinsX
        public void CoinMultiplierPerksLabelTheCoinsAndPayTwoOrFour(int perk, string label, int paid)
        {
            Boot();
            // The perk number comes from the InlineData: 6 for the doubling perk and 8 for the
            // fourfold one. It is set before StartRun so the spawner labels its coins.
            Do("click Managers GameManager.SetGameMode " + perk);
            StartRun();
            GemSpawner spawner = Object.FindObjectsOfType<GemSpawner>().First();
            Assert.Equal(label, spawner.doubleCoinsText.GetComponent<TextMesh>().text);
            GemController coin = spawner.GetComponentInChildren<GemController>();
            // One touched coin pays the same amount to the saved balance, the session total and
            // the HUD, e.g. 4 and "+4" for perk 8.
            Host.Touch(Player.gameObject, coin.gameObject);
            Host.Run(0.5f);
            Assert.Equal(paid, PreferenceManager.GetCurrency);
            Assert.Equal(paid, ReferenceManager.instance.currencyManager.currencyInOneSession);
            Assert.Equal("+" + paid, Get<HUD>("Canvas(Clone)/HUD(Clone)").GemsText.text);
        }

        [Fact]
        public void MagnetCoinPaysAtOnceAndGoes()
        {
            RunWith("CoinsMegnet");
            GemController coin = TouchACoin();
            // Under the magnet perk the touch pays at once and sets the coin moving towards the
            // player.
            Assert.True(coin.moveTowardsPlayer);
            Assert.Equal(1, PreferenceManager.GetCurrency);
            // A second touch on the same coin pays nothing more. The balance stays at 1 while the
            // coin lives on, until it is destroyed within 0.3 s.
            Host.Touch(Player.gameObject, coin.gameObject);
            Assert.Equal(1, PreferenceManager.GetCurrency);
            Assert.Equal(1, ReferenceManager.instance.currencyManager.currencyInOneSession);
            Assert.True(coin != null);
            Host.Run(0.3f);
            Assert.True(coin == null);
            Assert.Equal(1, PreferenceManager.GetCurrency);
        }

        [Fact]
        public void FiftyFireballsTurnIntoAHeartOnTheLossScreen()
        {
            RunWith(null);
            // The 49 added here plus the one fireball a lost run adds make 50. The heart is
            // granted, the saved fireballs drop to 0 and the bar reads 0/50.
            Do("click Managers GameManager.MoreFireballs 49");
            Die();
            Assert.True(Panel("LooseScreen").activeSelf);
            FireRubyBarHandler bar = Get<FireRubyBarHandler>("Canvas(Clone)/LooseScreen(Clone)/FireRubyBar");
            Assert.Equal(1, PreferenceManager.GetTotalLifes);
            Assert.Equal(1, ReferenceManager.instance.heartsManager.CurrentHearts);
            Assert.Equal(0, PreferenceManager.GetTotalFireballs);
            Assert.Equal("0/50", bar.CounterText.text);
            Assert.Equal("+1", bar.HeartAnimation.HeartCount.text);
        }

        [Fact]
        public void FewerThanFiftyFireballsGiveNoHeart()
        {
            RunWith(null);
            Do("click Managers GameManager.MoreFireballs 48");
            Die();
            FireRubyBarHandler bar = Get<FireRubyBarHandler>("Canvas(Clone)/LooseScreen(Clone)/FireRubyBar");
            Assert.Equal(0, PreferenceManager.GetTotalLifes);
            Assert.Equal(49, PreferenceManager.GetTotalFireballs);
            Assert.Equal("49/50", bar.CounterText.text);
            Assert.Equal("", bar.HeartText.text);
            // The bar fills over time, so its value reaches 49 only after the animation; five
            // seconds is enough.
            Host.Run(5f);
            Assert.Equal(49, bar.RubyBar.value);
        }

        [Fact]
        public void FireballStoreShowsTheRubiesAndItsHeartButtonTradesThemForALife()
        {
            Boot();
            // Exactly 50 fireballs earns the heart. Trading it takes all 50 and hides the heart
            // image.
            Do("click Managers GameManager.MoreFireballs 50");
            Do("click Canvas(Clone) UIManager.ActivatePanel Store");
            FireballStoreHandler store = Get<FireballStoreHandler>("Canvas(Clone)/Store(Clone)");
            Assert.Equal("50/50", store.FireballsCounter.text);
            Assert.True(store.HeartImage.activeSelf);
            Do("click Canvas(Clone)/Store(Clone) FireballStoreHandler.OnHeartButton");
            Assert.Equal(1, PreferenceManager.GetTotalLifes);
            Assert.Equal(0, PreferenceManager.GetTotalFireballs);
            Assert.False(store.HeartImage.activeSelf);
        }

        [Fact]
        public void FireballItemsLightUpToTheCountAndTheHeartShowsFromFifty()
        {
            Boot();
            Do("click Managers GameManager.MoreFireballs 20");
            Do("click Canvas(Clone) UIManager.ActivatePanel Store");
            // Five items each stand for ten fireballs: a count of 20 lights the first two with the
            // unlocked sprite and leaves three locked.
            FireBallItem[] items = Find("Canvas(Clone)/Store(Clone)").GetComponentsInChildren<FireBallItem>();
            Assert.Equal(new[] { true, true, false, false, false }, items.Select(i => i.FireGem.gameObject.activeSelf));
            Assert.Equal(new[] { "FireballUnlocked", "FireballUnlocked", "FireballLocked", "FireballLocked", "FireballLocked" }, items.Select(i => i.FireballPlaceHolder.sprite.name));
            Do("click Canvas(Clone)/Store(Clone) FireballStoreHandler.OnBackButton");
            // Adding 40 brings the total to 60, which lights all five of the same item components
            // and shows the heart button once the store is reopened.
            Do("click Managers GameManager.MoreFireballs 40");
            Do("click Canvas(Clone) UIManager.ActivatePanel Store");
            Assert.True(Find("Canvas(Clone)/Store(Clone)/HeartButton").activeSelf);
            Assert.True(items.All(i => i.FireGem.gameObject.activeSelf));
            Do("click Canvas(Clone)/Store(Clone) FireballStoreHandler.OnHeartButton");
            // Trading the heart at 60 takes 50 fireballs, leaving one life and 10 fireballs.
            Assert.Equal((1, 10), (PreferenceManager.GetTotalLifes, PreferenceManager.GetTotalFireballs));
        }

        [Fact]
        public void HeadStartFliesToAPatchPointAndScoresAHundred()
        {
            RunWith("GetHeadStart");
            Assert.True(Player.HeadStartParticles.activeSelf);
            Assert.False(Player.GetComponent<CapsuleCollider>().enabled);
            // The target is read before any time passes, from the first spawn point of the last
            // spawned patch.
            Vector3 point = ReferenceManager.instance.environmentSpawnManager.lastSpawnedPatch.GetComponent<HeadStartSpawnPointsHandler>().SpawnPoints[0].position;
            // During the head start the collider is off. After one second the player is within one
            // unit of that point, the score reads 100, the perk state is back to -1 and the
            // collider is on again.
            Host.Run(1f);
            Assert.True(Vector3.Distance(point, Player.transform.position) < 1f);
            Assert.Equal("100", Get<HUD>("Canvas(Clone)/HUD(Clone)").ScoreText.text);
            Assert.Equal(-1, PreferenceManager.GetPerksState);
            Assert.True(Player.GetComponent<CapsuleCollider>().enabled);
            Assert.False(Player.HeadStartParticles.activeSelf);
            Assert.True(GameManager.instance.isGameRunning);
        }

        [Theory]
        [InlineData("MoveFaster", 7f, 4)]
        [InlineData("MoveSlower", 2.5f, 1)]
        public void SpeedPerksSetTheTopSpeedAndScoreOnATimer(string perk, float maxSpeed, int score)
        {
            // The rows give MoveFaster a top speed of 7 and a score of 4 after two seconds, and
            // MoveSlower 2.5 and 1.
            RunWith(perk);
            Assert.Equal(maxSpeed, Player.maxSpeed);
            // Under a speed perk an OnScore call adds nothing at once; the score grows on a timer
            // instead.
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            Assert.Equal("0", Get<HUD>("Canvas(Clone)/HUD(Clone)").ScoreText.text);
            Host.Run(2f);
            Assert.Equal(score.ToString(), Get<HUD>("Canvas(Clone)/HUD(Clone)").ScoreText.text);
            // By now currentSpeed has reached the top speed, compared to two decimal places.
            Assert.Equal(maxSpeed, Player.currentSpeed, 2);
            Die();
            // Continuing keeps the perk's top speed. Playing again resets it to 8 and clears
            // isUsingSpeedPerk.
            Do("click Canvas(Clone) UIManager.ContinueGame");
            Host.Run(0.5f);
            Assert.Equal(maxSpeed, Player.maxSpeed);
            Die();
            Do("click Canvas(Clone)/LooseScreen(Clone) LooseScreen.OnPlayAgainButton");
            Host.Run(0.5f);
            Assert.Equal(8f, Player.maxSpeed);
            Assert.False(Player.isUsingSpeedPerk);
        }

        [Fact]
        public void InvincibleHitSpillsBloodButKeepsRunningUnlessTheObstacleEndsIt()
        {
            RunWith("ChangeInvisibilityAndSpeed");
            Assert.Equal("InvincibleBody", Player.playerBody.material.name);
            // Two different obstacles are used. The first hit during invincibility only stops the
            // runner behind a countdown; the second ends the run.
            ObstacleHit[] blocks = Object.FindObjectsOfType<ObstacleHit>();
            Host.Touch(Player.gameObject, blocks[0].gameObject);
            Host.Frame();
            Assert.True(Player.invincibilityTimer.gameObject.activeSelf);
            Assert.False(Player.canRun);
            Assert.True(GameManager.instance.isGameRunning);
            // The head stays attached while the run survives. It is detached, with a null parent,
            // only when the run ends.
            Assert.True(Player.currentHead.transform.parent != null);
            Host.Touch(Player.gameObject, blocks[1].gameObject);
            Host.Frame();
            Assert.False(GameManager.instance.isGameRunning);
            Assert.Null(Player.currentHead.transform.parent);
            Assert.Equal(-1, PreferenceManager.GetPerksState);
        }

        [Fact]
        public void ATapDuringAnInvincibleHitsCountdownResumesTheRun()
        {
            RunWith("ChangeInvisibilityAndSpeed");
            Host.Touch(Player.gameObject, Object.FindObjectsOfType<ObstacleHit>()[0].gameObject);
            // One second into the countdown the runner is still stopped. The tap resumes it at
            // once, hides the timer and restores the plain body material.
            Host.Run(1f);
            Assert.False(Player.canRun);
            Do("tap");
            Assert.True(Player.canRun);
            Assert.False(Player.invincibilityTimer.gameObject.activeSelf);
            Assert.Equal("Body", Player.playerBody.material.name);
            Host.Run(5f);
            Assert.True(GameManager.instance.isGameRunning);
        }

        [Fact]
        public void LeaderboardListsTheEntriesMarksTheOwnRowAndTakesAName()
        {
            // Leaderboard entries come from a temp file of comma-separated lines, each with an id,
            // a name, a country code, the statistic name and a value. The device id "me" marks the
            // player's own entry, whose name is empty.
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "P1,Sam,US,HighScore,120", "me,,GB,HighScore,80", "P3,Low,FR,HighScore,3" });
            Setting("PLAYFAB_LEADERBOARD_FILE", file);
            Setting("UNITY_DEVICE_ID", "me");
            Boot();
            Do("click Canvas(Clone) UIManager.OnLeaderBoard");
            Host.Run(0.5f);
            Leaderboard board = Get<Leaderboard>("Canvas(Clone)/LeaderBoardPanel(Clone)");
            LeaderboardListing[] rows = board.ContentHolder.GetComponentsInChildren<LeaderboardListing>();
            // Only two rows are listed, with names in capitals. The own entry has no name, shows
            // as ME, is ranked 2, wears the badge and is coloured green.
            Assert.Equal(new[] { "SAM", "ME" }, rows.Select(r => r.playerName.text));
            Assert.Equal(new[] { "1", "2" }, rows.Select(r => r.statRank.text));
            Assert.Equal(new[] { false, true }, rows.Select(r => r.myBadgeObject.activeSelf));
            Assert.Equal(Color.green, rows[1].playerName.color);
            Assert.Equal("SAM", board.topperName.text);
            // The top value, 120, becomes the global high score, and the own 80 becomes the saved
            // score.
            Assert.Equal(120, PreferenceManager.GlobalHighScore);
            Assert.Equal(80, PreferenceManager.GetScore);
            // An empty name and one with asterisks are both refused, so the name entry stays open.
            foreach (string refused in new[] { "", "A**B" })
            {
                Do("type Canvas(Clone)/LeaderBoardPanel(Clone)/NameEntry/NameField " + refused);
                Do("click Canvas(Clone)/LeaderBoardPanel(Clone) Leaderboard.SetUserName");
                Assert.True(board.NameEntryParent.activeSelf);
            }
            Do("type Canvas(Clone)/LeaderBoardPanel(Clone)/NameEntry/NameField Bob");
            Do("click Canvas(Clone)/LeaderBoardPanel(Clone) Leaderboard.SetUserName");
            Assert.False(board.NameEntryParent.activeSelf);
            // After clearing, the content holder has no rows and zero height. A new request then
            // lists the own row as BOB.
            Do("click Canvas(Clone)/LeaderBoardPanel(Clone) Leaderboard.ClearBoard");
            Assert.Empty(board.ContentHolder.GetComponentsInChildren<LeaderboardListing>());
            Assert.Equal(0, board.ContentHolder.sizeDelta.y);
            Do("click Canvas(Clone)/LeaderBoardPanel(Clone) Leaderboard.RequestLeaderboard HighScore");
            Host.Run(0.5f);
            Assert.Equal("BOB", board.ContentHolder.GetComponentsInChildren<LeaderboardListing>()[1].playerName.text);
            Do("click Canvas(Clone)/LeaderBoardPanel(Clone) Leaderboard.OnClose");
            Assert.True(board == null);
            File.Delete(file);
        }
    }
}
