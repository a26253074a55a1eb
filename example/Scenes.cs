// The scenes, as the Unity editor would hold them: Boot (the SceneSelector) and Main / Main_Halloween
// (the same scene; GameManager reads its name). Each is built in code from the project's own
// components, with the values and references the inspector would hold and blank placeholder art.
// The UI panels are in Panels.cs, the older sheep version's parts in Sheep.cs.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>
        /// Main and Main_Halloween share one builder, so both scenes get identical objects and
        /// anything that differs between them has to come from code that reads the scene's name.
        /// </summary>
        public static void Register()
        {
            Host.RegisterScene("Boot", BuildBoot);
            Host.RegisterScene("Main", BuildMain);
            Host.RegisterScene("Main_Halloween", BuildMain);
        }

        /// <summary>Starts the game as the player does: Boot, until the main scene is up and has run a second.</summary>
        public static void Boot()
        {
            Host.LoadScene("Boot");
            // Steps at most 150 frames while Boot is still the active scene and stops early once
            // it has switched. If the switch never happens, the loop still ends after 150 frames,
            // and the one-second run below goes ahead anyway.
            for (int i = 0; i < 150 && Host.ActiveScene == "Boot"; i++)
            {
                Host.Frame();
            }
            // The extra second gives the main scene's objects time to run their first updates
            // before Boot returns.
            Host.Run(1f);
        }

        static void BuildBoot()
        {
            SceneSelector selector = Build.Add<SceneSelector>(Build.Obj("SceneSelector"));
            // The selector gets one remote setting, keyed HalloweenEvent and read as a string.
            selector._RemoteSettings = new[] { new RemoteDataType { Key = "HalloweenEvent", isString = true } };
        }

        static void BuildMain()
        {
            // Managers: the game-wide singletons. The canvas prefab carries UIManager and is made once.
            GameObject managers = Build.Obj("Managers");
            GameManager game = Build.Add<GameManager>(managers);
            // The obstacle eye textures and material are set here on GameManager. TutorialObstacle
            // further down is given its own copies directly.
            game.defaultTextureForObstacles = Build.Art<Texture>("EyeDefault");
            game.activatorTextureForObstacles = Build.Art<Texture>("EyeLit");
            game.ObstacleMaterial = Build.Art<Material>("ObstacleEye");
            game.ShouldPlayGamePlayMusic = true;
            ReferenceManager references = Build.Add<ReferenceManager>(managers);
            // Canvas() returns Build.Prefab of the canvas, so this field holds that prefab and not
            // the canvas object built inside Canvas().
            references.canvasPrefab = Canvas();
            references.obstaclePool = Build.Add<ObstaclePool>(managers);
            references.currencyManager = Build.Add<CurrencyManager>(managers);
            references.heartsManager = Build.Add<HeartsManager>(managers);
            AudioHandler audio = Build.Add<AudioHandler>(managers);
            // Music and effects each get their own child object and AudioSource. Only the music
            // source is set to loop, so effects played on the other source are not affected by
            // that setting.
            audio.MusicSource = Build.Source(Build.Obj("Music", managers));
            audio.MusicSource.loop = true;
            audio.EffectsSource = Build.Source(Build.Obj("Effects", managers));
            audio.BgGamePlayMusic = Build.Art<AudioClip>("GamePlayMusic");
            audio.BgGamePlayMusicHalloween = Build.Art<AudioClip>("GamePlayMusicHalloween");
            audio.FallInLavaSfx = Build.Art<AudioClip>("FallInLava");
            audio.RotatorObstacleSfx = Build.Art<AudioClip>("ObstacleActivated");
            references.audioHandler = audio;
            references.loginManager = Build.Add<LoginManager>(managers);
            references.censor = Build.Add<Censor>(managers);
            // GAManager, InputController and LevelManager are added to the managers object but
            // stored in no field here.
            Build.Add<GAManager>(managers);
            Build.Add<InputController>(managers);
            Build.Add<LevelManager>(managers);
            // The older version's hurdle spawner that GameManager.ResetAllGame finds here; off, since each
            // level's platform carries the working one.
            Build.Add<HurdleSpawner>(managers).enabled = false;
            SoundManager sound = Build.Add<SoundManager>(managers);
            // SoundManager's source sits on the managers object itself, apart from the two child
            // sources that AudioHandler uses.
            sound.source = Build.Source(managers);
            Build.Add<EventManager>(managers);
            Build.Add<FPSDisplay>(managers);

            // Utility references: the ad network, store, game centre and remote settings.
            GameObject utility = Build.Obj("UtilityRefrences");
            UtilityRefrences utilityRefrences = Build.Add<UtilityRefrences>(utility);
            AdsManager ads = Build.Add<AdsManager>(utility);
            // Three placements, at indices 0 to 2. Only index 2 is given a callback event, further
            // down after AdDemo is set up; the other two keep what AdPlacement's constructor
            // leaves.
            ads.AdPlacements = new[] { new AdPlacement(), new AdPlacement(), new AdPlacement() };
            ads.NativeAdPlacement = 3;
            utilityRefrences.AdsManager = ads;
            utilityRefrences.GameCentreManager = Build.Add<GameCentreManager>(utility);
            utilityRefrences.IAPManager = Build.Add<IAPManager>(utility);
            utilityRefrences._cameraShake = Build.Add<CameraShake>(utility);
            RemoteSettingManager remote = Build.Add<RemoteSettingManager>(utility);
            // Holds one string-valued remote setting keyed CrossPromo, separate from the
            // HalloweenEvent key that Boot's selector uses.
            remote._RemoteSettings = new[] { new RemoteDataType { Key = "CrossPromo", isString = true } };
            utilityRefrences.RemoteSettingsManager = remote;
            Build.Add<IapCallBakManager>(utility);
            AdDemo adDemo = Build.Add<AdDemo>(Build.Obj("AdDemo", utility));
            adDemo.adsManager = ads;
            // The reward panel is created inactive, as a child of AdDemo's object.
            adDemo.rewardPanel = Build.Obj("RewardPanel", adDemo.gameObject, null, false);
            ads.AdPlacements[2].CallbackEvent = new UnityEngine.Events.UnityEvent();

            // The track: the environment holds the spawner, its patches and the player.
            // An AR build's environment carries the tag that GameManager and LevelManager look for.
            GameObject environment = Build.Obj("Enviroment", null, Constants.IsArMode ? "AR_Environment" : "Enviroment");
            EnvironmentSpawnManager spawner = Build.Add<EnvironmentSpawnManager>(environment);
            spawner.enviroment = environment.transform;
            // Player() builds the player prefab, and the spawner keeps that prefab's transform.
            spawner.sheep = Player().transform;
            // 48 matches the length of each patch's ground: a box 48 long, centred at local x -24,
            // so a patch spans x 0 to -48.
            spawner.PatchLength = 48;
            spawner.InitialSpawnCount = 3;
            spawner.difficultyShiftChance = 50;
            spawner.difficultyShiftAmount = 10;
            // DifficultyChance is left as an empty list.
            spawner.DifficultyChance = new List<DifficultyChanceType>();
            spawner.EnvironmnetPatchPrefabs = new List<EnvironmentPrefabDiffBracket>();
            // Four brackets times two variants gives eight patches. Each bracket passes difficulty
            // b + 1, from 1 for Easy to 4 for Extreme; for example b = 2, p = 1 builds HardPatch2
            // with difficulty 3.
            string[] brackets = { "Easy", "Medium", "Hard", "Extreme" };
            for (int b = 0; b < brackets.Length; b++)
            {
                EnvironmentPrefabDiffBracket bracket = new EnvironmentPrefabDiffBracket { bracketName = brackets[b], environList = new List<EnvironmentPatch>() };
                for (int p = 0; p < 2; p++)
                {
                    bracket.environList.Add(Patch(brackets[b] + "Patch" + (p + 1), b + 1, p));
                }
                spawner.EnvironmnetPatchPrefabs.Add(bracket);
            }
            references.environmentSpawnManager = spawner;

            // Cameras: the player camera waits, off, for the intro camera to hand over.
            GameObject playerCamera = Build.Obj("PlayerCamera", null, null, false);
            playerCamera.transform.position = new Vector3(6, 5, -8);
            PlayerCameraFollow follow = Build.Add<PlayerCameraFollow>(playerCamera);
            // The default position is read after the position is set above, so it holds (6, 5,
            // -8). Swapping these two lines would capture the origin instead.
            follow.cameraDeafualtPosition = playerCamera.transform.position;
            Build.Add<Animator>(playerCamera);
            follow.Smoothness = 5;
            follow.PlayerDeathCameraSpeed = 1;
            follow.MinimumHorizontalX = -10000;
            follow.MaximumHorizontalX = 10;
            follow.MaximumVerticalY = 20;
            follow.MinimumVerticalZ = -20;
            follow.MaximumVerticalZ = 20;
            follow.RotationX = 20;
            follow.RotationY = -60;
            // The MainCamera tag and the Camera component go on the child object, not on the
            // PlayerCamera root that carries the follow script.
            GameObject lens = Build.Obj("Camera", playerCamera, "MainCamera");
            Build.Add<Camera>(lens);
            CameraZoominOnDeath zoom = Build.Add<CameraZoominOnDeath>(lens);
            zoom.CameraFollow = follow;
            // The follow script and the zoom script point at each other, so both links are set
            // here.
            follow._ChildCamera = zoom;
            references.playerCameraFolllow = follow;
            // PlayerClone is created inactive; only its PlayerCloneManager is kept in
            // ReferenceManager.
            GameObject clone = Build.Obj("PlayerClone", null, null, false);
            references.playerClone = Build.Add<PlayerCloneManager>(clone);

            // The sheep parts come last, once the managers and environment objects they are handed
            // already exist.
            BuildSheep(managers, environment);
        }

        /// <summary>The canvas prefab: UIManager and its screens.</summary>
        static GameObject Canvas()
        {
            GameObject canvas = Build.Obj("Canvas");
            // The RectTransform is added before any other component on the canvas object.
            canvas.AddComponent<RectTransform>();
            UIManager ui = Build.Add<UIManager>(canvas);
            ui.UICanvas = Build.Add<Canvas>(canvas);
            ui.splash = Build.Ui("Splash", canvas);
            // The title label is a child of the splash object, not of the canvas root.
            Build.Label("Title", ui.splash, "LAVA RUN");
            // BuildPanels fills in the rest of UIManager's screens before the canvas is turned
            // into a prefab below.
            BuildPanels(ui);
            return Build.Prefab(canvas);
        }

        /// <summary>The player prefab: the runner with its heads, body, blood, perk effects and the intro camera.</summary>
        static GameObject Player()
        {
            GameObject player = Build.Obj("Player", null, "Player");
            player.transform.localPosition = new Vector3(-4, 0.5f, 0);
            // A yaw of -90 turns the runner's forward direction to -x. That is the direction in
            // which patch content runs, from x 0 towards -48.
            player.transform.localRotation = Quaternion.Euler(0, -90, 0);
            PlayerScript script = Build.Add<PlayerScript>(player);
            Rigidbody body = Build.Add<Rigidbody>(player);
            // Gravity is off on both the runner's body and the ragdoll part below.
            body.useGravity = false;
            Build.Add<CapsuleCollider>(player);
            script.animator = Build.Add<Animator>(player);
            script.PlayerAudioSource = Build.Source(player);
            script.baseSpeed = 4;
            script.maxSpeed = 8;
            script.accelration = 0.05f;
            script.isMainPlayer = true;
            script.FootstepsSound = Build.Art<AudioClip>("Footsteps");
            script.DeathSound = Build.Art<AudioClip>("Death");
            script.GroundFallSfx = Build.Art<AudioClip>("GroundFall");
            script.invincibilitysfx = Build.Art<AudioClip>("Invincibility");
            script.currentBody = Build.Art<Material>("Body");
            script.currenHead = Build.Art<Material>("Head");
            script.InvincibilityBody = Build.Art<Material>("InvincibleBody");
            // The default material and the current body are loaded from the same Body art.
            script.deafualtMaterial = Build.Art<Material>("Body");
            script.avaialbleBodies = new Color[9];
            for (int i = 0; i < 9; i++)
            {
                // Dividing by 8f puts both end colours in the palette: i = 0 gives red, i = 4
                // gives (0.5, 0, 0.5) and i = 8 gives pure blue.
                script.avaialbleBodies[i] = Color.Lerp(Color.red, Color.blue, i / 8f);
            }
            GameObject mesh = Build.Obj("Body", player);
            script.playeBodyMesh = mesh.transform;
            script.playerBody = Build.Add<SkinnedMeshRenderer>(mesh);
            // currentBody is assigned above, so the renderer starts with the Body material.
            script.playerBody.material = script.currentBody;
            GameObject ragdoll = Build.Obj("Ragdoll", mesh);
            Build.Add<Rigidbody>(ragdoll).useGravity = false;
            Build.Add<BoxCollider>(ragdoll);
            GameObject heads = Build.Obj("Heads", player);
            heads.transform.localPosition = new Vector3(0, 1.5f, 0);
            script.availableHeads = new GameObject[18];
            // Builds 18 inactive heads, each tagged Player, kinematic and sharing currenHead.
            // currenHead is set above, so the material exists before the loop runs.
            for (int i = 0; i < 18; i++)
            {
                GameObject head = Build.Obj("Head" + i, heads, "Player", false);
                Build.Add<MeshRenderer>(head).material = script.currenHead;
                Rigidbody headBody = Build.Add<Rigidbody>(head);
                headBody.isKinematic = true;
                headBody.useGravity = false;
                script.availableHeads[i] = head;
            }
            script.bloodParent = Build.Obj("BloodParent", player).transform;
            script.bloodPrefab = Build.Prefab(Build.Obj("Blood"));
            script.bloodPrefab2 = Build.Prefab(Build.Obj("BloodSplash"));
            // The burst prefab is created inactive and carries DestroyAfterTime with DeathDelay 3.
            script.bloodBurst = Build.Prefab(Build.Obj("BloodBurst", null, null, false));
            Build.Add<DestroyAfterTime>(script.bloodBurst).DeathDelay = 3;
            script.FireGem = Build.Prefab(Build.Obj("FireGem"));
            GameObject headStart = Build.Obj("HeadStartParticles", player, null, false);
            Build.Add<HeadStartParticles>(headStart).mySource = Build.Source(headStart);
            script.HeadStartParticles = headStart;
            GameObject timer = Build.Obj("InvincibilityTimer", player, null, false);
            InvincibilityTimer invincibility = Build.Add<InvincibilityTimer>(timer);
            // The AudioSource is added to the timer object but not stored in any field here.
            Build.Source(timer);
            invincibility.myText = Build.Add<TextMesh>(timer);
            script.invincibilityTimer = invincibility;
            PlayerInvincibilityGlowHandler glow = Build.Add<PlayerInvincibilityGlowHandler>(player);
            glow.myBodyMaterial = script.playerBody;
            GameObject feet = Build.Obj("GroundCheck", player);
            // The ground check is a trigger box on its own child object, separate from the
            // runner's capsule collider.
            Build.Add<BoxCollider>(feet).isTrigger = true;
            Build.Add<PlayerGroundCheck>(feet);
            // Sits 3 up and 6 back from the runner, with a camera, an animator and
            // StartCameraScript. It is the intro camera; PlayerCamera is built inactive to wait
            // for it.
            GameObject startCamera = Build.Obj("StartCamera", player);
            startCamera.transform.localPosition = new Vector3(0, 3, -6);
            Build.Add<Camera>(startCamera);
            Build.Add<Animator>(startCamera);
            Build.Add<StartCameraScript>(startCamera);
            script.cameraComponent = startCamera;
            return Build.Prefab(player);
        }

        /// <summary>
        /// A track patch prefab of one difficulty bracket: ground, its proximity trigger just past the far
        /// end (wired to ProxyTrigger, which clears the patch once the runner has left it), obstacles with
        /// their activators, coins, and head-start points.
        /// </summary>
        static EnvironmentPatch Patch(string name, int difficulty, int variant)
        {
            // The patch root is created inactive and becomes a prefab only on the return below.
            GameObject root = Build.Obj(name, null, null, false);
            EnvironmentPatch patch = Build.Add<EnvironmentPatch>(root);
            // difficulty runs from 1 to 4 here and is cast straight to the enum, so the enum's
            // values have to line up with those numbers.
            patch.myDiffRating = (Constants.EnvironmentDifficultyRating)difficulty;
            GameObject ground = Build.Obj("Ground", root, "Ground");
            ground.transform.localPosition = new Vector3(-24, -0.5f, 0);
            Build.Add<BoxCollider>(ground).size = new Vector3(48, 1, 6);

            GameObject trigger = Build.Obj("ProximityTrigger", root);
            // The trigger sits at x -55, 7 units past the ground's far end at -48, and fires at 6
            // units. With detection at 6, it fires once the runner is within 6 units of -55, which
            // is just after the runner leaves the ground.
            trigger.transform.localPosition = new Vector3(-55, 0.5f, 0);
            patch.myProxyTrigger = Build.Add<ProximityTrigger>(trigger);
            patch.myProxyTrigger.detectionDistance = 6;
            patch.myProxyTrigger.checkFreqency = 0.1f;
            patch.myProxyTrigger.isRunning = false;
            // Every patch is marked as a starting patch, and its trigger begins not running.
            patch.myProxyTrigger.isStartingPatch = true;
            // The trigger's event is wired to the patch's ProxyTrigger method by name.
            Host.Wire(patch.myProxyTrigger.onTriggeredEvent, patch, "ProxyTrigger");

            Constants.ObstacleType[] types = variant == 0
                ? new[] { Constants.ObstacleType.TwoWay, Constants.ObstacleType.Rotator, Constants.ObstacleType.Animator }
                : new[] { Constants.ObstacleType.OneWay, Constants.ObstacleType.PathChanger, Constants.ObstacleType.TwoWay };
            // Builds difficulty + 1 obstacles, capped at the three types. Easy gets two; Medium
            // and above get all three. They sit at x -12, -24 and -36, so Easy variant 1 gets
            // OneWay at -12 and PathChanger at -24.
            for (int i = 0; i < difficulty + 1 && i < types.Length; i++)
            {
                Obstacle(root, "Obstacle" + (i + 1), types[i], -12 - 12 * i);
            }

            GameObject coins = Build.Obj("Coins", root);
            coins.transform.localPosition = new Vector3(-6, 1, 0);
            GemSpawner gems = Build.Add<GemSpawner>(coins);
            // Coin() runs once per patch, so each of the eight patches gets its own coin prefab.
            gems.gemPrefab = Coin();
            gems.CoinstextPrefab = Build.Prefab(Build.Obj("CoinsText"));
            // The text mesh and rigidbody are added to the object that Build.Prefab returned.
            Build.Add<TextMesh>(gems.CoinstextPrefab);
            Build.Add<Rigidbody>(gems.CoinstextPrefab).useGravity = false;

            GameObject turn = Build.Obj("TurnAround", root);
            // The turn-around trigger sits at x -46, just inside the ground's far end at -48.
            turn.transform.localPosition = new Vector3(-46, 0.5f, 0);
            Build.Add<BoxCollider>(turn).isTrigger = true;
            Build.Add<Animator>(turn);
            Build.Add<ObstacleToChangeRotation>(turn);
            GameObject lava = Build.Obj("Lava", root);
            // The lava trigger sits 3 below the ground's centre and offset 4 in z.
            lava.transform.localPosition = new Vector3(-24, -3, 4);
            Build.Add<BoxCollider>(lava).isTrigger = true;
            Build.Add<FallInLavaSfxHandler>(lava);

            HeadStartSpawnPointsHandler headStart = Build.Add<HeadStartSpawnPointsHandler>(root);
            GameObject point = Build.Obj("HeadStartPoint", root);
            point.transform.localPosition = new Vector3(-30, 0.5f, 0);
            headStart.SpawnPoints = new[] { point.transform };
            // Only the first Easy patch, EasyPatch1, gets the tutorial obstacle. It sits at x -3,
            // before that patch's first obstacle at -12.
            if (difficulty == 1 && variant == 0)
            {
                TutorialObstacle(root);
            }
            return Build.Prefab(patch);
        }

        /// <summary>An obstacle: the moving part with its eye, the hit volume, and the activator before it.</summary>
        static Obstacle Obstacle(GameObject patch, string name, Constants.ObstacleType type, float x)
        {
            GameObject root = Build.Obj(name, patch);
            root.transform.localPosition = new Vector3(x, 0, 0);
            Obstacle obstacle = Build.Add<Obstacle>(root);
            obstacle.obstacleType = type;
            obstacle.targetParent = Build.Obj("Block", root);
            // The block rests 0.5 up, and positionToReach moves it 3 along z from there.
            obstacle.targetParent.transform.localPosition = new Vector3(0, 0.5f, 0);
            obstacle.positionToReach = new Vector3(0, 0.5f, 3);
            obstacle.resetAngle = 0;
            obstacle.CanShakeCamera = true;
            obstacle.onMove = Build.Art<AudioClip>("ObstacleMove");
            obstacle.onMoveChain = Build.Art<AudioClip>("ObstacleMoveChain");
            obstacle.renderForEye = Build.Add<MeshRenderer>(Build.Obj("Eye", obstacle.targetParent));
            // Only Animator-type obstacles get an Animator, on the moving block.
            if (type == Constants.ObstacleType.Animator)
            {
                obstacle.animatorComponent = Build.Add<Animator>(obstacle.targetParent);
            }
            Build.Add<ShakeCameraOnOstacleHit>(root);
            Build.Add<BoxCollider>(obstacle.targetParent);
            // A patch's first obstacle is one an invincible player survives; the others end invincibility.
            Build.Add<ObstacleHit>(obstacle.targetParent).CanEffectPlayer = name == "Obstacle1";
            Build.Add<ObstaclePlayerPush>(obstacle.targetParent);
            GameObject activator = Build.Obj("Activator", root);
            // The activator sits 6 units on the +x side. The runner heads towards -x, so it
            // reaches the activator before the obstacle.
            activator.transform.localPosition = new Vector3(6, 0.5f, 0);
            Build.Add<BoxCollider>(activator).isTrigger = true;
            Build.Add<ObstacleActivator>(activator).myObstacle = obstacle;
            return obstacle;
        }

        static void TutorialObstacle(GameObject patch)
        {
            GameObject root = Build.Obj("TutorialObstacle", patch);
            // At local x -3 the activator below, 2 further along +x, lands at patch x -1, the
            // first thing the runner meets on that patch.
            root.transform.localPosition = new Vector3(-3, 0, 0);
            TutorialObstacle obstacle = Build.Add<TutorialObstacle>(root);
            obstacle.obstacleType = Constants.ObstacleType.TwoWay;
            // Unlike the Block in Obstacle, this one keeps its default local position, and its
            // target is 3 along z from there.
            obstacle.targetParent = Build.Obj("Block", root);
            obstacle.positionToReach = new Vector3(0, 0, 3);
            obstacle.renderForEye = Build.Add<MeshRenderer>(Build.Obj("Eye", obstacle.targetParent));
            // Unlike Obstacle, this one is given its eye material and both eye textures directly.
            obstacle.renderForEye.material = Build.Art<Material>("ObstacleEye");
            obstacle.defaultRenderTexture = Build.Art<Texture>("EyeDefault");
            obstacle.activatorTexture = Build.Art<Texture>("EyeLit");
            obstacle.onMove = Build.Art<AudioClip>("ObstacleMove");
            obstacle.onMoveChain = Build.Art<AudioClip>("ObstacleMoveChain");
            GameObject activator = Build.Obj("TutorialActivator", root);
            activator.transform.localPosition = new Vector3(2, 0.5f, 0);
            Build.Add<BoxCollider>(activator).isTrigger = true;
            Build.Add<TutorialObstacleActivator>(activator).myObstacle = obstacle;
        }

        static GameObject Coin()
        {
            GameObject coin = Build.Obj("Coin");
            GemController gem = Build.Add<GemController>(coin);
            gem.scaleSpeed = 0.2f;
            gem.postScaleDelay = 0.1f;
            gem.MoveSpeed = 10;
            gem.gemTravelSpeed = 5;
            gem.rotationSpeed = 1;
            gem.gemClip = Build.Art<AudioClip>("Coin");
            gem.GemsBurstClip = Build.Art<AudioClip>("CoinsBurst");
            // The coin's AudioSource is added but not kept in a field.
            Build.Source(coin);
            Build.Add<Animator>(coin);
            Build.Add<Rigidbody>(coin).useGravity = false;
            // The coin's trigger collider sits on the same object as its gravity-free rigidbody,
            // animator and renderer.
            Build.Add<BoxCollider>(coin).isTrigger = true;
            Build.Add<MeshRenderer>(coin);
            return Build.Prefab(coin);
        }
    }
}
