// Stands in for Unity: renderers, materials, fonts, textures, cameras, canvas, audio and legacy animation.
// Nothing is drawn or played: each keeps what is set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class RenderTexture : Texture
    {
        public int depth;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }
    }

    public class Sprite : Object
    {
        private Texture2D m_Texture;
        private Rect m_Rect;
        private Vector2 m_Pivot;

        public Texture2D texture { get { return m_Texture; } }
        public Rect rect { get { return m_Rect; } }
        public Vector2 pivot { get { return m_Pivot; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.m_Texture = texture;
            sprite.m_Rect = rect;
            sprite.m_Pivot = pivot;
            return sprite;
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();

        public Shader shader;

        // For Resources.Load's blank placeholder of a material asset.
        private Material()
        {
        }

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            shader = source.shader;
            m_Textures = new Dictionary<string, Texture>(source.m_Textures);
            m_Colors = new Dictionary<string, Color>(source.m_Colors);
        }

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetTexture(string name, Texture value)
        {
            m_Textures[name] = value;
        }

        public Texture GetTexture(string name)
        {
            Texture t;
            return m_Textures.TryGetValue(name, out t) ? t : null;
        }

        public void SetColor(string name, Color value)
        {
            m_Colors[name] = value;
        }

        public Color GetColor(string name)
        {
            Color c;
            return m_Colors.TryGetValue(name, out c) ? c : Color.white;
        }
    }

    public class Font : Object
    {
        public Material material;

        public Font()
        {
            material = new Material((Shader)null);
            material.mainTexture = new Texture2D(256, 256);
        }

        public void RequestCharactersInTexture(string characters)
        {
        }
    }

    /// <summary>Draws nothing; bounds is an empty box at the object's position.</summary>
    public class Renderer : Component
    {
        private Material[] m_Materials = new Material[0];

        public bool enabled = true;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public bool useLightProbes;

        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Material material
        {
            get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
            set { m_Materials = new Material[] { value }; }
        }

        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }

        public Material[] materials
        {
            get { return m_Materials; }
            set { m_Materials = value; }
        }

        public Material[] sharedMaterials
        {
            get { return m_Materials; }
            set { m_Materials = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public Transform rootBone;
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
        public Font font;
        public float characterSize = 1f;
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public int cullingMask = -1;
        public float depth;
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Color backgroundColor = Color.black;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in StandIn.s_Objects)
                {
                    if (go.tag == "MainCamera" && go.activeInHierarchy)
                    {
                        Camera cam = go.GetComponent<Camera>();
                        if (cam != null && cam.enabled)
                        {
                            return cam;
                        }
                    }
                }
                return null;
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
        public int sortingOrder;
        public bool overrideSorting;
        public float planeDistance = 100f;
    }

    public class TextAsset : Object
    {
        private readonly string m_Text;

        public TextAsset() : this("")
        {
        }

        public TextAsset(string text)
        {
            m_Text = text;
        }

        public string text { get { return m_Text; } }
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(m_Text); } }
    }

    public class AudioClip : Object
    {
        private float m_Length;

        public float length { get { return m_Length; } }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.samples = lengthSamples;
            clip.channels = channels;
            clip.frequency = frequency;
            clip.m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
            return clip;
        }
    }

    /// <summary>Plays nothing; keeps the clip and the play state, and time runs with Time.time while playing.</summary>
    public class AudioSource : Behaviour
    {
        private bool m_Playing;
        private double m_StartTime;
        private float m_PausedAt = -1f;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        public bool playOnAwake = true;
        /// <summary>The last clip given to PlayOneShot.</summary>
        internal AudioClip m_LastOneShot;

        public void Play()
        {
            m_Playing = (object)clip != null;
            m_StartTime = Time.timeAsDouble;
            m_PausedAt = -1f;
        }

        public void Stop()
        {
            m_Playing = false;
            m_PausedAt = -1f;
        }

        public void Pause()
        {
            if (isPlaying)
            {
                m_PausedAt = time;
                m_Playing = false;
            }
        }

        public void UnPause()
        {
            if (m_PausedAt >= 0f)
            {
                m_Playing = true;
                m_StartTime = Time.timeAsDouble - m_PausedAt;
                m_PausedAt = -1f;
            }
        }

        public void PlayOneShot(AudioClip clip)
        {
            m_LastOneShot = clip;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            m_LastOneShot = clip;
        }

        private float Length { get { return (object)clip == null ? 0f : clip.length; } }

        public bool isPlaying
        {
            get
            {
                if (!m_Playing)
                {
                    return false;
                }
                return loop || Length <= 0f || Time.timeAsDouble - m_StartTime < Length;
            }
        }

        public float time
        {
            get
            {
                if (m_PausedAt >= 0f)
                {
                    return m_PausedAt;
                }
                if (!m_Playing)
                {
                    return 0f;
                }
                float t = (float)(Time.timeAsDouble - m_StartTime);
                if (Length > 0f)
                {
                    t = loop ? t % Length : System.Math.Min(t, Length);
                }
                return t;
            }
            set
            {
                if (m_PausedAt >= 0f)
                {
                    m_PausedAt = value;
                }
                m_StartTime = Time.timeAsDouble - value;
            }
        }
    }

    public class AnimationClip : Object
    {
        public WrapMode wrapMode;
        /// <summary>Stand-in: settable, since no curves are ever loaded.</summary>
        public float length;
        public float frameRate = 30f;
        public bool legacy = true;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public WrapMode wrapMode;
        public int layer;
        public float weight;
        public float speed = 1f;
        public float time;
        public bool enabled;

        public float length { get { return (object)clip == null ? 0f : clip.length; } }

        public float normalizedTime
        {
            get { return length > 0f ? time / length : 0f; }
            set { time = value * length; }
        }
    }

    /// <summary>Legacy animation: keeps the clips, records what is played.</summary>
    public class Animation : Behaviour
    {
        private readonly List<AnimationState> m_States = new List<AnimationState>();
        private AnimationState m_Playing;
        private double m_PlayStart;

        public AnimationClip clip;
        public WrapMode wrapMode;
        public bool playAutomatically = true;

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState state in m_States)
                {
                    if (state.name == name)
                    {
                        return state;
                    }
                }
                return null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState state = this[newName];
            if (state == null)
            {
                state = new AnimationState();
                state.name = newName;
                m_States.Add(state);
            }
            state.clip = clip;
            state.wrapMode = clip.wrapMode;
            state.weight = 1f;
        }

        public void RemoveClip(string clipName)
        {
            m_States.Remove(this[clipName]);
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state == null ? null : state.clip;
        }

        public int GetClipCount()
        {
            return m_States.Count;
        }

        /// <summary>Name of the clip played last (stand-in only).</summary>
        public string playingClipName { get { return m_Playing == null ? null : m_Playing.name; } }

        public bool Play()
        {
            return (object)clip != null && Play(clip.name);
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            if (m_Playing != null)
            {
                m_Playing.enabled = false;
            }
            m_Playing = state;
            state.enabled = true;
            state.time = 0f;
            m_PlayStart = Time.timeAsDouble;
            return true;
        }

        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        public void Stop()
        {
            if (m_Playing != null)
            {
                m_Playing.enabled = false;
            }
            m_Playing = null;
        }

        public void Stop(string name)
        {
            if (m_Playing != null && m_Playing.name == name)
            {
                Stop();
            }
        }

        public bool IsPlaying(string name)
        {
            return isPlaying && m_Playing.name == name;
        }

        public bool isPlaying
        {
            get
            {
                if (m_Playing == null)
                {
                    return false;
                }
                WrapMode mode = m_Playing.wrapMode != WrapMode.Default ? m_Playing.wrapMode : wrapMode;
                bool loops = mode == WrapMode.Loop || mode == WrapMode.PingPong || mode == WrapMode.ClampForever;
                return loops || m_Playing.length <= 0f || Time.timeAsDouble - m_PlayStart < m_Playing.length / m_Playing.speed;
            }
        }
    }
}
