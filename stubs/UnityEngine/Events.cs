// Stand-in for the Unity engine: UnityEvent. Runtime listeners (AddListener) and persistent ones
// (wired in the inspector: a target object and a method by name, set here through Host.Wire) are
// both called by Invoke; Instantiate copies only the persistent ones, re-targeted into the clone.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
    /// <summary>
    /// Pick the method by name and parameter count only, taking the first public instance match.
    /// Unity checks a persistent call against its saved argument type, so when a method has
    /// overloads this stub may call a different one.
    /// </summary>
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public class PersistentCall
    {
        public Object target;
        public string methodName = "";
        public string argument;
        public object value;
    }

    [Serializable]
    public abstract class UnityEventBase
    {
        [SerializeField] private List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();

        internal void AddPersistent(Object target, string method, object argument)
        {
            m_PersistentCalls.Add(new PersistentCall { target = target, methodName = method, value = argument, argument = argument == null ? null : argument.ToString() });
        }

        protected void InvokePersistent(object[] dynamicArguments)
        {
            foreach (PersistentCall call in m_PersistentCalls.ToArray())
            {
                if (call.target == null)
                {
                    continue;
                }
                object target = call.target;
                MethodInfo method = null;
                foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
                {
                    if (m.Name == call.methodName && m.GetParameters().Length <= 1)
                    {
                        method = m;
                        break;
                    }
                }
                if (method == null)
                {
                    continue;
                }
                ParameterInfo[] parameters = method.GetParameters();
                object[] args = null;
                if (parameters.Length == 1)
                {
                    // A stored argument always wins here, and otherwise the event's first argument
                    // is passed. In Unity, the call's saved mode decides between the static
                    // argument and the dynamic one.
                    object value = call.argument != null ? (call.value ?? Convert(call.argument, parameters[0].ParameterType))
                        : dynamicArguments.Length > 0 ? dynamicArguments[0] : null;
                    args = new[] { value };
                }
                method.Invoke(target, args);
            }
        }

        private static object Convert(string text, Type type)
        {
            return type.IsEnum ? Enum.Parse(type, text) : System.Convert.ChangeType(text, type, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        [NonSerialized] private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke()
        {
            InvokePersistent(new object[0]);
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        [NonSerialized] private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            listeners.Remove(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(new object[] { arg0 });
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}
