// Stand-in for the Unity engine (not on these machines): the built-in components, assets, the WWW
// download, the Android bridge classes and the UI types the scripts use.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        float Tan => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
        float Aspect => (float)Screen.width / Screen.height;

        /// <summary>The active, enabled camera tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera") is GameObject g && g ? g.GetComponent<Camera>() : null;

        /// <summary>
        /// Unity starts the ray on the camera's near clipping plane, while this one starts at the
        /// camera's own position.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p)
        {
            float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
            return new Ray(transform.position, transform.rotation * new Vector3(nx * Tan * Aspect, ny * Tan, 1f));
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Tan) + 1) / 2 * Screen.height, l.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;

        /// <summary>A unit cube at the object's world position, scaled and turned with it.</summary>
        public virtual Bounds bounds => Box(transform);

        internal static Bounds Box(Transform t)
        {
            Vector3 h = t.lossyScale * 0.5f, e = Vector3.zero;
            Quaternion r = t.rotation;
            foreach (Vector3 axis in new[] { Vector3.right * h.x, Vector3.up * h.y, Vector3.forward * h.z })
            {
                Vector3 a = r * axis;
                e += new Vector3(Math.Abs(a.x), Math.Abs(a.y), Math.Abs(a.z));
            }
            return new Bounds(t.position, e * 2f);
        }
    }

    public class BoxCollider : Collider { }

    public class Material
    {
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>(), offsets = new Dictionary<string, Vector2>();
        public Color color = Color.white;
        public Material() { }
        public Material(Material source)
        {
            color = source.color;
            textures = new Dictionary<string, Texture>(source.textures);
            scales = new Dictionary<string, Vector2>(source.scales);
            offsets = new Dictionary<string, Vector2>(source.offsets);
        }
        public void SetTexture(string name, Texture texture) { textures[name] = texture; }
        public Texture GetTexture(string name) => textures.TryGetValue(name, out Texture t) ? t : null;
        public void SetTextureScale(string name, Vector2 scale) { scales[name] = scale; }
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public override string ToString() => (GetTexture("_MainTex") == null ? "no texture" : GetTexture("_MainTex").name) + (color.r + color.g + color.b + color.a < 4f ? " " + color : "");
    }

    public class Renderer : Component
    {
        Material shared = new Material();
        Material own;
        public bool enabled = true;

        /// <summary>The renderer's own copy, made on first use.</summary>
        public Material material { get { return own ?? (own = new Material(shared)); } set { own = value; } }
        public Material sharedMaterial { get { return own ?? shared; } set { shared = value; own = null; } }
        /// <summary>
        /// Unity bounds a renderer by its mesh or sprite, while here it gets the same scaled unit
        /// cube a collider gets.
        /// </summary>
        public Bounds bounds => Collider.Box(transform);

        internal override Component CloneFor(GameObject target, Func<object, object> map) =>
            new Renderer { gameObject = target, shared = own ?? shared, enabled = enabled };
        public override string ToString() => "Renderer(" + sharedMaterial + ")";
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        internal override Component CloneFor(GameObject target, Func<object, object> map) =>
            new SpriteRenderer { gameObject = target, enabled = enabled, sprite = sprite };
        public override string ToString() => "SpriteRenderer(" + (enabled ? "shown" : "hidden") + ")";
    }

    public class Texture : Object
    {
        public int width = 8, height = 8;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object { }

    public class CharacterController : Component
    {
        /// <summary>Moves by the velocity for one frame.</summary>
        public bool SimpleMove(Vector3 speed)
        {
            // As in Unity, the y part of the speed is dropped. Unlike Unity, there is no gravity,
            // nothing blocks the move, and the result is always true where Unity returns whether
            // the character is grounded.
            transform.position = transform.position + new Vector3(speed.x, 0f, speed.z) * Time.deltaTime;
            return true;
        }
    }

    /// <summary>While enabled, walks its object to the destination at speed.</summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool hasDestination;
        public bool SetDestination(Vector3 target) { destination = target; hasDestination = true; return true; }
        void Update()
        {
            // The agent goes in a straight line at full speed and never turns, while Unity's agent
            // follows a path over the NavMesh.
            if (hasDestination) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        /// <summary>
        /// Parameters are only stored here, and no state machine runs, so nothing moves or plays as
        /// it would in Unity.
        /// </summary>
        public void SetFloat(string name, float value) { values[name] = value; }
        public void SetBool(string name, bool value) { values[name] = value; }
        public override string ToString() => "Animator(" + string.Join(", ", values.Select(p => p.Key + "=" + p.Value)) + ")";
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public override string ToString() => "AudioSource(" + (isPlaying ? "playing" : "paused") + " " + (clip == null ? "no clip" : clip.name) + ")";
    }

    public class AssetBundle : Object
    {
        public Object mainAsset;
        /// <summary>Nothing to free: the loaded assets stay as they are.</summary>
        public void Unload(bool unloadAllLoadedObjects) { }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
    }

    /// <summary>Plain HTTP, done at construction; yielding it resumes in the next frame.</summary>
    public class WWW : YieldInstruction
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
        public readonly string url;
        public byte[] bytes = new byte[0];
        public string error;

        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            try
            {
                HttpResponseMessage r = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                bytes = r.Content.ReadAsByteArrayAsync().Result;
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { error = (e.InnerException ?? e).Message; }
        }

        public string text => Encoding.UTF8.GetString(bytes);
        /// <summary>
        /// Unity's escaping writes a space as a plus sign, while this one writes %20.
        /// </summary>
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        string FileName => System.IO.Path.GetFileNameWithoutExtension(new Uri(url).AbsolutePath);

        /// <summary>Size from the PNG or JPEG header; other bytes give an 8x8 texture.</summary>
        public Texture2D texture
        {
            get
            {
                int w = 8, h = 8;
                byte[] b = bytes;
                if (b.Length > 24 && b[0] == 0x89 && b[1] == 'P') { w = Be(b, 16, 4); h = Be(b, 20, 4); }
                else if (b.Length > 4 && b[0] == 0xFF && b[1] == 0xD8)
                    for (int i = 2; i + 9 < b.Length && b[i] == 0xFF; i += 2 + Be(b, i + 2, 2))
                        if (b[i + 1] == 0xC0 || b[i + 1] == 0xC2) { h = Be(b, i + 5, 2); w = Be(b, i + 7, 2); break; }
                return new Texture2D(w, h) { name = FileName };
            }
        }

        static int Be(byte[] b, int at, int n) { int v = 0; for (int i = 0; i < n; i++) v = v << 8 | b[at + i]; return v; }

        public AudioClip audioClip => new AudioClip { name = FileName };

        /// <summary>The asset tree the bytes hold; null for other bytes.</summary>
        public AssetBundle assetBundle
        {
            get
            {
                try { return new AssetBundle { name = FileName, mainAsset = Engine.LoadTree(text) }; }
                catch (Exception) { return null; }
            }
        }
    }

    public class AndroidJavaObject
    {
        /// <summary>Calls a method of the Android activity.</summary>
        public void Call(string methodName, params object[] args) =>
            Console.WriteLine("android: " + methodName + "(" + string.Join(", ", args) + ")");
        /// <summary>
        /// Unity reads the named static Java field, while here the name is ignored and a new object
        /// comes back whose Call only prints to the console.
        /// </summary>
        public T GetStatic<T>(string fieldName) where T : class => new AndroidJavaObject() as T;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
        public override string ToString() => "Text(\"" + text + "\")";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public override string ToString() => "Button(" + (interactable ? "interactable" : "off") + ")";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public override string ToString() => "Image(" + (sprite == null ? "none" : sprite.name) + ")";
    }

    public class Slider : Behaviour { }
}
