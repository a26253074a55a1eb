// Stand-in for the Unity engine: the player loop. It keeps the scene's objects, sends messages by
// name (Awake, OnEnable, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy),
// runs invokes, coroutines and delayed destroys, moves rigidbodies and loads scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Every GameObject is kept in objects and driven one Frame at a time: Start for new
    /// behaviours, then FixedUpdate and rigidbody steps as the fixed accumulator allows. After
    /// these come Update, due invokes, coroutines, LateUpdate, visibility, OnGUI, end-of-frame
    /// coroutines, delayed destroys and a queued scene load. Messages are found by reflection,
    /// cached per type and name with at most one parameter, and sent only to behaviours whose
    /// OnEnable was delivered. RefreshActivation sends Awake, OnEnable and OnDisable as activation
    /// changes. It does nothing while a scene is being built, so LoadScene calls it for each new
    /// root afterwards.
    /// </summary>
    internal static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float repeat;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string activeScene = "";
        internal static string pendingScene;
        internal static AsyncOperation pendingOperation;
        internal static bool building;
        internal static int frameCount;
        internal static int phase;
        private static float fixedAccumulator;
        private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal const int BetweenFrames = 0, InUpdate = 1, EndOfFrame = 2;

        internal static void Register(GameObject go)
        {
            objects.Add(go);
        }

        internal static IEnumerable<GameObject> SceneObjects()
        {
            return objects.Where(o => !o.destroyed && !o.isPrefab).ToList();
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in SceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type == typeof(GameObject))
                {
                    yield return go;
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }

        internal static MethodInfo Find(Type type, string name)
        {
            MethodInfo method;
            if (!methods.TryGetValue((type, name), out method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1)
                        .OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                }
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Calls a message by name; false when the object has no such method.</summary>
        internal static bool Call(object target, string name, object argument = null)
        {
            MethodInfo method = Find(target.GetType(), name);
            if (method == null)
            {
                return false;
            }
            ParameterInfo[] parameters = method.GetParameters();
            try
            {
                method.Invoke(target, parameters.Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        internal static void RefreshActivation(GameObject root)
        {
            if (building || root.isPrefab || root.destroyed)
            {
                return;
            }
            foreach (GameObject go in root.transform.Subtree().ToList())
            {
                bool active = go.activeInHierarchy;
                if (!active)
                {
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>())
                    {
                        mb.StopAllCoroutines();
                    }
                }
                foreach (Component c in go.components.ToList())
                {
                    Behaviour behaviour = c as Behaviour;
                    if (behaviour == null || c.destroyed || go.destroyed)
                    {
                        continue;
                    }
                    if (active && !behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
                    bool should = active && behaviour.enabled && go.activeInHierarchy && !c.destroyed;
                    if (should && !behaviour.enabledDelivered)
                    {
                        behaviour.enabledDelivered = true;
                        Call(behaviour, "OnEnable");
                    }
                    else if (!should && behaviour.enabledDelivered)
                    {
                        behaviour.enabledDelivered = false;
                        Call(behaviour, "OnDisable");
                    }
                }
            }
        }

        private static IEnumerable<Behaviour> LiveBehaviours()
        {
            foreach (GameObject go in SceneObjects())
            {
                foreach (Component c in go.components.ToArray())
                {
                    if (c is Behaviour b && b.enabledDelivered && !c.destroyed)
                    {
                        yield return b;
                    }
                }
            }
        }

        private static void Send(string message)
        {
            foreach (Behaviour b in LiveBehaviours().ToList())
            {
                if (b.enabledDelivered && !b.destroyed)
                {
                    StartIfNeeded(b);
                    if (b.enabledDelivered && !b.destroyed)
                    {
                        Call(b, message);
                    }
                }
            }
        }

        private static void StartIfNeeded(Behaviour b)
        {
            if (!b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
        }

        internal static void Frame(float dt)
        {
            frameCount++;
            Input.BeginFrame();
            foreach (Behaviour b in LiveBehaviours().ToList())
            {
                if (b.enabledDelivered && !b.destroyed)
                {
                    StartIfNeeded(b);
                }
            }
            RemoteSettings.FirstFrame();

            fixedAccumulator += dt * Time.timeScale;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                Time.fixedTime += Time.fixedDeltaTime;
                Send("FixedUpdate");
                foreach (Behaviour b in LiveBehaviours().ToList())
                {
                    if (b is Rigidbody body)
                    {
                        body.Step(Time.fixedDeltaTime);
                    }
                }
                Time.inFixedStep = false;
            }

            Time.Advance(dt);
            phase = InUpdate;
            Send("Update");
            RunInvokes();
            RunCoroutines();
            Host.RaiseTick(dt * Time.timeScale, dt);
            Send("LateUpdate");
            Render();
            Send("OnGUI");
            phase = EndOfFrame;
            RunCoroutines();
            phase = BetweenFrames;
            RunDestroys();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                AsyncOperation operation = pendingOperation;
                pendingScene = null;
                pendingOperation = null;
                LoadScene(scene);
                if (operation != null)
                {
                    operation.isDone = true;
                    operation.progress = 1f;
                }
            }
            Input.EndFrame();
        }

        /// <summary>Nothing is drawn: an object with a renderer counts as visible while it is active.</summary>
        private static void Render()
        {
            foreach (GameObject go in SceneObjects().ToList())
            {
                bool visible = go.activeInHierarchy && go.components.Exists(c => c is Renderer r && r.enabled && !c.destroyed);
                if (visible != go.visible)
                {
                    go.visible = visible;
                    foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    {
                        Call(mb, visible ? "OnBecameVisible" : "OnBecameInvisible");
                    }
                }
            }
        }

        private static void RunInvokes()
        {
            foreach (Invocation invocation in invokes.OrderBy(i => i.due).ToList())
            {
                if (!invokes.Contains(invocation) || invocation.due > Time.time)
                {
                    continue;
                }
                if (invocation.target == null)
                {
                    invokes.Remove(invocation);
                    continue;
                }
                if (invocation.repeat > 0)
                {
                    invocation.due += invocation.repeat;
                }
                else
                {
                    invokes.Remove(invocation);
                }
                Call(invocation.target, invocation.method);
            }
        }

        private static void RunCoroutines()
        {
            foreach (GameObject go in SceneObjects())
            {
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    foreach (Coroutine c in mb.coroutines.ToArray())
                    {
                        if (mb.destroyed || !go.activeInHierarchy)
                        {
                            c.Stop();
                        }
                        else if (c.Ready())
                        {
                            c.Step();
                        }
                    }
                }
            }
        }

        private static void RunDestroys()
        {
            foreach (KeyValuePair<Object, float> pending in pendingDestroys.ToList())
            {
                if (pending.Value <= Time.time + 1e-5f)
                {
                    pendingDestroys.Remove(pending);
                    DestroyNow(pending.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (Object.IsNull(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (GameObject each in go.transform.Subtree().Reverse().ToList())
                {
                    foreach (Component c in each.components.ToList())
                    {
                        DestroyComponent(c);
                    }
                    each.destroyed = true;
                }
                if (go.transform.parentTransform != null)
                {
                    go.transform.parentTransform.children.Remove(go.transform);
                }
                objects.RemoveAll(o => o.destroyed);
            }
            else if (obj is Component component)
            {
                DestroyComponent(component);
                component.gameObject.components.Remove(component);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.destroyed)
            {
                return;
            }
            if (c is Behaviour b)
            {
                if (b.enabledDelivered)
                {
                    b.enabledDelivered = false;
                    Call(b, "OnDisable");
                }
                if (b is MonoBehaviour mb)
                {
                    mb.StopAllCoroutines();
                }
                if (b.awoken)
                {
                    Call(b, "OnDestroy");
                }
            }
            c.destroyed = true;
        }

        internal static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            }
            foreach (GameObject go in objects.Where(o => o.transform.parentTransform == null && !o.persistent && !o.isPrefab).ToList())
            {
                DestroyNow(go);
            }
            objects.RemoveAll(o => o.isPrefab || o.destroyed);
            activeScene = name;
            int first = objects.Count;
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.Skip(first).Where(o => o.transform.parentTransform == null).ToList())
            {
                RefreshActivation(go);
            }
        }

        internal static void Reset()
        {
            foreach (GameObject go in objects.Where(o => o.transform.parentTransform == null).ToList())
            {
                DestroyNow(go);
            }
            objects.Clear();
            invokes.Clear();
            pendingDestroys.Clear();
            pendingScene = null;
            pendingOperation = null;
            activeScene = "";
            frameCount = 0;
            fixedAccumulator = 0f;
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reset();
            RemoteSettings.Reset();
            Physics.contacts.Clear();
        }
    }
}
