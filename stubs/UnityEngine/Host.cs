// Stand-in for the Unity engine: the host-facing side (not Unity's API). The example and the tests
// use it to do what the Unity editor and player do: register and load scenes, run frames, feed
// input and physics contacts, mark prefabs, wire inspector events, and reset everything.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 30f;

        /// <summary>Raised each frame after Update, before LateUpdate: scaled and unscaled delta time.</summary>
        public static event Action<float, float> Tick;

        /// <summary>Raised at the start of Reset, so other stand-ins drop their state.</summary>
        public static event Action Resetting;

        /// <summary>Every line the stand-ins show the user (dialogs, ads, opened links).</summary>
        public static event Action<string> Output;

        internal static void RaiseTick(float scaled, float unscaled)
        {
            if (Tick != null)
            {
                Tick(scaled, unscaled);
            }
        }

        public static void Print(string line)
        {
            if (Output != null)
            {
                Output(line);
            }
            else
            {
                Console.WriteLine(line);
            }
        }

        public static void RegisterScene(string name, Action build)
        {
            Engine.scenes[name] = build;
        }

        public static void LoadScene(string name)
        {
            Engine.LoadScene(name);
        }

        public static string ActiveScene
        {
            get { return Engine.activeScene; }
        }

        public static void Frame()
        {
            Engine.Frame(FrameTime);
        }

        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++)
            {
                Frame();
            }
        }

        /// <summary>A tap (mouse button 0) on the next frame.</summary>
        public static void Tap()
        {
            Input.QueueMouse(0);
        }

        public static void PressKey(KeyCode key)
        {
            Input.QueueKey(key);
        }

        /// <summary>Two objects touch: trigger messages if either collider is a trigger, else collision messages, both ways.</summary>
        public static void Touch(GameObject a, GameObject b)
        {
            Physics.Contact(a, b);
        }

        /// <summary>Marks an object as a prefab asset: it leaves the scene, gets no messages, and is only cloned.</summary>
        public static T Prefab<T>(T obj) where T : Object
        {
            GameObject go = obj as GameObject ?? (obj as Component).gameObject;
            foreach (GameObject each in go.transform.Subtree())
            {
                each.isPrefab = true;
            }
            return obj;
        }

        /// <summary>An inspector-wired persistent listener: the target's method by name, with an optional argument.</summary>
        public static void Wire(Events.UnityEventBase evt, Object target, string method, object argument = null)
        {
            evt.AddPersistent(target, method, argument);
        }

        public static string PathOf(GameObject go)
        {
            return go.transform.parentTransform == null ? go.name : PathOf(go.transform.parentTransform.gameObject) + "/" + go.name;
        }

        /// <summary>The scene's objects, roots first in creation order, each followed by its children.</summary>
        public static IEnumerable<GameObject> SceneObjects()
        {
            return Engine.SceneObjects().Where(go => go.transform.parentTransform == null).SelectMany(go => go.transform.Subtree()).ToList();
        }

        public static void Reset()
        {
            if (Resetting != null)
            {
                Resetting();
            }
            Engine.Reset();
        }
    }
}
