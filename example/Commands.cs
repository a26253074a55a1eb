// The example's commands: what a player's taps and the engine's animation events do, and what the
// screen shows, in text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Commands
    {
        /// <summary>
        /// The line is split on spaces, with empty entries dropped, so runs of spaces count as one.
        /// words[0] is the command, so the line needs at least one word. Every command except wait,
        /// show and prefs then calls Host.Frame once.
        /// </summary>
        public static void Run(string line)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            switch (words[0])
            {
                case "click":
                    // The third word is "Type.Method". Everything after it is joined back with
                    // single spaces into one argument. For example, "click Menu/Play Foo.Bar a b"
                    // passes the argument "a b".
                    Click(Find(words[1]), words[2], words.Length > 3 ? string.Join(" ", words.Skip(3)) : null);
                    Host.Frame();
                    break;
                case "tap":
                    Host.Tap();
                    Host.Frame();
                    break;
                case "key":
                    // The key name must match a KeyCode member, for example "Space".
                    Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                    Host.Frame();
                    break;
                case "wait":
                    // Invariant culture makes "0.5" parse the same whatever the machine's locale;
                    // Host.Run gets the seconds and no extra frame follows.
                    Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "touch":
                    Host.Touch(Find(words[1]), Find(words[2]));
                    Host.Frame();
                    break;
                case "type":
                    // The text is set directly on the InputField, with the words after the path
                    // rejoined by single spaces.
                    Find(words[1]).GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
                    Host.Frame();
                    break;
                case "show":
                    // With a path it describes that object; without one it prints the whole
                    // screen.
                    Console.Write(words.Length > 1 ? Describe(Find(words[1])) : Screen());
                    break;
                case "prefs":
                    foreach (KeyValuePair<string, string> pref in PlayerPrefs.All())
                    {
                        // Each stored preference is printed as "key = value", indented by two
                        // spaces.
                        Console.WriteLine("  " + pref.Key + " = " + pref.Value);
                    }
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }

        /// <summary>The object at a path from the root; a '*' step stands for any one name (the first match, active ones first).</summary>
        public static GameObject Find(string path)
        {
            string pattern = "^" + string.Join("/", path.Trim('/').Split('/').Select(step => step == "*" ? "[^/]+" : Regex.Escape(step))) + "$";
            // OrderBy is stable, so active matches keep their scene order. An inactive object is
            // chosen only when no active one matches.
            GameObject go = Host.SceneObjects().Where(o => Regex.IsMatch(Host.PathOf(o), pattern)).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
            if (go == null)
            {
                throw new ArgumentException("no object " + path);
            }
            return go;
        }

        /// <summary>Calls Component.Method on the object, with the argument converted to the parameter's type.</summary>
        public static void Click(GameObject go, string call, string argument = null)
        {
            // The call must contain a dot, since parts[1] is read. parts[0] is compared with the
            // component type's short Name, so a base-class name does not match.
            string[] parts = call.Split('.');
            Component component = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[0]);
            if (component == null)
            {
                throw new ArgumentException(go.name + " has no " + parts[0]);
            }
            // Non-public methods count too. A method is picked by name and by parameter count,
            // which is 0 or 1. When two overloads have the same count, the first one GetMethods
            // returns wins.
            int count = argument == null ? 0 : 1;
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == count);
            if (method == null)
            {
                throw new ArgumentException(parts[0] + " has no " + parts[1] + " taking " + count + " argument(s)");
            }
            // Only the first parameter's type drives the conversion.
            object[] args = count == 0 ? null : new[] { Convert(argument, method.GetParameters()[0].ParameterType) };
            try
            {
                method.Invoke(component, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception means the caller sees the invoked method's own
                // exception, not the reflection wrapper.
                throw e.InnerException;
            }
        }

        private static object Convert(string text, Type type)
        {
            // A GameObject parameter takes a path and is resolved through Find. Enums are parsed
            // by member name. Anything else goes through ChangeType with invariant culture, for
            // example "1.5" to a float.
            if (type == typeof(GameObject))
            {
                return Find(text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        /// <summary>The active panels of every canvas, with the texts they show.</summary>
        public static string Screen()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>())
            {
                // Only a canvas's direct children are listed as panels, and inactive ones are
                // skipped.
                foreach (Transform panel in canvas.transform)
                {
                    if (!panel.gameObject.activeInHierarchy)
                    {
                        continue;
                    }
                    text.AppendLine("  [" + Host.PathOf(panel.gameObject) + "]");
                    // GetComponentsInChildren without includeInactive returns only labels in
                    // active objects. Labels that are disabled or empty are also left out.
                    foreach (Text label in panel.GetComponentsInChildren<Text>())
                    {
                        if (label.enabled && label.text.Length > 0)
                        {
                            text.AppendLine("    " + label.name + ": " + label.text);
                        }
                    }
                }
            }
            return text.ToString();
        }

        /// <summary>An object's state: active, position, scale (and a UI object's size), and each component's public fields.</summary>
        public static string Describe(GameObject go)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // One header line holds the path, an "(inactive)" marker, the world position, the
            // Euler rotation, the local scale, and sizeDelta when the transform is a
            // RectTransform.
            text.AppendLine("  " + Host.PathOf(go) + (go.activeInHierarchy ? "" : " (inactive)") + " at " + go.transform.position + " rotation " + go.transform.eulerAngles
                + " scale " + go.transform.localScale + (go.transform is RectTransform rect ? " size " + rect.sizeDelta : ""));
            foreach (Component c in go.GetComponents<Component>())
            {
                // Transforms, RectTransform included, are skipped because the header line already
                // shows them.
                if (c is Transform)
                {
                    continue;
                }
                text.Append("    " + c.GetType().Name + ":");
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = f.GetValue(c);
                    // Fields declared on UnityEngine.Object, nulls, collections, delegates and
                    // Unity events are skipped to keep the line short. A Unity object prints by
                    // name, and its bool test prints a destroyed one as "null".
                    if (f.DeclaringType == typeof(UnityEngine.Object) || value == null || value is System.Collections.ICollection || value is Delegate || value is UnityEngine.Events.UnityEventBase)
                    {
                        continue;
                    }
                    text.Append(" " + f.Name + "=" + (value is UnityEngine.Object o ? (o ? o.name : "null") : value));
                }
                foreach (string property in new[] { "text", "value", "enabled", "isPlaying", "sprite" })
                {
                    PropertyInfo p = c.GetType().GetProperty(property);
                    // The index-parameter check skips indexers named like these properties.
                    if (p != null && p.GetIndexParameters().Length == 0)
                    {
                        object value = p.GetValue(c);
                        text.Append(" " + property + "=" + (value is UnityEngine.Object o ? (o ? o.name : "null") : value));
                    }
                }
                if (c is Renderer r && r.sharedMaterial != null)
                {
                    // Shows each float of the shared material as key:value, plus the name of its
                    // "_EmissionMap" texture, or "none".
                    text.Append(" material=" + string.Join(",", r.sharedMaterial.floats.Select(p => p.Key + ":" + p.Value))
                        + " emission=" + (r.sharedMaterial.GetTexture("_EmissionMap") ? r.sharedMaterial.GetTexture("_EmissionMap").name : "none"));
                }
                if (c is Animator a && a.calls.Count > 0)
                {
                    // The Animator's calls are listed only when it has at least one.
                    text.Append(" calls=" + string.Join(",", a.calls));
                }
                if (c.GetType().GetMethod("OnGUI", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null)
                {
                    // GUI.lastLabel is one static value, so every component that declares OnGUI
                    // shows the same text.
                    text.Append(" drawn=" + GUI.lastLabel);
                }
                text.AppendLine();
            }
            return text.ToString();
        }
    }
}
