// The older sheep-and-grass version's parts in the Main scene: the sheep, their parent and the
// sheep-field camera, the level platform with its hurdles, grass and playable items, the butcher
// spawner, and the sheep mode's sounds.
using UnityEngine;

namespace Example
{
    public static partial class Scenes
    {
        /// <summary>The older version's parts that the program has places for.</summary>
        static void BuildSheep(GameObject managers, GameObject environment)
        {
            // The sheep gather under their own root, outside the environment that a reset clears.
            GameObject sheepParent = Build.Obj("SheepParent");
            sheepParent.transform.position = new Vector3(0, 1, 0);
            GameManager game = managers.GetComponent<GameManager>();
            game.SheepParent = sheepParent.transform;
            game.sheepSpawnParticles = Build.Prefab(Build.Obj("SheepSpawnParticles"));
            Build.Add<DestroyAfterTime>(game.sheepSpawnParticles).DeathDelay = 2;
            game.ptsEffect = Build.Prefab(Build.Obj("PtsEffect"));
            Build.Add<TextMesh>(game.ptsEffect);

            // The levels: the platform each level spawns, the 4 by 4 grid, and the sheep prefab.
            LevelManager levels = managers.GetComponent<LevelManager>();
            levels.platformPrefab = Platform();
            levels.distanceDiff = 4;
            levels.posLimitinAxis = 6;
            levels.sheeps.Add(Sheep());

            SoundManager sound = managers.GetComponent<SoundManager>();
            foreach (string clip in new[] { "Alert", "GrassGrows", "GrassGoes", "EatingGrass", "SheepSpawn", "CryingSheepGameOver" })
            {
                sound.sounds.Add(Build.Art<AudioClip>(clip));
            }
            for (int i = 1; i <= 3; i++)
            {
                sound.sheepSounds.Add(Build.Art<AudioClip>("Baa" + i));
            }

            Build.Add<ButcherSpawner>(Build.Obj("ButcherSpawner"));

            GameObject sheepCamera = Build.Obj("SheepCamera", null, "MainCamera");
            Build.Add<Camera>(sheepCamera);
            sheepCamera.transform.position = new Vector3(0, 12, -10);
            CameraFollow follow = Build.Add<CameraFollow>(sheepCamera);
            follow.target = sheepParent.transform;
            follow.offset = new Vector3(0, 12, -10);
        }

        /// <summary>The sheep prefab, named so that GameManager.ResetAllGame finds its clone as "Sheeps(Clone)".</summary>
        static GameObject Sheep()
        {
            GameObject sheep = Build.Obj("Sheeps", null, "Sheep");
            Build.Add<BoxCollider>(sheep);
            return Build.Prefab(sheep);
        }

        /// <summary>
        /// A level's platform: its HurdleSpawner with the warning signs (boulder lanes, "FWD" or
        /// "BWD"), the boulder, knife and lava prefabs and the knife points; the grass spawner; a
        /// playable item and the walls it scores on.
        /// </summary>
        static GameObject Platform()
        {
            GameObject platform = Build.Obj("Platform");
            HurdleSpawner hurdles = Build.Add<HurdleSpawner>(platform);
            hurdles.PlayableItemSound = Build.Source(platform);
            hurdles.PlayableItemSound.clip = Build.Art<AudioClip>("PlayableItem");

            Transform boulder = Hurdle("Boulder", false);
            hurdles.forwardVerticalBoulder = boulder;
            hurdles.backwardVerticalBoulder = boulder;
            hurdles.forwardHorizontalalBoulder = boulder;
            hurdles.backwardHorizontalalBoulder = boulder;
            hurdles.VerticalWarningSigns.Add(WarningSign("VerticalSignFWD", platform, new Vector3(-2, 0, -8), 0));
            hurdles.VerticalWarningSigns.Add(WarningSign("VerticalSignBWD", platform, new Vector3(2, 0, 8), 180));
            hurdles.HorizontalWarningSigns.Add(WarningSign("HorizontalSignFWD", platform, new Vector3(-8, 0, -2), 90));
            hurdles.HorizontalWarningSigns.Add(WarningSign("HorizontalSignBWD", platform, new Vector3(8, 0, 2), -90));
            hurdles.Knife = Hurdle("Knife", false);
            for (int i = 0; i < 2; i++)
            {
                GameObject point = Build.Obj("KnifePoint" + (i + 1), platform);
                point.transform.localPosition = new Vector3(i == 0 ? -4 : 4, 1, i == 0 ? -4 : 4);
                hurdles.Knives.Add(point);
            }
            hurdles.lava = Hurdle("Lava", true);

            GameObject grass = Build.Obj("GrassSpawner", platform);
            GrassSpawner grassSpawner = Build.Add<GrassSpawner>(grass);
            grassSpawner.distanceDiff = 4;
            grassSpawner.posLimitinAxis = 6;
            for (int i = 1; i <= 4; i++)
            {
                grassSpawner.grassPatches.Add(Grass(i));
            }

            GameObject item = Build.Obj("PlayableItem", platform);
            item.transform.localPosition = new Vector3(0, 1, 4);
            Build.Add<SphereCollider>(item);
            Build.Add<PlayableItems>(item).plateform = hurdles;
            foreach (int z in new[] { 9, -9 })
            {
                GameObject wall = Build.Obj("PlayableWall", platform, "PlayableWall");
                wall.transform.localPosition = new Vector3(0, 1, z);
                BoxCollider box = Build.Add<BoxCollider>(wall);
                box.isTrigger = true;
                box.size = new Vector3(16, 2, 1);
            }
            return Build.Prefab(platform);
        }

        static GameObject WarningSign(string name, GameObject platform, Vector3 position, float yaw)
        {
            GameObject sign = Build.Obj(name, platform, null, false);
            sign.transform.localPosition = position;
            sign.transform.localRotation = Quaternion.Euler(0, yaw, 0);
            return sign;
        }

        static Transform Hurdle(string name, bool trigger)
        {
            GameObject hurdle = Build.Obj(name);
            Build.Add<BoxCollider>(hurdle).isTrigger = trigger;
            return Build.Prefab(hurdle).transform;
        }

        /// <summary>A grass patch: its trigger, fading mesh, death animation, eating particles and centre.</summary>
        static GameObject Grass(int variant)
        {
            GameObject grass = Build.Obj("Grass");
            Build.Add<BoxCollider>(grass).isTrigger = true;
            Build.Add<Animator>(grass);
            GrassController controller = Build.Add<GrassController>(grass);
            controller._mesh = Build.Add<MeshRenderer>(grass);
            controller._mesh.sharedMaterial = Build.Art<Material>("Grass" + variant);
            controller.ColorStart = new Color(0.3f, 0.8f, 0.2f, 1);
            Build.Obj("GrassParticles", grass, null, false);
            controller.centerPoint = grass.transform;
            return Build.Prefab(grass);
        }
    }
}
