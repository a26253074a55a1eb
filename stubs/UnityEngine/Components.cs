// Stand-in for the Unity engine: the built-in components the scripts use. Nothing is drawn or
// heard: renderers, materials, animators and audio sources keep the state they are given, so that
// a reader (the example's `show`, a test) sees what the player would.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Unity's built-in assets and components are imitated as plain holders of state. Material
    /// keeps named floats and textures, Renderer copies its shared material on first use of
    /// material, Animator logs its calls, and AudioSource logs the clips it plays.
    /// </summary>
    public class Texture : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class Font : Object
    {
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
        public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            floats = new Dictionary<string, float>(source.floats);
            textures = new Dictionary<string, Texture>(source.textures);
        }

        public void SetFloat(string property, float value)
        {
            floats[property] = value;
        }

        public float GetFloat(string property)
        {
            float value;
            return floats.TryGetValue(property, out value) ? value : 0f;
        }

        public void SetTexture(string property, Texture texture)
        {
            textures[property] = texture;
            if (property == "_MainTex")
            {
                mainTexture = texture;
            }
        }

        public Texture GetTexture(string property)
        {
            Texture texture;
            return textures.TryGetValue(property, out texture) ? texture : null;
        }
    }

    public class Renderer : Component
    {
        [SerializeField] private Material m_Material;
        [NonSerialized] private bool instanced;
        public bool enabled = true;

        /// <summary>The renderer's own copy of its material, made on first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (!instanced && m_Material != null)
                {
                    m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)" };
                    instanced = true;
                }
                return m_Material;
            }
            set
            {
                m_Material = value;
                instanced = true;
            }
        }

        public Material sharedMaterial
        {
            get { return m_Material; }
            set
            {
                m_Material = value;
                instanced = false;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        [NonSerialized] public readonly List<string> calls = new List<string>();
        [NonSerialized] private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetTrigger(string name)
        {
            calls.Add("SetTrigger " + name);
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
            calls.Add("SetBool " + name + " " + value);
        }

        public bool GetBool(string name)
        {
            object value;
            return parameters.TryGetValue(name, out value) && (bool)value;
        }

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void Play(string stateName)
        {
            calls.Add("Play " + stateName);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        /// <summary>
        /// playOnAwake is never read here, because this stub has no Awake and so never starts the
        /// clip on its own. Unity starts the clip when the source is enabled.
        /// </summary>
        public bool playOnAwake = true;
        [NonSerialized] private bool playing;
        [NonSerialized] private bool paused;
        [NonSerialized] public readonly List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying
        {
            // playing stays true until Stop because the clip length is never counted. In Unity,
            // isPlaying turns false once a non-looping clip ends.
            get { return playing && !paused; }
        }

        public void Play()
        {
            playing = true;
            paused = false;
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            // volumeScale is ignored here. Unity scales the one-shot's volume by it.
            played.Add(clip);
        }

        public void Stop()
        {
            playing = false;
            paused = false;
        }

        public void Pause()
        {
            paused = true;
        }

        public void UnPause()
        {
            paused = false;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        /// <summary>A fixed projection: x and y pass through, z is the distance from the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x, position.y, Vector3.Distance(position, transform.position));
        }
    }

    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
    }
}
