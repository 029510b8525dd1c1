// Stand-in for the Unity engine (not on these machines): the frame loop the host drives, time,
// input, screen, application, preferences, resources and asset trees, physics queries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>The host's side of the engine: scenes, frames and native messages.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static float time;
        internal static int frameCount;
        internal static string pendingLevel;
        static GameObject mouseTarget;

        /// <summary>Scene builders by level name, run by Application.LoadLevel.</summary>
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();

        internal class Invoke { public MonoBehaviour owner; public string method; public float next, rate; }

        /// <summary>Every scene object, depth first in hierarchy order.</summary>
        public static IEnumerable<GameObject> All()
        {
            var stack = new Stack<Transform>(roots.ToList().Select(r => r.transform).Reverse());
            while (stack.Count > 0)
            {
                Transform t = stack.Pop();
                if (t.gameObject.destroyed) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        /// <summary>Empties the scene and builds the named level at once.</summary>
        public static void Load(string level)
        {
            foreach (GameObject g in All().ToList()) g.destroyed = true;
            roots.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingDestroy.Clear();
            mouseTarget = null;
            Application.loadedLevelName = level;
            if (Scenes.TryGetValue(level, out Action build)) build();
        }

        /// <summary>UnitySendMessage: the named object's behaviours that have the method get the string.</summary>
        public static void SendMessage(string objectName, string method, string arg)
        {
            GameObject g = GameObject.Find(objectName);
            if (g == null) Debug.Log("SendMessage: no object " + objectName);
            else g.SendMessage(method, arg);
        }

        public static void Frame()
        {
            Start(Behaviours().ToList());
            // FixedUpdate runs exactly once per frame here, ahead of mouse messages and Update,
            // while Unity runs it zero or more times per frame to keep pace with fixedDeltaTime.
            foreach (MonoBehaviour m in Behaviours().Where(m => m.enabled && m.started).ToList()) Call(m, "FixedUpdate", null, false);
            Mouse();
            Start(Behaviours().ToList());
            foreach (MonoBehaviour m in Behaviours().Where(m => m.enabled && m.started).ToList()) Call(m, "Update", null, false);
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.done) continue;
                if (c.owner.destroyed || c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
                if (c.frame < frameCount && c.until <= time) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            foreach (Invoke inv in invokes.ToList())
            {
                if (inv.owner.destroyed || inv.owner.gameObject.destroyed) { invokes.Remove(inv); continue; }
                if (inv.next <= time) { inv.next += inv.rate; Call(inv.owner, inv.method, null, false); }
            }
            foreach (Object o in pendingDestroy.ToList()) DestroyNow(o);
            pendingDestroy.Clear();
            time += Time.deltaTime;
            frameCount++;
            Input.EndFrame();
            if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; Load(level); }
        }

        /// <summary>Awake and Start, once each, before a behaviour's first FixedUpdate or Update.</summary>
        static void Start(List<MonoBehaviour> live)
        {
            foreach (MonoBehaviour m in live) Awake(m);
            foreach (MonoBehaviour m in live.Where(m => m.enabled && !m.started)) { m.started = true; Call(m, "Start", null, false); }
        }

        static void Mouse()
        {
            if (Input.down)
            {
                mouseTarget = null;
                Camera cam = Camera.main;
                if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                    mouseTarget = hit.collider.gameObject;
                if (mouseTarget != null) Message(mouseTarget, "OnMouseDown");
            }
            else if (Input.held && mouseTarget != null) Message(mouseTarget, "OnMouseDrag");
            if (Input.up && mouseTarget != null) { Message(mouseTarget, "OnMouseUp"); mouseTarget = null; }
        }

        static void Message(GameObject g, string method)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToList())
                if (c is MonoBehaviour m && m.enabled && !m.destroyed) Call(m, method, null, false);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).OfType<MonoBehaviour>().Where(m => !m.destroyed);

        internal static void Awake(MonoBehaviour m)
        {
            if (m.awoken) return;
            m.awoken = true;
            Call(m, "Awake", null, false);
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Runs a script method by name; a script's exception is printed and the frame goes on.</summary>
        internal static void Call(MonoBehaviour m, string name, object arg, bool withArg)
        {
            Type type = m.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo mi))
            {
                for (Type t = type; t != null && mi == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    mi = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                          .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                          .OrderBy(x => withArg ? -x.GetParameters().Length : x.GetParameters().Length).FirstOrDefault();
                methods[(type, name)] = mi;
            }
            if (mi == null) return;
            try
            {
                object result = mi.Invoke(mi.IsStatic ? null : m, mi.GetParameters().Length == 0 ? null : new[] { arg });
                if (result is IEnumerator routine) m.StartCoroutine(routine);
            }
            catch (Exception e) { Error(e); }
        }

        internal static void Error(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            // Only the innermost exception's type name and message are printed, without the stack
            // trace Unity logs.
            Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
        }

        internal static void Step(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { c.done = true; return; }
                c.frame = frameCount;
                c.until = c.routine.Current is WaitForSeconds w ? time + w.seconds - 1e-4f : 0f;
            }
            catch (Exception e) { c.done = true; Error(e); }
        }

        static void DestroyNow(Object o)
        {
            if (o is GameObject g)
            {
                if (g.transform._parent != null) g.transform._parent.children.Remove(g.transform);
                else roots.Remove(g);
                foreach (Transform t in Descendants(g.transform)) { t.gameObject.destroyed = true; foreach (Component c in t.gameObject.components) c.destroyed = true; }
            }
            else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static IEnumerable<Transform> Descendants(Transform t) => new[] { t }.Concat(t.children.ToList().SelectMany(Descendants));

        internal static void SetInScene(GameObject g, bool scene)
        {
            foreach (Transform t in Descendants(g.transform)) t.gameObject.inScene = scene;
        }

        /// <summary>Deep copy into the scene, named "name(Clone)"; references inside the copy point at the copy.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var map = new Dictionary<object, object>();
            GameObject copy = CloneTree(original, map);
            copy.name = original.name + "(Clone)";
            Func<object, object> remap = v => v != null && map.TryGetValue(v, out object n) ? n : v;
            foreach (var pair in map.ToList())
                if (pair.Key is GameObject src)
                    foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
                    {
                        Component cc = c.CloneFor((GameObject)pair.Value, remap);
                        ((GameObject)pair.Value).components.Add(cc);
                        map[c] = cc;
                    }
            foreach (GameObject g in Descendants(copy.transform).Select(t => t.gameObject))
                foreach (Component c in g.components) if (!(c is Transform)) Remap(c, remap);
            foreach (GameObject g in Descendants(copy.transform).Select(t => t.gameObject).Where(g => g.activeInHierarchy))
                foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) Awake(m);
            return copy;
        }

        static void Remap(Component c, Func<object, object> remap)
        {
            // Only public instance fields whose type derives from Object are redirected to the
            // copy; Unity's Instantiate also remaps private SerializeField fields and references
            // inside arrays and lists, which here keep pointing at the original.
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                    if (typeof(Object).IsAssignableFrom(f.FieldType)) f.SetValue(c, remap(f.GetValue(c)));
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name, true) { tag = src.tag };
            g.SetActive(src.activeSelf);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            map[src] = g;
            map[src.transform] = g.transform;
            foreach (Transform child in src.transform.children)
            {
                GameObject c = CloneTree(child.gameObject, map);
                roots.Remove(c);
                c.transform._parent = g.transform;
                g.transform.children.Add(c.transform);
            }
            return g;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>Builds an asset tree (outside the scene) from its JSON.</summary>
        public static GameObject LoadTree(string json)
        {
            using JsonDocument doc = JsonDocument.Parse(json);
            return Tree(doc.RootElement);
        }

        static GameObject Tree(JsonElement e)
        {
            GameObject g = new GameObject(e.GetProperty("name").GetString(), false);
            if (e.TryGetProperty("tag", out JsonElement tag)) g.tag = tag.GetString();
            if (e.TryGetProperty("active", out JsonElement active)) g.SetActive(active.GetBoolean());
            if (e.TryGetProperty("position", out JsonElement p)) g.transform.localPosition = Vec(p);
            if (e.TryGetProperty("rotation", out JsonElement r)) g.transform.localEulerAngles = Vec(r);
            if (e.TryGetProperty("scale", out JsonElement s)) g.transform.localScale = Vec(s);
            if (e.TryGetProperty("components", out JsonElement cs))
                foreach (JsonElement c in cs.EnumerateArray()) g.AddComponent(ComponentType(c.GetString()));
            if (e.TryGetProperty("children", out JsonElement ch))
                foreach (JsonElement c in ch.EnumerateArray()) Tree(c).transform.SetParent(g.transform);
            return g;
        }

        static Vector3 Vec(JsonElement a) => new Vector3(a[0].GetSingle(), a[1].GetSingle(), a[2].GetSingle());

        static Type ComponentType(string name)
        {
            if (!types.TryGetValue(name, out Type t))
            {
                t = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                    .Where(x => x.Name == name && typeof(Component).IsAssignableFrom(x))
                    .OrderBy(x => x.Namespace == "UnityEngine" ? 0 : 1).FirstOrDefault()
                    ?? throw new ArgumentException("no component type " + name);
                types[name] = t;
            }
            return t;
        }
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/30 second every frame, where Unity measures the real time since the last
        /// frame; Engine.Frame advances its clock by this same amount.
        /// </summary>
        public static float deltaTime => 1f / 30f;
        /// <summary>
        /// Fixed and read-only here; in Unity fixedDeltaTime can be set and 0.02 is only its
        /// default.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
    }

    /// <summary>
    /// Only Began and Moved exist; Unity's TouchPhase also has Stationary, Ended and Canceled.
    /// </summary>
    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>Set by the host before a frame; the button edges last one frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        internal static bool down, held, up;
        public static List<Touch> touches = new List<Touch>();

        public static void PressMouse() { down = true; held = true; }
        public static void ReleaseMouse() { up = true; held = false; }
        internal static void EndFrame() { down = false; up = false; }

        /// <summary>
        /// Only button 0 is ever reported; Unity also tracks the right and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720, where Unity reports the actual window or screen size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WebGLPlayer }

    public enum SystemLanguage { Chinese, English }

    public static class Application
    {
        /// <summary>
        /// Plain fields with fixed starting values that any code may change, whereas Unity's
        /// platform and systemLanguage are read-only and reflect the device.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage = SystemLanguage.Chinese;
        public static int targetFrameRate = -1;
        public static string loadedLevelName { get; internal set; } = string.Empty;

        /// <summary>At the end of the frame the scene is emptied and the level's builder runs.</summary>
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }

        /// <summary>Calls a function of the hosting web page.</summary>
        public static void ExternalCall(string functionName, params object[] args) =>
            Console.WriteLine("page: " + functionName + "(" + string.Join(", ", args) + ")");
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message == null ? "Null" : message.ToString());
        /// <summary>
        /// Both overloads draw nothing, unlike Unity, which shows the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are gone when the process ends, unlike Unity, which saves
        /// them between runs.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        public static void SetString(string key, string value) { values[key] = value; }
    }

    public static class QualitySettings
    {
        public static int antiAliasing = 2;
    }

    public static class Caching
    {
        /// <summary>
        /// Always zero bytes, and CleanCache returns true without clearing anything.
        /// </summary>
        public static long spaceOccupied => 0;
        public static bool CleanCache() => true;
    }

    public static class Resources
    {
        static readonly Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        /// <summary>An asset tree from Resources/ beside the program; null when there is none.</summary>
        public static Object Load(string path)
        {
            if (!loaded.TryGetValue(path, out GameObject g))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                g = File.Exists(file) ? Engine.LoadTree(File.ReadAllText(file)) : null;
                loaded[path] = g;
            }
            return g;
        }

        /// <summary>
        /// The type argument is ignored, so the tree comes back whatever type is asked for, where
        /// Unity returns null for an asset of another type.
        /// </summary>
        public static Object Load(string path, Type type) => Load(path);
        /// <summary>Frees nothing; an AssetBundle is refused with an error, as Unity refuses it.</summary>
        public static void UnloadAsset(Object asset)
        {
            if (asset is AssetBundle) Console.WriteLine("error: UnloadAsset may only be used on individual assets, not on an AssetBundle");
        }
        /// <summary>
        /// Does nothing and returns nothing, whereas Unity unloads unreferenced assets and returns
        /// an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders() => Engine.All().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);

        /// <summary>The nearest collider the ray enters; one the ray starts inside is not hit.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (Collider c in Colliders())
            {
                // The ray is tested against the collider's axis-aligned bounds box, not its real
                // shape as in Unity, so a sphere or rotated box can be hit outside its surface.
                Bounds b = c.bounds;
                float tmin = 0f, tmax = float.MaxValue;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = ray.origin[i], d = ray.direction[i], lo = b.min[i], hi = b.max[i];
                    if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                    miss = tmin > tmax;
                }
                if (!miss && tmin > 0f && tmin < best)
                {
                    best = tmin;
                    hit = new RaycastHit { collider = c, point = ray.GetPoint(tmin) };
                }
            }
            return hit.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) => Colliders().Where(c =>
        {
            // As in Raycast, the sphere is tested against each collider's bounds box rather than
            // its real shape.
            Bounds b = c.bounds;
            Vector3 q = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
            return Vector3.Distance(q, position) <= radius;
        }).ToArray();
    }
}
