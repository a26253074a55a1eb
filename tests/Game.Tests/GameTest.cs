// The tests' shared start: each test starts the game afresh, as a new process would, from the
// example's scenes, and plays it through the example's commands.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public abstract class GameTest : IDisposable
    {
        protected readonly List<string> Printed = new List<string>();
        private readonly Dictionary<string, string> settings = new Dictionary<string, string>();

        protected GameTest()
        {
            Host.Reset();
            // Static state that a new process would start without.
            typeof(ReferenceManager).GetField("IsSpawningdone", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
            GameManager.isPlayAgain = false;
            GameManager.ResetTurn();
            Host.Output += Printed.Add;
            Scenes.Register();
        }

        public void Dispose()
        {
            Host.Output -= Printed.Add;
            foreach (KeyValuePair<string, string> setting in settings)
            {
                Environment.SetEnvironmentVariable(setting.Key, setting.Value);
            }
            Host.Reset();
        }

        /// <summary>An environment setting for this test only.</summary>
        protected void Setting(string name, string value)
        {
            if (!settings.ContainsKey(name))
            {
                settings[name] = Environment.GetEnvironmentVariable(name);
            }
            Environment.SetEnvironmentVariable(name, value);
        }

        protected static void Boot()
        {
            Scenes.Boot();
        }

        protected static void Do(string command)
        {
            Commands.Run(command);
        }

        protected static GameObject Find(string path)
        {
            return Commands.Find(path);
        }

        protected static T Get<T>(string path)
        {
            return Find(path).GetComponent<T>();
        }

        protected static PlayerScript Player
        {
            get { return ReferenceManager.instance.playerScript; }
        }

        protected static bool Exists(string path)
        {
            return Host.SceneObjects().Any(o => Host.PathOf(o) == path);
        }

        protected static UIManager UI
        {
            get { return ReferenceManager.instance.uiManager; }
        }

        protected static GameObject Panel(string tag)
        {
            return UI.PanelsRerefences[tag];
        }

        /// <summary>The runner touches a coin of the track.</summary>
        protected static GemController TouchACoin()
        {
            GemController coin = UnityEngine.Object.FindObjectsOfType<GemController>().First();
            Host.Touch(Player.gameObject, coin.gameObject);
            Host.Frame();
            return coin;
        }

        /// <summary>Play, then the intro camera's hand-over and the player camera's end of intro, as their animations call them.</summary>
        protected static void StartRun()
        {
            Do("click Canvas(Clone)/MainMenu(Clone) MainMenu.OnPlayButton");
            Host.Run(0.5f);
            Do("click Enviroment/Player(Clone)/StartCamera StartCameraScript.ActivatePlayerCamera");
            Do("click PlayerCamera PlayerCameraFollow.EndCameraStartAnimation");
        }
    }
}
