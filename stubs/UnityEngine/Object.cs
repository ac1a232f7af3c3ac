// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, ScriptableObject): fake null, deferred Destroy, Instantiate with
// reference remapping, Unity's serialization defaults and name-based messages. No rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object o) => o is Object uo ? this == uo : (o == null && destroyed);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        /// <summary>Takes effect at the end of the frame, or after t seconds of scaled time.</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (IsNull(obj)) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Engine.Clone(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Engine.Clone(original, position, rotation, parent);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal bool activeSelfValue = true;
        public string tag { get; set; } = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            isAsset = Engine.CreatingAssets;
            transform = new Transform();
            Attach(transform);
            Engine.Register(this);
        }
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parentValue)
                    if (!t.gameObject.activeSelfValue) return false;
                return true;
            }
        }
        internal bool InScene => !isAsset && !destroyed;

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            Serialization.ApplyDefaults(c);
            Attach(c);
            Engine.Created(c);
            return c;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray();
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject g in transform.SelfAndDescendants())
            {
                Component c = g.GetComponent(typeof(T));
                if (c != null) return (T)(object)c;
            }
            return default;
        }
        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Engine.ActiveChanged(this, value);
        }

        /// <summary>This object, then each parent.</summary>
        public void SendMessageUpwards(string methodName, SendMessageOptions options)
        {
            // The options argument is ignored, and a missing receiver goes unreported. Unity logs
            // an error when RequireReceiver is passed and no method answers.
            for (Transform t = transform; t != null; t = t.parentValue)
                Messages.Send(t.gameObject, methodName, null);
        }

        /// <summary>Active scene objects only.</summary>
        public static GameObject Find(string name) => Engine.SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that no object carries gives an empty array here. Unity throws when the tag is not
        /// defined in its tag manager.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.SceneObjects().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public void SendMessageUpwards(string methodName, SendMessageOptions options) => gameObject.SendMessageUpwards(methodName, options);
        internal virtual bool IsEnabled => true;
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get => _enabled;
            // The setter only stores the flag. Unity's setter also calls OnEnable or OnDisable
            // when the value changes, which does not happen here.
            set => _enabled = value;
        }
        internal override bool IsEnabled => _enabled;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int startFrame;
    }

    public class WaitForFixedUpdate { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time);
        public void CancelInvoke() => Engine.CancelInvokes(this, null);
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopAllCoroutines() => Engine.StopCoroutines(this);
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            // No Awake or OnEnable message is sent to the new instance. Unity calls both when
            // CreateInstance makes a ScriptableObject.
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Serialization.ApplyDefaults(so);
            return so;
        }
    }

    /// <summary>Unity's serializer rules as far as the scripts depend on them.</summary>
    internal static class Serialization
    {
        static readonly Dictionary<Type, FieldInfo[]> cache = new Dictionary<Type, FieldInfo[]>();

        /// <summary>Serialized fields of a script: public or [SerializeField], not static, const or [NonSerialized].
        /// For the engine's own component types every instance field counts.</summary>
        internal static FieldInfo[] Fields(Type type)
        {
            lock (cache)
            {
                if (cache.TryGetValue(type, out var f)) return f;
                var list = new List<FieldInfo>();
                bool engine = type.Assembly == typeof(Object).Assembly;
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component)
                     && t != typeof(ScriptableObject) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
#pragma warning disable SYSLIB0050
                        if (fi.IsLiteral || (fi.Attributes & FieldAttributes.NotSerialized) != 0) continue;
#pragma warning restore SYSLIB0050
                        if (engine || fi.IsPublic || fi.IsDefined(typeof(SerializeField), true)) list.Add(fi);
                    }
                }
                return cache[type] = list.ToArray();
            }
        }

        internal static void ApplyDefaults(object target)
        {
            if (target.GetType().Assembly == typeof(Object).Assembly) return;
            foreach (FieldInfo fi in Fields(target.GetType()))
            {
                if (fi.IsInitOnly || fi.GetValue(target) != null) continue;
                object v = EmptyValue(fi.FieldType);
                if (v != null) fi.SetValue(target, v);
            }
        }

        static object EmptyValue(Type t)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false)
                && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object o = Activator.CreateInstance(t);
                ApplyDefaults(o);
                return o;
            }
            return null;
        }

        /// <summary>Copies a value for a clone: arrays and lists are new copies; references to objects
        /// inside the cloned hierarchy point at their copies.</summary>
        internal static object Remap(object v, Dictionary<Object, Object> map, int depth = 0)
        {
            if (v == null) return null;
            if (v is Object uo) return map.TryGetValue(uo, out var m) ? m : v;
            if (v is string) return v;
            Type t = v.GetType();
            if (t.IsArray)
            {
                Array src = (Array)v;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(Remap(src.GetValue(i), map, depth + 1), i);
                return dst;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object e in (IList)v) dst.Add(Remap(e, map, depth + 1));
                return dst;
            }
            if (v is IDictionary dict)
            {
                IDictionary dst = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in dict) dst[e.Key] = Remap(e.Value, map, depth + 1);
                return dst;
            }
            if (t.IsClass && depth < 8 && (t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly == typeof(Object).Assembly))
            {
                object copy = Activator.CreateInstance(t, true);
                foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    fi.SetValue(copy, Remap(fi.GetValue(v), map, depth + 1));
                return copy;
            }
            return v;
        }
    }

    /// <summary>Finds message methods by name at any access level, most derived first.</summary>
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Find(Type type, string name)
        {
            lock (cache)
            {
                if (cache.TryGetValue((type, name), out var m)) return m;
                MethodInfo found = null;
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(mi => mi.Name == name && mi.GetParameters().Length <= 1)
                        .OrderBy(mi => mi.GetParameters().Length).FirstOrDefault();
                return cache[(type, name)] = found;
            }
        }

        /// <summary>Calls the method on the component, catching and logging what it throws as Unity does.</summary>
        internal static bool Call(Component c, string name, object[] args)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return false;
            int n = m.GetParameters().Length;
            object[] a = n == 0 ? null : (args != null && args.Length > 0 ? new[] { args[0] } : new object[] { null });
            Engine.Guard(() => m.Invoke(c, a));
            return true;
        }

        internal static void Send(GameObject go, string name, object[] args)
        {
            if (go == null || go.destroyed) return;
            // Disabled MonoBehaviours are skipped here. Unity's SendMessage also reaches disabled
            // scripts as long as their GameObject is active.
            foreach (Component c in go.components.ToArray())
                if (!c.destroyed && c is MonoBehaviour && c.IsEnabled && go.activeInHierarchy)
                    Call(c, name, args);
        }
    }
}
