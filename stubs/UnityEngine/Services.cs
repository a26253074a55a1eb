// Stand-in for the Unity engine's services: Time, PlayerPrefs (kept in a file), Application,
// Debug, Input (fed by the host), Screen, GUI, Resources (blank placeholders), RemoteSettings
// (read from a file), SystemInfo and SceneManager.
// Settings (environment variables): UNITY_PLAYERPREFS (the preferences file; default under the
// user's data folder), UNITY_REMOTE_SETTINGS (a key=value file for the remote settings service),
// UNITY_OFFLINE=1 (no internet), UNITY_DEVICE_ID (the device's id).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        internal static bool inFixedStep;
        private static float frameDelta;
        private static float unscaledDelta;
        public static float time { get; private set; }
        public static float fixedTime { get; internal set; }
        public static float unscaledTime { get; private set; }
        public static int frameCount { get; private set; }

        public static float deltaTime
        {
            get { return inFixedStep ? fixedDeltaTime : frameDelta; }
        }

        public static float unscaledDeltaTime
        {
            get { return unscaledDelta; }
        }

        /// <summary>Simulated real time: the unscaled time of the frames run so far.</summary>
        public static float realtimeSinceStartup
        {
            get { return unscaledTime; }
        }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDelta = dt;
            unscaledTime += dt;
            // This stub puts no cap on the frame step, while Unity limits deltaTime by
            // Time.maximumDeltaTime.
            frameDelta = dt * timeScale;
            time += frameDelta;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            time = fixedTime = unscaledTime = frameDelta = unscaledDelta = 0f;
            frameCount = 0;
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;

        private static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "playerprefs.txt");
                }
                return path;
            }
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            int eq = line.IndexOf('=');
                            if (eq > 0)
                            {
                                values[line.Substring(0, eq)] = Uri.UnescapeDataString(line.Substring(eq + 1));
                            }
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>Between tests: an empty store that the file is not read into.</summary>
        internal static void Reset()
        {
            values = new Dictionary<string, string>();
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            int result;
            return Values.TryGetValue(key, out value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value.ToString(CultureInfo.InvariantCulture);
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            string value;
            float result;
            return Values.TryGetValue(key, out value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }

        /// <summary>
        /// Unity's PlayerPrefs offers no way to list its keys, so this sorted listing exists only
        /// in the stub.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> All()
        {
            return Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList();
        }

        public static void Save()
        {
            string path = FilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, Values.Select(p => p.Key + "=" + Uri.EscapeDataString(p.Value)));
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static NetworkReachability internetReachability
        {
            get
            {
                return Environment.GetEnvironmentVariable("UNITY_OFFLINE") == "1" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
            }
        }

        public static void OpenURL(string url)
        {
            // This stub only prints a line, whereas Unity hands the URL to the system to open.
            Host.Print("Open URL: " + url);
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get { return Environment.GetEnvironmentVariable("UNITY_DEVICE_ID") ?? "device-" + Environment.MachineName.ToLowerInvariant(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Console.Error.WriteLine("Exception: " + exception);
        }
    }

    public enum KeyCode
    {
        None,
        Escape,
        Space,
        Return,
        LeftArrow,
        RightArrow,
        UpArrow,
        DownArrow,
        Mouse0
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> queuedKeys = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> downKeys = new HashSet<KeyCode>();
        private static readonly HashSet<int> queuedButtons = new HashSet<int>();
        private static readonly HashSet<int> downButtons = new HashSet<int>();
        public static Vector3 mousePosition;

        internal static void QueueKey(KeyCode key)
        {
            queuedKeys.Add(key);
        }

        internal static void QueueMouse(int button)
        {
            queuedButtons.Add(button);
        }

        internal static void BeginFrame()
        {
            downKeys.UnionWith(queuedKeys);
            queuedKeys.Clear();
            downButtons.UnionWith(queuedButtons);
            queuedButtons.Clear();
        }

        internal static void EndFrame()
        {
            downKeys.Clear();
            downButtons.Clear();
        }

        internal static void Reset()
        {
            queuedKeys.Clear();
            queuedButtons.Clear();
            EndFrame();
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return downKeys.Contains(key);
        }

        public static bool GetMouseButtonDown(int button)
        {
            return downButtons.Contains(button);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed here, while Unity reports the real screen or window size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public static class GUI
    {
        /// <summary>Nothing is drawn: the last label per position is kept for a reader.</summary>
        public static string lastLabel;

        public static void Label(Rect position, string text, GUIStyle style)
        {
            // This stub ignores position and style, and each call overwrites the single stored
            // text, so only the most recent label survives. Unity draws the label on screen.
            lastLabel = text;
        }
    }

    public static class Resources
    {
        /// <summary>A blank placeholder asset named by its path.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            // Unity returns null when no asset exists at the path, but this stub always returns a
            // new object, so a missing resource is never detected.
            return new T { name = path };
        }

        public static T GetBuiltinResource<T>(string path) where T : Object, new()
        {
            return new T { name = path };
        }
    }

    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();

        public static event UpdatedEventHandler Updated;

        private static Dictionary<string, string> values = new Dictionary<string, string>();
        private static bool firstFrameDone;

        private static void Fetch()
        {
            values = new Dictionary<string, string>();
            string path = Environment.GetEnvironmentVariable("UNITY_REMOTE_SETTINGS");
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                    }
                }
            }
        }

        /// <summary>The service answers only while online.</summary>
        public static void ForceUpdate()
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                return;
            }
            Fetch();
            if (Updated != null)
            {
                Updated();
            }
        }

        internal static void FirstFrame()
        {
            if (!firstFrameDone)
            {
                firstFrameDone = true;
                ForceUpdate();
            }
        }

        internal static void Reset()
        {
            firstFrameDone = false;
            values = new Dictionary<string, string>();
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            int result;
            return values.TryGetValue(key, out value) && int.TryParse(value, out result) ? result : defaultValue;
        }

        public static bool GetBool(string key, bool defaultValue = false)
        {
            string value;
            bool result;
            return values.TryGetValue(key, out value) && bool.TryParse(value, out result) ? result : defaultValue;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }

        /// <summary>The scene is loaded at the end of the current frame.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Engine.pendingScene = sceneName;
            Engine.pendingOperation = operation;
            return operation;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName);
        }
    }
}
