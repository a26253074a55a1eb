/*
 * Plays whole runs through the game: the start and the intro camera handover, speed and patch
 * spawning, and difficulty brackets. It also covers obstacles that react to the runner and to
 * taps, death and the loss screen, continue offers and forced ads. The last tests check what
 * continue, play again and home keep or reset. Small helpers build the steps. Hit touches the
 * runner to the first obstacle and runs a frame, Lose adds the time the loss takes, and PlayAgain
 * replays and hands the camera over so a new run can start. Turn and Spin turn euler angles into
 * signed rotations so their direction can be compared.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RunTests : GameTest
    {
        private const string Loose = "Canvas(Clone)/LooseScreen(Clone)";

        /// <summary>The signed turn in degrees from angle a to angle b.</summary>
        private static float Turn(float a, float b)
        {
            // C# % keeps the sign of the left side, so adding 540 keeps it positive and the result
            // lies in -180..180 (180 itself gives -180). Example: a 350, b 10 gives (-340 + 540) %
            // 360 - 180 = 20. a 10, b 350 gives 880 % 360 - 180 = -20.
            return ((b - a) % 360 + 540) % 360 - 180;
        }

        private static Obstacle Of(Constants.ObstacleType type)
        {
            // Takes the first obstacle of the given type in the scene. First throws
            // InvalidOperationException when there is none.
            return Object.FindObjectsOfType<Obstacle>().First(o => o.obstacleType == type);
        }

        /// <summary>The runner runs into the first obstacle's block.</summary>
        private static void Hit()
        {
            // Uses whichever obstacle FindObjectsOfType returns first and throws when there is
            // none. The frame after the touch lets the game react before callers assert.
            Host.Touch(Player.gameObject, Object.FindObjectsOfType<Obstacle>()[0].targetParent);
            Host.Frame();
        }

        private static void Lose()
        {
            Hit();
            // Waits 0.6 s after the hit frame. Callers read the loss screen's continue and replay
            // state right after this.
            Host.Run(0.6f);
        }

        private static void PlayAgain()
        {
            // Replays from the loss screen and waits 0.5 s for the new runner. It then ends the
            // intro camera by hand, because the intro test shows the player camera off and canRun
            // false until ActivatePlayerCamera is called.
            Do("click " + Loose + " LooseScreen.OnPlayAgainButton");
            Host.Run(0.5f);
            Do("click Enviroment/Player(Clone)/StartCamera StartCameraScript.ActivatePlayerCamera");
        }

        [Fact]
        public void PlayStartsTheTrackAndThePlayerRunsAndScores()
        {
            Boot();
            StartRun();
            Host.Run(2f);
            PlayerScript player = ReferenceManager.instance.playerScript;
            // The runner moves along negative x, so 2 s of running puts it past -10.
            Assert.True(player.transform.position.x < -10);
            // Three patches exist once the run has started.
            Assert.Equal(3, Find("Enviroment").GetComponent<EnvironmentSpawnManager>().currentPatchCount);
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            Assert.Equal("1", Get<HUD>("Canvas(Clone)/HUD(Clone)").ScoreText.text);
        }

        [Fact]
        public void TheIntroCameraHandsOverThenTheRunnerSpeedsUpAndPassesAPatch()
        {
            Boot();
            Do("click Canvas(Clone)/MainMenu(Clone) MainMenu.OnPlayButton");
            Host.Run(0.5f);
            GameObject camera = ReferenceManager.instance.playerCameraFolllow.gameObject;
            Assert.False(camera.activeSelf);
            Assert.False(Player.canRun);
            Do("click Enviroment/Player(Clone)/StartCamera StartCameraScript.ActivatePlayerCamera");
            Assert.True(camera.activeSelf);
            Assert.False(Exists("Enviroment/Player(Clone)/StartCamera"));
            Host.Run(0.5f);
            // Half a second after the handover the runner is still accelerating, between 4.5 and
            // 7.5. By 6.5 s it has reached its cap of 8.
            Assert.InRange(Player.currentSpeed, 4.5f, 7.5f);
            EnvironmentSpawnManager spawner = ReferenceManager.instance.environmentSpawnManager;
            Assert.Equal(0, spawner.enviromentsCompleted);
            Host.Run(6f);
            Assert.Equal(8f, Player.currentSpeed);
            // By then one patch has been passed. The count has grown to 4, but only 3 patches
            // remain as children, so passing one spawns a patch and removes an old one.
            Assert.Equal(1, spawner.enviromentsCompleted);
            Assert.Equal(4, spawner.currentPatchCount);
            Assert.Equal(3, spawner.GetComponentsInChildren<EnvironmentPatch>().Length);
            Assert.True(camera.transform.position.x < -20);
        }

        [Fact]
        public void DifficultyMovesFromTheFirstBracketToTheNextAsPatchesProgress()
        {
            Boot();
            EnvironmentSpawnManager spawner = ReferenceManager.instance.environmentSpawnManager;
            // A shift chance of 100 makes every spawn shift difficulty, so the trace below is
            // exact. It is set before Play so the opening spawns use it too.
            spawner.difficultyShiftChance = 100;
            Do("click Canvas(Clone)/MainMenu(Clone) MainMenu.OnPlayButton");
            Host.Run(0.5f);
            List<DifficultyChanceType> brackets = spawner.DifficultyChance;
            // After the opening spawns the first two brackets split 70/30, and the first is at its
            // cap.
            Assert.Equal(new[] { 70f, 30f, 0f, 0f }, brackets.Select(d => d.chance));
            Assert.Equal(new[] { true, true, false, false }, brackets.Select(d => d.isActive));
            Assert.True(brackets[0].hasReachedCap);
            Assert.Equal(Constants.EnvironmentDifficultyRating.Easy, spawner.GetComponentsInChildren<EnvironmentPatch>().First(p => p.transform.position.x == 0).myDiffRating);
            List<int> ratings = new List<int>();
            // Seven spawns move 70 points from the first bracket to the second, 10 per spawn.
            // 70/30 becomes 0/100, and the emptied first bracket deactivates.
            for (int i = 0; i < 7; i++)
            {
                spawner.ProgressSpawning();
                ratings.Add((int)spawner.lastSpawnedPatch.myDiffRating);
            }
            Assert.Equal(new[] { 0f, 100f, 0f, 0f }, brackets.Select(d => d.chance));
            Assert.False(brackets[0].isActive);
            // The eighth spawn starts the next shift: the full second bracket hands 10 to the
            // third, giving 0/90/10/0 and activating it.
            spawner.ProgressSpawning();
            ratings.Add((int)spawner.lastSpawnedPatch.myDiffRating);
            Assert.Equal(new[] { 0f, 90f, 10f, 0f }, brackets.Select(d => d.chance));
            Assert.True(brackets[1].hasReachedCap && brackets[2].isActive);
            // Every patch spawned in this trace has a rating of 1 or 2 as an int, and at least one
            // is 2.
            Assert.All(ratings, r => Assert.InRange(r, 1, 2));
            Assert.Contains(2, ratings);
        }

        [Fact]
        public void ABracketOfOnePatchSpawnsItAgainInARow()
        {
            Boot();
            EnvironmentSpawnManager spawner = ReferenceManager.instance.environmentSpawnManager;
            // A shift chance of 0 stops any shift. Removing entry 1 from
            // EnvironmnetPatchPrefabs[0].environList shortens that list by one.
            spawner.difficultyShiftChance = 0;
            spawner.EnvironmnetPatchPrefabs[0].environList.RemoveAt(1);
            // The Play click runs on a task bounded by 5000 ms, so spawning that never returns
            // fails the test instead of hanging it.
            Assert.True(Task.Run(() => { Do("click Canvas(Clone)/MainMenu(Clone) MainMenu.OnPlayButton"); Host.Run(0.5f); }).Wait(5000));
            // Three EasyPatch1 copies must exist, so the same patch may be spawned several times
            // in a row.
            Assert.Equal(3, spawner.GetComponentsInChildren<EnvironmentPatch>().Count(p => p.name == "EasyPatch1(Clone)"));
        }

        [Fact]
        public void TouchingActivatorsLightsObstaclesAndATapMovesThem()
        {
            // A fixed seed makes the spawned obstacle mix repeatable.
            Random.InitState(11);
            Boot();
            StartRun();
            Constants.ObstacleType[] types = { Constants.ObstacleType.TwoWay, Constants.ObstacleType.Rotator, Constants.ObstacleType.Animator, Constants.ObstacleType.PathChanger };
            // Spawns up to 50 more patches, one frame each, until all four obstacle types exist.
            // If a type is still missing after that, Of throws below.
            for (int i = 0; i < 50 && !types.All(t => Object.FindObjectsOfType<Obstacle>().Any(o => o.obstacleType == t)); i++)
            {
                ReferenceManager.instance.environmentSpawnManager.ProgressSpawning();
                Host.Frame();
            }
            Obstacle slide = Of(Constants.ObstacleType.TwoWay), spin = Of(Constants.ObstacleType.Rotator);
            Obstacle lift = Of(Constants.ObstacleType.Animator), path = Of(Constants.ObstacleType.PathChanger);
            foreach (Obstacle obstacle in new[] { slide, spin, lift, path })
            {
                // All four activators are touched before a single frame, so they all react in the
                // same frame.
                Host.Touch(Player.gameObject, obstacle.transform.Find("Activator").gameObject);
            }
            Host.Frame();
            Assert.True(slide.isInTarget);
            Assert.Equal(1f, slide.renderForEye.material.GetFloat("_FresnelStrength"));
            Assert.True(slide.GetComponent<AudioSource>().isPlaying);
            // Spin advances a frame and returns the rotator's signed turn over it. The product of
            // the turns before and after the tap must be negative, so the tap reverses the
            // direction.
            float spinBefore = Spin(spin);
            // One tap drives every lit obstacle. The lift's GoUp is set at once; within 0.25 s the
            // slider reaches positionToReach and the camera's child has been moved off zero.
            Do("tap");
            Assert.True(lift.animatorComponent.GetBool("GoUp"));
            Host.Run(0.25f);
            Assert.Equal(slide.positionToReach, slide.targetParent.transform.localPosition);
            Assert.NotEqual(Vector3.zero, ReferenceManager.instance.playerCameraFolllow._ChildCamera.transform.localPosition);
            Assert.True(spinBefore * Spin(spin) < 0);
            // Turn(0, z) maps the path changer's z angle into -180..180. It must have tilted by
            // between 1 and 49 degrees in the negative direction.
            Assert.InRange(Turn(0, path.targetParent.transform.eulerAngles.z), -49f, -1f);
            // Touching the TurnAround under the path changer's parent sets the runner running
            // backward, facing 90 degrees on y.
            Host.Touch(Player.gameObject, path.transform.parent.Find("TurnAround").gameObject);
            Host.Frame();
            Assert.True(Player.isRunningBackward);
            Assert.Equal(90f, Player.transform.eulerAngles.y, 1);
        }

        private static float Spin(Obstacle obstacle)
        {
            // Reads z before and after one frame, so calling this helper also advances the game by
            // that frame.
            float z = obstacle.targetParent.transform.eulerAngles.z;
            Host.Frame();
            return Turn(z, obstacle.targetParent.transform.eulerAngles.z);
        }

        [Fact]
        public void HittingAnObstacleEndsTheRunAndTheLossScreenFollows()
        {
            Boot();
            StartRun();
            Host.Run(1f);
            // The head is saved before the hit because the hit detaches it, leaving it without a
            // parent.
            GameObject head = Player.currentHead;
            Hit();
            Assert.Null(head.transform.parent);
            // In the hit frame a heavy vibration is printed, the camera is flagged, the game stops
            // and the HUD hides.
            Assert.Contains("Vibrate: Heavy", Printed);
            Assert.True(ReferenceManager.instance.playerCameraFolllow.isPlayerHit);
            Assert.False(GameManager.instance.isGameRunning);
            Assert.False(Panel("HUD").activeSelf);
            // The loss screen is still hidden at LooseScreenDelayTime minus 0.1 s after the hit
            // and is up by the delay plus 0.1 s.
            Host.Run(UI.LooseScreenDelayTime - 0.1f);
            Assert.False(Panel("LooseScreen").activeSelf);
            Host.Run(0.2f);
            Assert.True(Panel("LooseScreen").activeSelf);
            Assert.True(Get<LooseScreen>(Loose).ReplayButtons.activeSelf);
            // About one second of play is shown as 00:01.
            Assert.Equal("00:01", Get<LooseScreen>(Loose).TimeText.text);
            Assert.False(Get<LooseScreen>(Loose).RemoveAdsPopup.activeSelf);
            // With launch preferences left untouched, this loss prints no ad line.
            Assert.DoesNotContain(Printed, line => line.StartsWith("Ad: "));
        }

        [Fact]
        public void EachRunsCameraFollowsFromTheSameDistanceAndTheDeathZoomLooksAtThatRunner()
        {
            Boot();
            StartRun();
            Transform camera = ReferenceManager.instance.playerCameraFolllow.transform;
            Transform zoom = ReferenceManager.instance.playerCameraFolllow._ChildCamera.transform;
            Host.Run(2f);
            // Measures the follow distance on x after 2 s of the first run. The second run must
            // match it to 1 decimal after the same 2 s.
            float distance = Player.transform.position.x - camera.position.x;
            Lose();
            PlayAgain();
            // Ends the second run's camera start animation before the distance is measured again.
            Do("click PlayerCamera PlayerCameraFollow.EndCameraStartAnimation");
            Host.Run(2f);
            Assert.Equal(distance, Player.transform.position.x - camera.position.x, 1);
            Hit();
            Host.Run(1f);
            // A dot product of 1, to 2 decimals, between the zoom camera's forward and the
            // direction to the runner's body means the zoom looks straight at this run's runner.
            Assert.Equal(1f, Vector3.Dot(zoom.forward, (Player.playeBodyMesh.position - zoom.position).normalized), 2);
        }

        [Fact]
        public void ARunnerStuckInPlaceDies()
        {
            Boot();
            StartRun();
            Host.Run(0.5f);
            // Making the rigidbody kinematic keeps the runner in place. The game is still running
            // after 1 s stuck and over by 2 s, and this death prints the same vibration and hides
            // the HUD as a hit.
            Player.GetComponent<Rigidbody>().isKinematic = true;
            Host.Run(1f);
            Assert.True(GameManager.instance.isGameRunning);
            Host.Run(1f);
            Assert.False(GameManager.instance.isGameRunning);
            Assert.Contains("Vibrate: Heavy", Printed);
            Assert.False(Panel("HUD").activeSelf);
        }

        [Fact]
        public void AfterAMinuteOfPlayTheContinueOfferComesEveryOtherLoss()
        {
            Boot();
            StartRun();
            LooseScreen loose = Panel("LooseScreen").GetComponent<LooseScreen>();
            bool[] offered = new bool[3];
            for (int i = 0; i < 3; i++)
            {
                if (i > 0)
                {
                    PlayAgain();
                }
                // Setting session play time to 59 and running 1 s puts each loss past the
                // one-minute mark.
                GameManager.instance.GamePlayTimeForCurrentSession = 59;
                Host.Run(1f);
                Lose();
                offered[i] = loose.continuePanel.gameObject.activeSelf;
                // The continue panel and the replay buttons are never shown together; exactly one
                // is active after each loss.
                Assert.NotEqual(offered[i], loose.ReplayButtons.activeSelf);
            }
            // Past the minute, losses 1 and 3 offer to continue and loss 2 does not.
            Assert.Equal(new[] { true, false, true }, offered);
            Assert.Equal("5", loose.CountdownText.text);
            // The offer counts down from 5. After 5.1 s it closes and the replay buttons take its
            // place.
            Host.Run(5.1f);
            Assert.False(loose.continuePanel.gameObject.activeSelf);
            Assert.True(loose.ReplayButtons.activeSelf);
        }

        [Fact]
        public void ForcedAdsRotateAfterTheLaunchThresholdAndTheFifthLossOffersToRemoveAds()
        {
            // The launch count is stored one below Constants.RequiredLaunchesForAds before Boot.
            // With it, the five losses below print exactly the four ads listed.
            PreferenceManager.CurrentGameLaunch = Constants.RequiredLaunchesForAds - 1;
            Boot();
            StartRun();
            for (int i = 0; i < 4; i++)
            {
                Lose();
                PlayAgain();
            }
            // The remove-ads popup stays hidden through four losses and appears on the fifth.
            Assert.False(Get<LooseScreen>(Loose).RemoveAdsPopup.activeSelf);
            Lose();
            Assert.True(Get<LooseScreen>(Loose).RemoveAdsPopup.activeSelf);
            // Ads are printed as "Ad: " lines, and five losses give four of them in this order:
            // video 1, native 3, video 1, static 0.
            string[] ads = { "video interstitial (placement 1)", "native ad (placement 3)", "video interstitial (placement 1)", "static interstitial (placement 0)" };
            Assert.Equal(ads.Select(ad => "Ad: " + ad), Printed.Where(line => line.StartsWith("Ad: ")));
        }

        [Fact]
        public void ContinueKeepsTheScoreWhilePlayAgainAndHomeStartAfresh()
        {
            Boot();
            StartRun();
            // Keeps the first runner to show that continue replaces it.
            PlayerScript first = Player;
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            Lose();
            // Continue restores the HUD and hides the loss screen within 0.5 s.
            Do("click Canvas(Clone) UIManager.ContinueGame");
            Host.Run(0.5f);
            Assert.True(Panel("HUD").activeSelf);
            Assert.False(Panel("LooseScreen").activeSelf);
            // The old runner compares equal to null, as a destroyed Unity object does, while a new
            // runner exists.
            Assert.True(first == null && Player != null);
            Do("click Enviroment/Player(Clone)/StartCamera StartCameraScript.ActivatePlayerCamera");
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            // The score carries over: two points before the loss plus one after continue shows 3.
            Assert.Equal("3", Get<HUD>("Canvas(Clone)/HUD(Clone)").ScoreText.text);
            Lose();
            PlayAgain();
            Assert.True(Panel("HUD").activeSelf);
            // Play again resets the score to 0, so one more point shows 1.
            Assert.Equal(0, UI.scoreCount);
            Do("click Enviroment/Player(Clone) PlayerScript.OnScore");
            Assert.Equal("1", Get<HUD>("Canvas(Clone)/HUD(Clone)").ScoreText.text);
            Lose();
            // Home returns to the main menu, hides the HUD and removes the runner.
            Do("click " + Loose + " LooseScreen.OnHomeButton");
            Host.Run(0.5f);
            Assert.True(Panel("MainMenu").activeSelf);
            Assert.False(Panel("HUD").activeSelf);
            Assert.False(Exists("Enviroment/Player(Clone)"));
        }
    }
}
