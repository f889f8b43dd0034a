// Stand-in for the engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// the serializer defaults and cloning that the engine does for scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine's object model: objects compare equal to null once destroyed, game
    /// objects hold components and a transform tree, Destroy and activation changes go through
    /// FrameLoop, and Cloner fills defaults on AddComponent and copies a whole hierarchy for
    /// Instantiate, pointing references inside the copy at their copies.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
    /// <summary>
    /// The menu path is ignored and not stored, unlike the engine's attribute, which keeps it in
    /// its componentMenu property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }

    public class Object
    {
        static int nextId = 1;
        readonly int instanceId = nextId++;
        internal bool destroyed;
        string _name = string.Empty;

        public virtual string name { get { return _name; } set { _name = value; } }
        public int GetInstanceID() { return instanceId; }

        static bool IsNull(Object o) { return (object)o == null || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && IsNull(this)); }
        public override int GetHashCode() { return instanceId; }
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
            GameObject clone = Cloner.Clone(source);
            if (original is GameObject) return clone;
            return clone.components[source.components.IndexOf((Component)original)];
        }

        // Destruction happens at the end of the frame.
        public static void Destroy(Object o)
        {
            if (o != null) FrameLoop.destroyQueue.Add(o);
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in FrameLoop.AllComponents())
                if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) return c;
            return null;
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            List<Component> found = new List<Component>();
            foreach (Component c in FrameLoop.AllComponents())
                if (type.IsInstanceOfType(c) && c.gameObject.activeInHierarchy) found.Add(c);
            Array a = Array.CreateInstance(type, found.Count);
            for (int i = 0; i < found.Count; i++) a.SetValue(found[i], i);
            return (Object[])a;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        readonly Transform _transform;
        bool _activeSelf = true;
        /// <summary>
        /// Any string can be set here with no check, unlike Unity, which throws when the tag is not
        /// defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform();
            Attach(_transform);
        }

        public Transform transform { get { return _transform; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return _activeSelf; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeInHierarchy); }
        }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            _activeSelf = value;
            FrameLoop.Refresh(this);
        }

        void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            FrameLoop.Register(c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Cloner.FillDefaults(c);
            if (c is TextMesh && GetComponent<Renderer>() == null) Attach(new MeshRenderer());
            Attach(c);
            FrameLoop.Refresh(this);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (!c.destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, typeof(T), includeInactive, found);
            return found.ToArray();
        }
        static void Collect<T>(GameObject go, Type type, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            foreach (Component c in go.components)
                if (!c.destroyed && type.IsInstanceOfType(c)) found.Add((T)(object)c);
            foreach (Transform child in go.transform) Collect(child.gameObject, type, includeInactive, found);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal int order;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public Renderer renderer { get { return go.renderer; } }
        public Rigidbody rigidbody { get { return go.rigidbody; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return go.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, live, started;
        public bool enabled
        {
            get { return _enabled; }
            set { if (_enabled == value) return; _enabled = value; FrameLoop.Refresh(go); }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool endOfFrame, done;
    }
    public class WaitForEndOfFrame { }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine c = new Coroutine();
            c.owner = this;
            c.routine = routine;
            FrameLoop.Step(c);
            if (!c.done) FrameLoop.coroutines.Add(c);
            return c;
        }
    }

    // What the engine's serializer and Instantiate do to a script's fields.
    static class Cloner
    {
        static bool Serialized(FieldInfo f)
        {
            // A public field marked [NonSerialized] still counts as serialized in this stub, so
            // Instantiate copies it, while Unity skips such fields and the clone keeps its initial
            // value.
            return !f.IsStatic && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType);
        }

        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static bool EngineType(Type t) { return t.Assembly == typeof(Object).Assembly; }

        // A null list, array, [Serializable] class or string field gets an empty value.
        internal static void FillDefaults(Component c)
        {
            if (EngineType(c.GetType())) return;
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (!Serialized(f) || f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, string.Empty);
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
                else if (t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t))
                    f.SetValue(c, Activator.CreateInstance(t, true));
            }
        }

        internal static GameObject Clone(GameObject source)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject holder = new GameObject("clone holder");
            holder.SetActive(false);
            GameObject clone = Copy(source, holder.transform, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    CopyFields((Component)pair.Key, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            clone.transform.SetParent(null, false);
            Object.Destroy(holder);
            return clone;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name);
            go.tag = source.tag;
            go.layer = source.layer;
            go.SetActive(source.activeSelf);
            go.transform.SetParent(parent, false);
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.go = go;
                go.components.Add(copy);
                FrameLoop.Register(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform) Copy(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engine = EngineType(from.GetType());
            foreach (FieldInfo f in Fields(from.GetType()))
            {
                if (f.IsStatic || f.IsInitOnly || (!engine && !Serialized(f))) continue;
                if (f.DeclaringType == typeof(Behaviour) && f.Name != "_enabled") continue;
                f.SetValue(to, Remap(f.GetValue(from), map));
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null) { Object mapped; return map.TryGetValue(o, out mapped) ? mapped : o; }
            Array a = value as Array;
            if (a != null)
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            IList l = value as IList;
            if (l != null && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in l) copy.Add(Remap(item, map));
                return copy;
            }
            // Any other reference, such as an instance of a [Serializable] class, is returned as
            // is, so the original and the clone share one instance, unlike Unity, which gives the
            // clone its own copy.
            return value;
        }
    }
}
