// Stand-in for the Unity engine: Instantiate. It clones a whole hierarchy as Unity's serializer
// does: serialized fields (public or [SerializeField]) are copied, references into the cloned tree
// point at the clones, everything else keeps the new component's initial value.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        private static readonly Assembly engineAssembly = typeof(Object).Assembly;

        internal static T Clone<T>(T original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation) where T : Object
        {
            if (Object.IsNull(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // An Object that is neither a GameObject nor a Component is returned itself, not
                // copied, unlike Unity's Instantiate, which makes a new copy of it.
                return original;
            }
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CloneTree(source, map);
            copy.name = source.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in map.ToList())
            {
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, c.GetType(), map);
                }
            }
            if (parent != null)
            {
                copy.transform.SetParentSilently(parent);
                if (worldPositionStays)
                {
                    copy.transform.position = source.transform.position;
                    copy.transform.rotation = source.transform.rotation;
                }
            }
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation.Value;
            }
            Engine.RefreshActivation(copy);
            return (T)map[original];
        }

        private static GameObject CloneTree(GameObject source, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelfFlag = source.activeSelfFlag;
            Engine.Register(copy);
            map[source] = copy;
            foreach (Component c in source.components)
            {
                Component clone;
                if (c is Transform t)
                {
                    clone = c.GetType() == typeof(Transform) ? copy.transform : copy.AddComponentSilently(c.GetType());
                    Transform ct = (Transform)clone;
                    ct.localPosition = t.localPosition;
                    ct.localRotation = t.localRotation;
                    ct.localScale = t.localScale;
                    if (t is RectTransform rt)
                    {
                        RectTransform crt = (RectTransform)clone;
                        crt.sizeDelta = rt.sizeDelta;
                        crt.anchorMin = rt.anchorMin;
                        crt.anchorMax = rt.anchorMax;
                        crt.pivot = rt.pivot;
                    }
                }
                else
                {
                    clone = copy.AddComponentSilently(c.GetType());
                }
                map[c] = clone;
            }
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.parentTransform = copy.transform;
                copy.transform.children.Add(childCopy.transform);
            }
            return copy;
        }

        private static bool IsSerialized(FieldInfo f, bool engineType)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.IsDefined(typeof(CompilerGeneratedAttribute)))
            {
                return false;
            }
            if (engineType)
            {
                return true;
            }
            if (!f.IsPublic && !f.IsDefined(typeof(SerializeField)))
            {
                return false;
            }
            return IsSerializableType(f.FieldType);
        }

        private static bool IsSerializableType(Type t)
        {
            if (t.IsArray)
            {
                return t.GetArrayRank() == 1 && IsSerializableType(t.GetElementType());
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return IsSerializableType(t.GetGenericArguments()[0]);
            }
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsInterface || t.IsAbstract && !typeof(Object).IsAssignableFrom(t))
            {
                return false;
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || t.Assembly == engineAssembly || t.IsDefined(typeof(SerializableAttribute));
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (IsSerialized(f, t.Assembly == engineAssembly))
                    {
                        yield return f;
                    }
                }
            }
        }

        private static void CopyFields(object source, object target, Type type, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(type))
            {
                f.SetValue(target, CloneValue(f.GetValue(source), f.FieldType, map));
            }
        }

        private static object CloneValue(object value, Type declared, Dictionary<object, object> map)
        {
            if (value == null)
            {
                return DefaultFor(declared);
            }
            if (value is Object o)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || typeof(Delegate).IsAssignableFrom(t))
            {
                return value;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), t.GetElementType(), map), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)value)
                {
                    copy.Add(CloneValue(item, t.GetGenericArguments()[0], map));
                }
                return copy;
            }
            if (t.IsValueType && t.Assembly == engineAssembly)
            {
                return value;
            }
            if (t.IsDefined(typeof(SerializableAttribute)) || t.Assembly == engineAssembly)
            {
                object copy = RuntimeHelpers.GetUninitializedObject(t);
                ConstructorInfo ctor = t.GetConstructor(Type.EmptyTypes);
                if (ctor != null)
                {
                    copy = ctor.Invoke(null);
                }
                CopyFields(value, copy, t, map);
                return copy;
            }
            return value;
        }

        private static object DefaultFor(Type declared)
        {
            if (declared == typeof(string))
            {
                return "";
            }
            if (declared.IsArray)
            {
                return Array.CreateInstance(declared.GetElementType(), 0);
            }
            if (declared.IsGenericType && declared.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(declared);
            }
            if (declared.IsClass && !declared.IsAbstract && !typeof(Object).IsAssignableFrom(declared) && IsSerializableType(declared)
                && declared.GetConstructor(Type.EmptyTypes) != null)
            {
                return Activator.CreateInstance(declared);
            }
            return null;
        }

        /// <summary>As Unity's serializer leaves a new component: serialized strings "", arrays and lists empty.</summary>
        internal static void FillSerializedDefaults(Component component)
        {
            if (component.GetType().Assembly == engineAssembly)
            {
                return;
            }
            foreach (FieldInfo f in Fields(component.GetType()))
            {
                if (f.GetValue(component) == null)
                {
                    f.SetValue(component, DefaultFor(f.FieldType));
                }
            }
        }
    }
}
