// Stands in for Unity: renderers, materials, fonts, textures, cameras, canvas, audio and legacy animation.
// Nothing is drawn or played: each keeps what is set on it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader under the given name, even a name no shader has, unlike
        /// Unity, which returns null for a shader it cannot find.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader shader = new Shader();
            shader.name = name;
            return shader;
        }
    }

    public class Texture : Object
    {
    }

    public class RenderTexture : Texture
    {
        /// <summary>
        /// The width, height and depth are ignored in this stub, while Unity's texture keeps them
        /// as its size.
        /// </summary>
        public RenderTexture(int width, int height, int depth)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();

        // For Resources.Load's blank placeholder of a material asset.
        private Material()
        {
        }

        /// <summary>
        /// The shader is ignored in this stub, unlike Unity, which sets it as the material's
        /// shader.
        /// </summary>
        public Material(Shader shader)
        {
        }

        public Texture mainTexture
        {
            get
            {
                object texture;
                return m_Properties.TryGetValue("_MainTex", out texture) ? (Texture)texture : null;
            }
        }

        public void SetTexture(string name, Texture value)
        {
            m_Properties[name] = value;
        }

        public void SetColor(string name, Color value)
        {
            m_Properties[name] = value;
        }
    }

    public class Font : Object
    {
        public Material material = new Material((Shader)null);

        /// <summary>
        /// Does nothing in this stub, unlike Unity, which adds the characters' glyphs to the font
        /// texture.
        /// </summary>
        public void RequestCharactersInTexture(string characters)
        {
        }
    }

    /// <summary>Draws nothing; bounds is an empty box at the object's position.</summary>
    public class Renderer : Component
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public bool useLightProbes;

        public Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        public Material material { get; set; }

        /// <summary>
        /// Both properties read and write the same material in this stub, unlike Unity, where
        /// reading material clones the shared material for this renderer alone.
        /// </summary>
        public Material sharedMaterial
        {
            get { return material; }
            set { material = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class TextMesh : Component
    {
        public string text = "";
        public Color color = Color.white;
        public int fontSize;
    }

    public class Camera : Behaviour
    {
        public RenderTexture targetTexture;
        public int cullingMask = -1;
        public bool orthographic;
        public float orthographicSize = 5f;
    }

    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
        public Camera worldCamera;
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
    }

    public class AudioClip : Object
    {
        private float m_Length;

        public float length { get { return m_Length; } }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_Length = frequency > 0 ? (float)lengthSamples / frequency : 0f;
            return clip;
        }
    }

    /// <summary>Plays nothing; keeps the clip and settings.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool mute;

        public void Play()
        {
        }

        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class AnimationClip : Object
    {
        /// <summary>Stand-in: settable, since no curves are ever loaded.</summary>
        public float length;
    }

    public class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public WrapMode wrapMode;
        public int layer;
        public float weight;
    }

    /// <summary>Legacy animation: keeps the clips, records what is played.</summary>
    public class Animation : Behaviour
    {
        private readonly List<AnimationState> m_States = new List<AnimationState>();
        private AnimationState m_Playing;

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
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state == null ? null : state.clip;
        }

        /// <summary>Name of the clip played last (stand-in only).</summary>
        public string playingClipName { get { return m_Playing == null ? null : m_Playing.name; } }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                return false;
            }
            m_Playing = state;
            return true;
        }

        /// <summary>
        /// Switches to the clip at once in this stub, unlike Unity, which fades the other clips out
        /// over time.
        /// </summary>
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        public void Stop()
        {
            m_Playing = null;
        }
    }
}
