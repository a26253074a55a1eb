/*
 * Plays the sheep mode and checks menus through the GameTest helpers. Tests boot the game, press
 * play or start a run, let time pass, and read the HUD, the panels and the platform's
 * HurdleSpawner. Level, sheep count and run state live in the LevelManager and GameManager
 * singletons. Several tests set those fields directly to jump to a level or to empty the flock.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SheepAndUiTests : GameTest
    {
        /// <summary>
        /// Path of the spawned platform, which holds the HurdleSpawner and the grass, item, wall
        /// and boulder objects used below.
        /// </summary>
        const string Platform = "Enviroment/Platform(Clone)";

        /// <summary>
        /// Looked up again on each read rather than cached.
        /// </summary>
        private static HUD Hud
        {
            get { return Panel("HUD").GetComponent<HUD>(); }
        }

        /// <summary>
        /// Starts a run from the main menu's play button rather than through StartRun.
        /// </summary>
        private static void Play()
        {
            Boot();
            Do("click Canvas(Clone)/MainMenu(Clone) MainMenu.OnPlayButton");
        }

        [Fact]
        public void SheepEatingGrassBreedsAndScoresAndItemsAndBouldersFollow()
        {
            Play();
            // After 1.2 s one sheep is out. Once grass is eaten and 2.2 s pass, the score is 2, a
            // second sheep exists and a +2 effect shows.
            Host.Run(1.2f);
            Assert.Equal("1", Hud.NoOfSheepText.text);
            // Find throws when nothing matches, so this line alone checks that the sheep exists.
            Find("SheepParent/Sheeps(Clone)");
            Host.Run(2f);
            Do("touch SheepParent/Sheeps(Clone) " + Platform + "/GrassSpawner/Grass(Clone)");
            Do("wait 2.2");
            Assert.Equal("2", Hud.BBSScoreText.text);
            Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "Sheeps(Clone)"));
            Assert.Equal("+2", Find("PtsEffect(Clone)").GetComponent<TextMesh>().text);
            Host.Run(0.5f);
            Assert.Equal("2", Hud.NoOfSheepText.text);
            // Pushing the item into the wall adds one point, making 3. About 2.5 s later a boulder
            // has spawned on the platform.
            Do("touch " + Platform + "/PlayableItem " + Platform + "/PlayableWall");
            Assert.Equal("3", Hud.BBSScoreText.text);
            Host.Run(2.5f);
            Find(Platform + "/Boulder(Clone)");
        }

        [Fact]
        public void AfterTheLevelTimeLevelTwoBringsANewPlatformWithKnives()
        {
            Play();
            // Just over 30 s of play moves to level 2 and replaces the platform. Only one
            // HurdleSpawner remains, and it now spawns knives every 5 s.
            Host.Run(30.2f);
            Assert.Equal(2, LevelManager.instance.level);
            Assert.Equal("LEVEL 2", Hud.LevelNumberStatic.text);
            Assert.True(Hud.LevelNumberImage.gameObject.activeSelf);
            HurdleSpawner hurdles = Get<HurdleSpawner>(Platform);
            Assert.Single(Object.FindObjectsOfType<HurdleSpawner>(), h => h.name == "Platform(Clone)");
            Assert.True(hurdles.CanSpawnKnives);
            Assert.Equal(5f, hurdles.delayTime);
        }

        [Fact]
        public void WithNoSheepLeftTheRunEndsAndTheLossScreenShowsItsTime()
        {
            Play();
            Host.Run(3.2f);
            // Forces the flock to zero by clearing the count and refreshing the display.
            GameManager.instance.CurrentSheepsCount = 0;
            GameManager.instance.ShowNumberOfSheep();
            Host.Run(0.6f);
            Assert.Equal("0", Hud.NoOfSheepText.text);
            Assert.Throws<System.ArgumentException>(() => Find("SheepParent/Sheeps(Clone)"));
            // The sheep is gone within 0.6 s, but the run ends only a second later. The loss
            // screen then reads 00:04 after about 4.8 s of play, and the screen itself is active
            // 0.6 s after that.
            Assert.True(GameManager.instance.isGameRunning);
            Host.Run(1f);
            Assert.False(GameManager.instance.isGameRunning);
            Assert.False(Panel("HUD").activeSelf);
            Assert.Equal("00:04", Panel("LooseScreen").GetComponent<LooseScreen>().TimeText.text);
            Host.Run(0.6f);
            Assert.True(Panel("LooseScreen").activeSelf);
            // A long wait after the loss leaves the level at 1, so no level change happens once
            // the run has ended.
            Host.Run(27f);
            Assert.Equal(1, LevelManager.instance.level);
        }

        [Fact]
        public void EachLevelsPlatformGetsItsHurdlePaceKnivesBouldersAndLava()
        {
            Boot();
            // Each row gives a level and the delay, knives, multiple boulders and lava it should
            // set, e.g. level 8 gives a 3 s delay with everything on.
            foreach ((int level, float delay, bool knives, bool boulders, bool lava) in new[] {
                (1, 15f, false, false, false), (3, 5f, true, false, false), (4, 4f, true, false, false),
                (6, 4f, true, true, false), (8, 3f, true, true, true), (12, 2.5f, true, true, true) })
            {
                LevelManager.instance.level = level;
                LevelManager.instance.SpawnPlatform();
                // A tenth of a second lets the new platform set up its spawner before it is read.
                Host.Run(0.1f);
                HurdleSpawner hurdles = Get<HurdleSpawner>(Platform);
                Assert.Equal((delay, knives, boulders, lava), (hurdles.delayTime, hurdles.CanSpawnKnives, hurdles.CanSpawnMultipleBoulders, hurdles.CanSpawnLavas));
                Assert.Equal(lava, hurdles.transform.Find("Lava(Clone)") != null);
                // The platform is destroyed at once, so the next row's path lookup finds only the
                // new platform.
                Object.DestroyImmediate(hurdles.gameObject);
            }
        }

        [Fact]
        public void TouchingTheTutorialActivatorOpensTheTutorialLightsTheBlockAndATapMovesIt()
        {
            // Seeding Unity's random generator before boot gives the same run layout each time, so
            // the TutorialObstacle path resolves.
            UnityEngine.Random.InitState(1);
            Boot();
            StartRun();
            TutorialObstacle obstacle = Get<TutorialObstacle>("Enviroment/*/TutorialObstacle");
            Do("touch Enviroment/Player(Clone) Enviroment/*/TutorialObstacle/TutorialActivator");
            Assert.True(Panel("Tutorial").activeSelf);
            Assert.True(obstacle.GetComponent<AudioSource>().isPlaying);
            Assert.False(obstacle.isInTarget);
            // The block reaches its target after 0.4 s and lights its eye. A tap then moves the
            // target to z = 3.
            Host.Run(0.4f);
            Assert.True(obstacle.isInTarget);
            Assert.Equal("EyeLit", obstacle.renderForEye.material.GetTexture("_EmissionMap").name);
            Do("tap");
            Host.Run(0.3f);
            Assert.Equal(new Vector3(0, 0, 3), obstacle.targetParent.transform.localPosition);
            Do("click Canvas(Clone) UIManager.DisableTutorial");
            Assert.False(Panel("Tutorial").activeSelf);
            Do("click Canvas(Clone) UIManager.OnTutorial");
            Assert.True(Find("Canvas(Clone)/Tut_Panel(Clone)").activeInHierarchy);
        }

        [Fact]
        public void WithTheTutorialAndSoundOffTheActivatorOnlyLightsTheBlock()
        {
            // With the tutorial and sound preferences at 0, no panel opens and the obstacle has no
            // AudioSource at all. The block still moves into its target.
            PreferenceManager.GetTutorialState = 0;
            PreferenceManager.GetSoundState = 0;
            UnityEngine.Random.InitState(1);
            Boot();
            StartRun();
            Do("touch Enviroment/Player(Clone) Enviroment/*/TutorialObstacle/TutorialActivator");
            Host.Run(0.5f);
            TutorialObstacle obstacle = Get<TutorialObstacle>("Enviroment/*/TutorialObstacle");
            Assert.False(Panel("Tutorial").activeSelf);
            Assert.Null(obstacle.GetComponent<AudioSource>());
            Assert.True(obstacle.isInTarget);
        }

        [Fact]
        public void TheHalloweenSceneShowsItsDecorationImagesColoursAndMusic()
        {
            // The offline setting and the bought flag put the game in the Halloween scene. Exactly
            // one decoration item is active, and the Arabic logo has its own Halloween variant.
            Setting("UNITY_OFFLINE", "1");
            PreferenceManager.HasBoughtHalloween = 1;
            Boot();
            const string Menu = "Canvas(Clone)/MainMenu(Clone)";
            Assert.Equal("Main_Halloween", Host.ActiveScene);
            Assert.True(GameManager.instance.isHalloween);
            Assert.Single(Get<HalloweenItemsSelector>(Menu + "/HalloweenItems").Items, item => item.activeSelf);
            Assert.Equal("BackgroundHalloween", Get<Image>(Menu + "/Background").sprite.name);
            Assert.Equal("LogoHalloween", Get<Image>(Menu + "/Logo").sprite.name);
            Assert.Equal(new Color(1f, 0.5f, 0f), Get<Text>(Menu + "/BestLabel").color);
            Do("click Managers GameManager.setArabicLanguage");
            Assert.Equal("LogoHalloweenAr", Get<Image>(Menu + "/Logo").sprite.name);
            Do("click " + Menu + " MainMenu.OnPlayButton");
            Host.Run(0.2f);
            Assert.Equal("GamePlayMusicHalloween", ReferenceManager.instance.audioHandler.MusicSource.clip.name);
        }

        [Fact]
        public void TheNormalSceneKeepsTheNormalImagesColoursAndMusic()
        {
            Boot();
            const string Menu = "Canvas(Clone)/MainMenu(Clone)";
            Assert.False(GameManager.instance.isHalloween);
            // Find throws for a missing object, so this proves the Halloween items are absent from
            // the normal menu.
            Assert.Throws<System.ArgumentException>(() => Find(Menu + "/HalloweenItems"));
            Assert.Equal("Background", Get<Image>(Menu + "/Background").sprite.name);
            Assert.Equal(Color.white, Get<Text>(Menu + "/BestLabel").color);
            Do("click Managers GameManager.setArabicLanguage");
            Assert.Equal("LogoAr", Get<Image>(Menu + "/Logo").sprite.name);
            Do("click " + Menu + " MainMenu.OnPlayButton");
            Host.Run(0.2f);
            Assert.Equal("GamePlayMusic", ReferenceManager.instance.audioHandler.MusicSource.clip.name);
        }

        [Fact]
        public void TheSurfacePanelClosesToTheMenuOrStartsTheRun()
        {
            const string Detect = "Canvas(Clone)/DetectSurface(Clone)";
            Boot();
            // All panels are cleared before DetectSurface opens, so the checks see only what
            // ClosePanel or StartGame turn on.
            Do("click Canvas(Clone) UIManager.DeactivateAllPanel");
            Do("click Canvas(Clone) UIManager.ActivatePanel DetectSurface");
            Do("click " + Detect + " PlaneDetectionScript.ClosePanel");
            Assert.True(Panel("MainMenu").activeSelf);
            Assert.False(Panel("DetectSurface").activeSelf);
            Do("click Canvas(Clone) UIManager.DeactivateAllPanel");
            Do("click Canvas(Clone) UIManager.ActivatePanel DetectSurface");
            Do("click " + Detect + " PlaneDetectionScript.StartGame");
            Assert.False(Panel("DetectSurface").activeSelf);
            Assert.True(Panel("HUD").activeSelf);
            Assert.True(GameManager.instance.isGameRunning);
            // StartGame also spawns the player; Find throws if it did not.
            Find("Enviroment/Player(Clone)");
        }
    }
}
