// What the Unity editor holds for the scenes: small helpers that make objects, components and blank
// placeholder art, as a scene file would list them.
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    public static class Build
    {
        /// <summary>
        /// Parents with worldPositionStays false, so the new object keeps its local position,
        /// rotation and scale under the parent. The tag is set only when one is given, and
        /// deactivation comes last, after the object is parented and tagged.
        /// </summary>
        public static GameObject Obj(string name, GameObject parent = null, string tag = null, bool active = true)
        {
            GameObject go = new GameObject(name);
            if (parent != null)
            {
                go.transform.SetParent(parent.transform, false);
            }
            if (tag != null)
            {
                go.tag = tag;
            }
            if (!active)
            {
                go.SetActive(false);
            }
            return go;
        }

        /// <summary>
        /// Adds a new component of type T to the object and returns it.
        /// </summary>
        public static T Add<T>(GameObject go) where T : Component
        {
            return go.AddComponent<T>();
        }

        /// <summary>A UI object: a RectTransform under its parent.</summary>
        public static GameObject Ui(string name, GameObject parent, bool active = true, string tag = null)
        {
            // The parameter order here is active then tag, while Obj takes tag then active;
            // callers pass them by position.
            GameObject go = Obj(name, parent, tag, active);
            go.AddComponent<RectTransform>();
            return go;
        }

        public static Text Label(string name, GameObject parent, string text = "", bool active = true)
        {
            Text label = Ui(name, parent, active).AddComponent<Text>();
            label.text = text;
            return label;
        }

        public static Image Picture(string name, GameObject parent, bool active = true)
        {
            Image image = Ui(name, parent, active).AddComponent<Image>();
            // The sprite gets the object's own name, so a picture named "Logo" shows a sprite also
            // named "Logo".
            image.sprite = Art<Sprite>(name);
            return image;
        }

        public static Button Press(string name, GameObject parent, bool active = true)
        {
            GameObject go = Ui(name, parent, active);
            // The button's Image gets a placeholder sprite named after the button. The Button is
            // added last, on the same object, and is what the method returns.
            go.AddComponent<Image>().sprite = Art<Sprite>(name);
            return go.AddComponent<Button>();
        }

        public static Slider Bar(string name, GameObject parent, float max)
        {
            Slider slider = Ui(name, parent).AddComponent<Slider>();
            // Only maxValue is set; the slider's minimum and value keep the defaults the Slider
            // component starts with.
            slider.maxValue = max;
            return slider;
        }

        /// <summary>Blank placeholder art (sprite, texture, clip, material, font) named for what it stands for.</summary>
        public static T Art<T>(string name) where T : Object, new()
        {
            // Each call makes a new object, so two calls with the same name give two distinct
            // assets that only share a name.
            return new T { name = name };
        }

        public static AudioSource Source(GameObject go)
        {
            AudioSource source = go.AddComponent<AudioSource>();
            // Turning playOnAwake off means an assigned clip plays only when code starts it.
            source.playOnAwake = false;
            return source;
        }

        public static T Prefab<T>(T obj) where T : Object
        {
            // Passes the object straight to Host.Prefab and returns that call's result.
            return Host.Prefab(obj);
        }
    }
}
