// Stand-in for the Unity engine (not on these machines): objects, the scene hierarchy, components
// and behaviours, with the members the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string _name = string.Empty;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Unity compares by the same rule as ==, so a destroyed object equals null there, while
        /// here only the same reference is equal.
        /// </summary>
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => GetType().Name;

        public static Object Instantiate(Object original)
        {
            if (original is GameObject go) return Engine.Clone(go, null);
            if (original is Component c) return Engine.Clone(c.gameObject, null).GetComponent(c.GetType());
            // Unity copies any other object too, such as a material or a texture, while here the
            // same instance comes back.
            return original;
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Instantiate(original);
            if (o is GameObject g) { g.transform.position = position; g.transform.rotation = rotation; }
            return o;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            if (!(o is null)) Engine.pendingDestroy.Add(o);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        private bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool scene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            inScene = scene;
            if (scene) Engine.roots.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        /// <summary>
        /// Unity also runs OnEnable or OnDisable, and Awake on first activation, while here only
        /// the flag changes.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();
        public Component GetComponent(Type t) => components.FirstOrDefault(c => !c.destroyed && t.IsInstanceOfType(c));

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t);
            c.gameObject = this;
            components.Add(c);
            if (inScene && activeInHierarchy && c is MonoBehaviour m) Engine.Awake(m);
            return c;
        }

        /// <summary>Calls the method on every behaviour of the object that has it.</summary>
        public void SendMessage(string method, object arg = null)
        {
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour m && !m.destroyed) Engine.Call(m, method, arg, true);
        }

        /// <summary>
        /// A name with a slash is matched as a whole here, while Unity reads it as a path down the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that no active object has gives null here, while Unity throws for a tag that is
        /// not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.All().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>A copy for a clone of the object; scripts keep only their public fields, as Unity serializes them.</summary>
        internal virtual Component CloneFor(GameObject target, Func<object, object> map)
        {
            Component c = (Component)Activator.CreateInstance(GetType());
            c.gameObject = target;
            bool engineType = GetType().Assembly == typeof(Component).Assembly;
            for (Type t = GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || engineType) && !f.Name.StartsWith("<gameObject"))
                        f.SetValue(c, map(f.GetValue(this)));
            return c;
        }
    }

    public class Behaviour : Component
    {
        private bool _enabled = true;
        /// <summary>
        /// Setting this only stores the flag, while Unity also calls OnEnable or OnDisable on the
        /// script.
        /// </summary>
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Engine.Step(c);
            if (!c.done) Engine.coroutines.Add(c);
            return c;
        }

        public void InvokeRepeating(string method, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = method, next = Engine.time + time, rate = repeatRate });
        }

        public static void print(object message) => Debug.Log(message);
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal int frame;
        internal float until;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        private Vector3 lp;
        private Quaternion lr = Quaternion.identity;
        private Vector3 ls = Vector3.one;

        public Vector3 localPosition { get { return lp; } set { lp = value; } }
        public Quaternion localRotation { get { return lr; } set { lr = value; } }
        public Vector3 localScale { get { return ls; } set { ls = value; } }
        public Vector3 localEulerAngles { get { return lr.eulerAngles; } set { lr = Quaternion.Euler(value); } }
        public Quaternion rotation
        {
            get { return _parent == null ? lr : _parent.rotation * lr; }
            set { lr = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 position
        {
            get { return _parent == null ? lp : _parent.TransformPoint(lp); }
            set { lp = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale => _parent == null ? ls : Vector3.Scale(_parent.lossyScale, ls);

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public Transform parent { get { return _parent; } set { SetParent(value); } }

        /// <summary>Keeps the world position, rotation and scale.</summary>
        public void SetParent(Transform p)
        {
            Vector3 wp = position, ws = lossyScale;
            Quaternion wr = rotation;
            if (_parent != null) _parent.children.Remove(this);
            else Engine.roots.Remove(gameObject);
            _parent = p;
            if (p != null) { p.children.Add(this); Engine.SetInScene(gameObject, p.gameObject.inScene); }
            else if (gameObject.inScene) Engine.roots.Add(gameObject);
            position = wp;
            rotation = wr;
            Vector3 ps = p == null ? Vector3.one : p.lossyScale;
            ls = new Vector3(ps.x == 0 ? ws.x : ws.x / ps.x, ps.y == 0 ? ws.y : ws.y / ps.y, ps.z == 0 ? ws.z : ws.z / ps.z);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void Rotate(Vector3 axis, float angle) { lr = lr * Quaternion.AngleAxis(angle, axis); }
        public void Translate(Vector3 t) { position = position + TransformDirection(t); }
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 1e-5f) rotation = Quaternion.LookRotation(d);
        }
    }
}
