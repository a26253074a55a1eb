/*
 * Drives the booted game through its menu flows and checks both what the player sees and what gets
 * stored. It covers the scene chosen at boot, the start menu and its language, the timed
 * cross-promo, the pause and settings toggles, and the one-time social rewards. Each test first
 * seeds preferences or the remote-settings file, then calls Boot, then sends clicks by object path
 * and advances time with Host.Run. It then asserts on panels, preferences, sprites and the Printed
 * log. Preferences and remote settings must be set before Boot, because every later check depends
 * on the state the game started from.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class FlowTests : GameTest
    {
        /// <summary>
        /// Hierarchy paths of the instantiated Settings and Pause panels under the canvas, reused
        /// in the click commands and lookups below.
        /// </summary>
        private const string Settings = "Canvas(Clone)/Settings(Clone)";
        private const string Pause = "Canvas(Clone)/Pause(Clone)";

        /// <summary>
        /// Writes the given key=value text to one fixed temp file and points UNITY_REMOTE_SETTINGS
        /// at it, then sets UNITY_OFFLINE to "1" or "0". Because the path never changes, each call
        /// overwrites whatever an earlier test wrote there.
        /// </summary>
        private void Remote(string settings, bool offline)
        {
            string path = Path.Combine(Path.GetTempPath(), "flowtests-remote-settings.txt");
            File.WriteAllText(path, settings);
            Setting("UNITY_REMOTE_SETTINGS", path);
            Setting("UNITY_OFFLINE", offline ? "1" : "0");
        }

        /// <summary>
        /// The rows pin the rule. A purchase (bought 1) gives the Halloween scene whether online or
        /// offline. The remote flag counts only online, so HalloweenEvent=True with offline true
        /// still boots Main.
        /// </summary>
        [Theory]
        [InlineData("HalloweenEvent=True", 0, false, "Main_Halloween")]
        [InlineData("HalloweenEvent=False", 0, false, "Main")]
        [InlineData("", 1, false, "Main_Halloween")]
        [InlineData("HalloweenEvent=True", 0, true, "Main")]
        [InlineData("", 1, true, "Main_Halloween")]
        public void BootOpensTheHalloweenSceneWhenTheEventIsOnOrBought(string remote, int bought, bool offline, string scene)
        {
            Remote(remote, offline);
            PreferenceManager.HasBoughtHalloween = bought;
            Boot();
            Assert.Equal(scene, Host.ActiveScene);
            // isHalloween must agree with the chosen scene, so the flag and the scene choice
            // cannot drift apart.
            Assert.Equal(scene == "Main_Halloween", GameManager.instance.isHalloween);
        }

        [Fact]
        public void StartShowsTheMainMenuInTheStoredLanguage()
        {
            // 0 selects Arabic, which the isEnglish and label checks below confirm. It has to be
            // stored before Boot.
            PreferenceManager.getIsEnglish = 0;
            Boot();
            string[] tags = { "MainMenu", "HUD", "LooseScreen", "Missions", "Settings", "Shop", "Store", "Reward", "Pause", "Tutorial", "Credits", "DetectSurface" };
            // Both sides are sorted, so only the set of panel keys matters, not their order. A
            // missing or extra panel fails the test.
            Assert.Equal(tags.OrderBy(t => t), UI.PanelsRerefences.Keys.OrderBy(t => t));
            // Exactly one panel is active after start, and the splash is already hidden.
            Assert.Equal(new[] { "MainMenu" }, UI.PanelsRerefences.Where(p => p.Value.activeSelf).Select(p => p.Key));
            Assert.False(UI.splash.activeSelf);
            Assert.False(GameManager.instance.isEnglish);
            // The expected value runs the same phrase through ArabicFixer.Fix with the same flags,
            // so the label must hold the shaped text rather than the raw string.
            Assert.Equal(ArabicSupport.ArabicFixer.Fix("أفضل نتيجة", true, true), Get<Text>("Canvas(Clone)/MainMenu(Clone)/BestLabel").text);
        }

        /// <summary>
        /// Only the first row meets every condition: remote on, 3 launches, ads not removed,
        /// online. Each other row breaks exactly one of these and expects nothing shown, so 2
        /// launches is too few and 3 is enough.
        /// </summary>
        [Theory]
        [InlineData("CrossPromo=True", 3, 0, false, true)]
        [InlineData("CrossPromo=False", 3, 0, false, false)]
        [InlineData("CrossPromo=True", 2, 0, false, false)]
        [InlineData("CrossPromo=True", 3, 1, false, false)]
        [InlineData("CrossPromo=True", 3, 0, true, false)]
        public void TheCrossPromoOpensOnlyWhenOnWithEnoughLaunchesAdsAndConnection(string remote, int launches, int adsRemoved, bool offline, bool shown)
        {
            Remote(remote, offline);
            PreferenceManager.CurrentGameLaunch = launches;
            PreferenceManager.AdsRemoved = adsRemoved;
            Boot();
            // The full-screen promo is absent right after Boot; when it is shown, it appears
            // within the 2.5 s that follow.
            Assert.False(Exists("Canvas(Clone)/AdPanelFull(Clone)"));
            Host.Run(2.5f);
            MainMenu menu = Panel("MainMenu").GetComponent<MainMenu>();
            Assert.Equal(shown, Exists("Canvas(Clone)/AdPanelFull(Clone)"));
            Assert.Equal(shown, menu.SmallCrossPromo.activeSelf);
            // The play button is disabled exactly while the promo is up, and the small promo
            // button shows in the same cases.
            Assert.Equal(!shown, menu.PlayButton.interactable);
        }

        [Fact]
        public void PauseStoresTheTogglesAndBackOrHomeRestoreTime()
        {
            Boot();
            StartRun();
            AudioSource music = ReferenceManager.instance.audioHandler.MusicSource;
            Do("click Canvas(Clone) UIManager.ActivatePanel Pause");
            Host.Run(1f);
            // Pausing freezes game time by setting the scale to 0. Back and Home must each set it
            // back to 1.
            Assert.Equal(0f, Time.timeScale);
            Do("click " + Pause + " PauseScreen.OnSoundButton");
            Assert.False(music.isPlaying);
            Do("click " + Pause + " PauseScreen.OnVibrateButton");
            Do("click " + Pause + " PauseScreen.OnLanguageButton");
            // Each toggle was pressed once and all three now read 0, so this relies on sound,
            // vibration and English all starting at 1.
            Assert.Equal(new[] { 0, 0, 0 }, new[] { PreferenceManager.GetSoundState, PreferenceManager.GetVibrationState, PreferenceManager.getIsEnglish });
            // The buttons show their state through sprite names: Off for the two toggles and
            // Arabic for the language.
            Assert.Equal(new[] { "Off", "Off", "Arabic" }, new[] { "SoundButton", "VibrationButton", "LanguageButton" }.Select(b => Get<Image>(Pause + "/Window/" + b).sprite.name));
            Assert.False(GameManager.instance.isEnglish);
            Do("click " + Pause + " PauseScreen.OnBackButton");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Panel("Pause").activeSelf);
            Assert.True(Panel("HUD").activeSelf);
            // Reopening pause and pressing sound again turns it back on, which must restart the
            // same music source.
            Do("click Canvas(Clone) UIManager.ActivatePanel Pause");
            Host.Run(1f);
            Do("click " + Pause + " PauseScreen.OnSoundButton");
            Assert.True(music.isPlaying);
            Do("click " + Pause + " PauseScreen.OnHomeButton");
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(new[] { "MainMenu" }, UI.PanelsRerefences.Where(p => p.Value.activeSelf).Select(p => p.Key));
            // Home also removes the player from the environment, not only the panels.
            Assert.False(Exists("Enviroment/Player(Clone)"));
        }

        [Fact]
        public void SettingsStoreTheTogglesAndOpenCreditsAndLinks()
        {
            Boot();
            StartRun();
            Do("click Canvas(Clone) UIManager.ActivatePanel Settings");
            // Tutorial and gore are toggled too, so all five stored states must end at 0 after one
            // press each.
            foreach (string button in new[] { "Sound", "Vibrate", "Language", "Tutorial", "Gore" })
            {
                Do("click " + Settings + " SettingsScript.On" + button + "Button");
            }
            Assert.False(ReferenceManager.instance.audioHandler.MusicSource.isPlaying);
            Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { PreferenceManager.GetSoundState, PreferenceManager.GetVibrationState, PreferenceManager.getIsEnglish, PreferenceManager.GetTutorialState, PreferenceManager.GetGoreState });
            Assert.Equal("Off", Get<Image>(Settings + "/SettingsPanel/GoreButton").sprite.name);
            Assert.Equal("Arabic", Get<Image>(Settings + "/SettingsPanel/LanguageButton").sprite.name);
            Do("click " + Settings + " SettingsScript.OnPrivacyPolicy");
            Do("click " + Settings + " SettingsScript.OnMoreGames");
            // The link buttons are checked only through the lines they add to Printed.
            Assert.Contains("Open URL: http://examplestudio.example/privacy-policy/", Printed);
            Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Example+Studio", Printed);
            Do("click " + Settings + " SettingsScript.OnCreditsButton");
            Assert.True(Panel("Credits").activeSelf);
            // Back closes the settings panel; the credits panel opened just before is not checked
            // again here.
            Do("click " + Settings + " SettingsScript.OnBackButton");
            Assert.False(Panel("Settings").activeSelf);
        }

        /// <summary>
        /// Each button is pressed twice at once and once more after 0.3 s, yet currency rises by
        /// only one GemsValue per button. After button i it is gems times (i+1), so three
        /// GemsValues once all are done. This assumes currency starts at 0.
        /// </summary>
        [Fact]
        public void EachSocialButtonGivesItsCoinsOnlyOnTheFirstPress()
        {
            Boot();
            Do("click Canvas(Clone) UIManager.ActivatePanel Settings");
            int gems = Get<SettingsScript>(Settings).facebookButtonScript.GemsValue;
            string[] buttons = { "OnFacebookButton", "OnInstagramButton", "OnRateButton" };
            for (int i = 0; i < buttons.Length; i++)
            {
                Do("click " + Settings + " SettingsScript." + buttons[i]);
                Do("click " + Settings + " SettingsScript." + buttons[i]);
                Host.Run(0.3f);
                Do("click " + Settings + " SettingsScript." + buttons[i]);
                Host.Run(0.3f);
                Assert.Equal(gems * (i + 1), PreferenceManager.GetCurrency);
            }
            // The link and the rating popup still open on every press, three times each, even
            // though only the first press pays.
            Assert.Equal(3, Printed.Count(line => line == "Open URL: https://www.facebook.com/examplestudio/"));
            Assert.Equal(3, Printed.Count(line => line.StartsWith("Popup: Rate Us")));
            // A claimed button's gem label is dimmed to half alpha.
            Assert.Equal(0.5f, Get<Text>(Settings + "/SettingsPanel/InstagramButton/InstagramGems").color.a);
            // The main menu's coin text shows the same total as the stored currency.
            Assert.Equal((gems * 3).ToString(), Get<Text>("Canvas(Clone)/MainMenu(Clone)/CoinsText").text);
        }
    }
}
