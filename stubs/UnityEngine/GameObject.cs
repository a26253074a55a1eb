// Stand-in for the Unity engine: GameObject, a named, tagged object that carries components and
// sits in the transform hierarchy. Find and FindWithTag see active scene objects only.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> components = new List<Component>();
        [NonSerialized] internal bool activeSelfFlag = true;
        [NonSerialized] internal bool isPrefab;
        [NonSerialized] internal bool persistent;
        [NonSerialized] internal bool visible;
        [NonSerialized] public Transform transform;
        [NonSerialized] public string tag = "Untagged";
        [NonSerialized] public int layer;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        internal GameObject(string name, bool register)
        {
            this.name = name;
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            if (register)
            {
                Engine.Register(this);
            }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (destroyed || isPrefab)
                {
                    return false;
                }
                for (Transform t = transform; t != null; t = t.parentTransform)
                {
                    if (!t.gameObject.activeSelfFlag)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value)
            {
                return;
            }
            activeSelfFlag = value;
            Engine.RefreshActivation(this);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            if (component is Transform newTransform)
            {
                // A RectTransform replaces the plain Transform, as in Unity.
                Transform old = transform;
                newTransform.CopyFrom(old);
                components[components.IndexOf(old)] = newTransform;
                transform = newTransform;
                newTransform.gameObject = this;
                foreach (Transform child in old.children.ToList())
                {
                    child.parentTransform = newTransform;
                    newTransform.children.Add(child);
                }
                if (old.parentTransform != null)
                {
                    int index = old.parentTransform.children.IndexOf(old);
                    old.parentTransform.children[index] = newTransform;
                }
                return newTransform;
            }
            Cloner.FillSerializedDefaults(component);
            component.gameObject = this;
            components.Add(component);
            Engine.RefreshActivation(this);
            return component;
        }

        internal Component AddComponentSilently(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            if (component is Transform newTransform)
            {
                components[components.IndexOf(transform)] = newTransform;
                transform = newTransform;
            }
            else
            {
                components.Add(component);
            }
            component.gameObject = this;
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> found = new List<T>();
            foreach (GameObject go in transform.Subtree())
            {
                if (includeInactive || go.activeInHierarchy || go.isPrefab && go.activeSelfFlag)
                {
                    found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
                }
            }
            return found.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            // Every ancestor is searched whatever its active state. Unity's GetComponentInParent
            // without includeInactive skips inactive objects.
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                received |= Engine.Call(behaviour, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.activeInHierarchy && Matches(go, name))
                {
                    return go;
                }
            }
            return null;
        }

        private static bool Matches(GameObject go, string path)
        {
            string[] parts = path.Trim('/').Split('/');
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i])
                {
                    return false;
                }
                t = t.parentTransform;
            }
            return !path.StartsWith("/") || t == null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string is accepted, and an unmatched or undefined one gives an empty array.
            // Unity throws an exception for a tag that is not in the project's tag list.
            return Engine.SceneObjects().Where(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
