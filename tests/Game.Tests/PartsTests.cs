/*
 * Checks the timing of the game's small UI and scene animations by stepping single frames or whole
 * seconds and sampling transforms, sizes and flags at chosen moments. Each test boots, opens a
 * panel or triggers an event by path, then asserts a range mid-animation and an exact value once
 * the animation should have finished. The time windows therefore encode each animation's duration.
 * Other tests cover the credits sequence, singletons across a scene load, the death effect's
 * lifetime, and whether perk and continue sounds follow the sound setting.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class PartsTests : GameTest
    {
        [Fact]
        public void PlayButtonPulsesCloudsScrollAndTheRewardCoinPops()
        {
            Boot();
            Transform play = Find("Canvas(Clone)/MainMenu(Clone)/PlayButton").transform;
            RawImage clouds = Get<RawImage>("Canvas(Clone)/MainMenu(Clone)/Clouds");
            float cloudsX = clouds.uvRect.x;
            // Samples the play button's x scale over 40 single frames. Within that span the pulse
            // must both exceed 1.08 and drop below 1.02.
            float[] sizes = Enumerable.Range(0, 40).Select(i => { Host.Frame(); return play.localScale.x; }).ToArray();
            Assert.True(sizes.Max() > 1.08f && sizes.Min() < 1.02f);
            // Clouds scroll at 0.05 uv units per second. 40 frames of 1/30 s move them 40 × 0.05 /
            // 30 ≈ 0.0667, checked to 3 decimals.
            Assert.Equal(cloudsX + 40 * 0.05f / 30, clouds.uvRect.x, 3);
            Do("click Canvas(Clone) UIManager.ActivatePanel Reward");
            Transform coin = Find("Canvas(Clone)/Reward(Clone)/CoinIcon").transform;
            Host.Run(0.15f);
            // At 0.15 s the coin is mid-pop, scaled between 1.05 and 1.25. By 0.45 s it must rest
            // at exactly one.
            Assert.InRange(coin.localScale.x, 1.05f, 1.25f);
            Host.Run(0.3f);
            Assert.Equal(Vector3.one, coin.localScale);
        }

        /// <summary>
        /// The button starts edge-on at 90 degrees and disabled, and is still turning at 0.8 s. By
        /// 1.1 s it faces front at 0 and only then accepts taps.
        /// </summary>
        [Fact]
        public void TheTutorialsGotItButtonFlipsInAndOnlyThenTakesTaps()
        {
            Boot();
            Do("click Canvas(Clone) UIManager.ActivatePanel Tutorial");
            Button gotIt = Get<Button>("Canvas(Clone)/Tutorial(Clone)/GotItButton");
            Assert.False(gotIt.interactable);
            Assert.Equal(90, gotIt.transform.localEulerAngles.y, 1);
            Host.Run(0.8f);
            Assert.InRange(gotIt.transform.localEulerAngles.y, 1, 89);
            Host.Run(0.3f);
            Assert.True(gotIt.interactable);
            Assert.Equal(0, gotIt.transform.localEulerAngles.y, 1);
        }

        [Fact]
        public void ThePhoneSweepsTheHowToPlayPanelSlidesOutAndThePauseWindowRises()
        {
            Boot();
            Do("click Canvas(Clone) UIManager.ActivatePanel DetectSurface");
            Transform phone = Find("Canvas(Clone)/DetectSurface(Clone)/Phone").transform;
            // Sixty frames, two seconds at 30 fps, are enough for the phone to swing past both -90
            // and 90 on x.
            float[] xs = Enumerable.Range(0, 60).Select(i => { Host.Frame(); return phone.position.x; }).ToArray();
            Assert.True(xs.Min() < -90 && xs.Max() > 90);
            Do("click Canvas(Clone) UIManager.OnTutorial");
            // OnTutorial creates the Tut_Panel, which SlideOut then moves right; it must be past x
            // 100 at 0.2 s.
            Do("click Canvas(Clone)/Tut_Panel(Clone) PanelSlideInAnim.SlideOut");
            Host.Run(0.2f);
            Assert.True(Find("Canvas(Clone)/Tut_Panel(Clone)").transform.localPosition.x > 100);
            Host.Run(0.4f);
            // By 0.6 s the panel is gone: Find throws ArgumentException for a path that no longer
            // resolves.
            Assert.Throws<System.ArgumentException>(() => Find("Canvas(Clone)/Tut_Panel(Clone)"));
            Do("click Canvas(Clone) UIManager.ActivatePanel Pause");
            Transform window = Find("Canvas(Clone)/Pause(Clone)/Window").transform;
            // The pause window starts below -300 and rises to 0 within 0.6 s.
            Assert.True(window.localPosition.y < -300);
            Host.Run(0.6f);
            Assert.Equal(0, window.localPosition.y, 0);
        }

        [Fact]
        public void TheLevelBannerRisesThenHidesBackInPlace()
        {
            Boot();
            Do("click Canvas(Clone) UIManager.ActivatePanel HUD");
            Do("click Canvas(Clone) UIManager.ShowLevelNumber 2");
            GameObject banner = Panel("HUD").GetComponent<HUD>().LevelNumberImage.gameObject;
            Assert.True(banner.activeSelf);
            Host.Run(1.5f);
            // The banner is between 100 and 200 on y at 1.5 s. By 2.1 s it is hidden and back at
            // the origin.
            Assert.InRange(banner.transform.localPosition.y, 100, 200);
            Host.Run(0.6f);
            Assert.False(banner.activeSelf);
            Assert.Equal(Vector3.zero, banner.transform.localPosition);
            // Retargets the banner's MoveTween at the text after moving the text to y -50. After a
            // full show the text must be hidden and back at -50, so the tween restores its
            // target's own starting position, not the origin.
            Transform text = Panel("HUD").GetComponent<HUD>().LevelNumberText.transform;
            text.localPosition = new Vector3(0, -50, 0);
            banner.GetComponent<MoveTween>().target = text.gameObject;
            Do("click Canvas(Clone) UIManager.ShowLevelNumber 3");
            Host.Run(2.1f);
            Assert.False(text.gameObject.activeSelf);
            Assert.Equal(new Vector3(0, -50, 0), text.localPosition);
        }

        [Fact]
        public void TheMissionsBoardGrowsToItsHeight()
        {
            Boot();
            Do("click Canvas(Clone) UIManager.ActivatePanel Missions");
            RectTransform board = Get<RectTransform>("Canvas(Clone)/Missions(Clone)/Board");
            // The board opens with zero height and is partway at 0.6 s. By 2.6 s it sits between
            // 599 and 600, so it eases toward 600 and may stop just short of it.
            Assert.Equal(0, board.sizeDelta.y);
            Host.Run(0.6f);
            Assert.InRange(board.sizeDelta.y, 10, 590);
            Host.Run(2f);
            Assert.InRange(board.sizeDelta.y, 599, 600);
        }

        [Fact]
        public void CreditsLinesScrollUpOneByOneAndTheMessageStays()
        {
            Boot();
            Host.Run(6f);
            Do("click Canvas(Clone)/Settings(Clone) SettingsScript.OnCreditsButton");
            CreditsItem[] lines = Panel("Credits").GetComponent<CreditsScreen>().TextsList;
            Host.Run(1.5f);
            // Lines run one at a time. At 1.5 s after the click the first is on screen and the
            // second is not yet active; by 3.1 s the first has gone and the second is showing.
            Assert.InRange(lines[0].transform.localPosition.y, -300, 300);
            Assert.False(lines[1].gameObject.activeSelf);
            Host.Run(1.6f);
            Assert.False(lines[0].gameObject.activeSelf);
            Assert.True(lines[1].gameObject.activeSelf);
            Host.Run(6f);
            // By 9.1 s the fourth line is active and settled at y 0, where it stays instead of
            // scrolling away.
            Assert.True(lines[3].gameObject.activeSelf);
            Assert.Equal(0, lines[3].transform.localPosition.y, 1);
        }

        [Fact]
        public void TheSingletonsStayOneAcrossASceneLoadAndTheFpsLabelShowsTheFrameTime()
        {
            Boot();
            // The static Instance must be the very component on Managers.
            Assert.Same(Get<EventManager>("Managers"), EventManager.Instance);
            Host.Run(3f);
            // Frames are 1/30 s apart, so the label reads 33.3 ms and 30 fps.
            Assert.Equal("33.3 ms (30 fps)", GUI.lastLabel);
            Host.LoadScene("Main");
            Host.Frame();
            // Reloading Main brings in another ReferenceManager; after one frame only one may
            // remain.
            Assert.Single(Object.FindObjectsOfType<ReferenceManager>());
            Do("click Canvas(Clone)/MainMenu(Clone) MainMenu.OnPlayButton");
            Host.Run(0.5f);
            // Playing after the reload must spawn exactly one platform, not one per load.
            Assert.Single(Host.SceneObjects(), o => o.name == "Platform(Clone)");
        }

        [Fact]
        public void TheDeathBloodBurstGoesAfterItsDelay()
        {
            Boot();
            StartRun();
            Do("click Enviroment/Player(Clone) PlayerScript.OnObstacleHit");
            // The burst still exists 2.9 s after the hit and is removed by 3.1 s; Find throws once
            // it is gone.
            Host.Run(2.9f);
            Find("Enviroment/Player(Clone)/BloodBurst(Clone)");
            Host.Run(0.2f);
            Assert.Throws<System.ArgumentException>(() => Find("Enviroment/Player(Clone)/BloodBurst(Clone)"));
        }

        [Fact]
        public void PerkAndContinueSoundsPlayOnlyWhileSoundIsOn()
        {
            // Head Start has to be stored as the chosen perk before Boot, so that the run has its
            // particles.
            PreferenceManager.GetPerksState = Constants.HeadStart;
            Boot();
            StartRun();
            const string Loose = "Canvas(Clone)/LooseScreen(Clone)";
            GameObject headStart = Find("Enviroment/Player(Clone)/HeadStartParticles");
            AudioSource timer = Get<AudioSource>("Enviroment/Player(Clone)/InvincibilityTimer");
            AudioSource music = Get<ContinuePanel>(Loose + "/ContinuePanel").mySource;
            Do("click Canvas(Clone) UIManager.ActivatePanel LooseScreen");
            Do("click " + Loose + " LooseScreen.ActivateContinueScreen");
            // A hit during invincibility while the continue screen is up starts three sounds: the
            // head start particles, the invincibility timer and the continue music.
            Do("click Enviroment/Player(Clone) PlayerScript.OnObsatcleHitDuringInvincibility");
            Assert.True(headStart.GetComponent<AudioSource>().isPlaying && timer.isPlaying && music.isPlaying);
            Do("click " + Loose + "/ContinuePanel ContinuePanel.PauseContinueMusic");
            // After PauseContinueMusic, opening the store silences the continue music, and leaving
            // through the store's back button resumes it.
            Do("click Canvas(Clone) UIManager.ActivatePanel Store");
            Assert.False(music.isPlaying);
            Do("click Canvas(Clone)/Store(Clone) FireballStoreHandler.OnBackButton");
            Assert.True(music.isPlaying);
            // From here sound is off, and the same sequence must play neither the head start sound
            // nor the music.
            PreferenceManager.GetSoundState = 0;
            Do("click " + Loose + " LooseScreen.ActivateReplayScreen");
            Do("click Enviroment/Player(Clone) PlayerScript.ResetPlayerProperties");
            // Toggling the particles object off and on puts it through activation again, as a new
            // run would.
            headStart.SetActive(false);
            headStart.SetActive(true);
            Do("click " + Loose + " LooseScreen.ActivateContinueScreen");
            Do("click Enviroment/Player(Clone) PlayerScript.OnObsatcleHitDuringInvincibility");
            Assert.False(headStart.GetComponent<AudioSource>().isPlaying || music.isPlaying);
            // The timer's play record holds a single entry, from the first sequence, so with sound
            // off it did not play again.
            Assert.Single(timer.played);
        }
    }
}
