// Stand-in for the Unity engine's player loop: the host (player/) registers assets, builds scenes
// and steps frames through this class. One frame: Starts, trigger contacts, OnMouseDown, Updates,
// due Invokes and coroutines, NavMeshAgent moves, Animator events, LateUpdates, due Destroys and
// a pending scene load. Exceptions from script callbacks are logged to stderr and counted.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Engine
    {
        class PendingInvoke { public MonoBehaviour owner; public string method; public float due; }
        class PendingDestroy { public Object target; public float due; }
        class PendingEvent { public Animator animator; public string trigger, function; public float remaining; }

        static List<GameObject> objects = new List<GameObject>();
        static List<Component> pendingAwake = new List<Component>();
        static int suspend;
        static List<PendingInvoke> invokes = new List<PendingInvoke>();
        static List<PendingDestroy> destroys = new List<PendingDestroy>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<PendingEvent> animEvents = new List<PendingEvent>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static string pendingScene;
        static int frame;

        /// <summary>While true, new GameObjects are assets (prefabs): out of the scene, never messaged.</summary>
        public static bool CreatingAssets;
        /// <summary>Exceptions thrown by script callbacks since the last Reset.</summary>
        public static int ExceptionCount;
        /// <summary>Scene names in build order.</summary>
        public static string[] Scenes = new string[0];
        /// <summary>The host's scene builder: creates the named scene's objects.</summary>
        public static Action<string> SceneBuilder;
        public static bool QuitRequested;
        /// <summary>Scenes loaded since the last Reset.</summary>
        public static int LoadCount;
        internal static string activeScene = "";

        /// <summary>A fresh engine: no objects, assets, time, input or save folder state.</summary>
        public static void Reset()
        {
            objects = new List<GameObject>(); pendingAwake = new List<Component>(); suspend = 0;
            invokes = new List<PendingInvoke>(); destroys = new List<PendingDestroy>();
            coroutines = new List<Coroutine>(); animEvents = new List<PendingEvent>();
            contacts = new HashSet<(Collider, Collider)>();
            pendingScene = null; frame = 0; activeScene = ""; ExceptionCount = 0; QuitRequested = false;
            CreatingAssets = false;
            Time.timeScale = 1; Time.time = 0; Time.deltaTime = 0;
            Input.Clear();
            Resources.Clear();
            EventSystem.current = null;
        }

        public static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed).ToArray();

        public static void Guard(Action a)
        {
            try { a(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                ExceptionCount++;
                Console.Error.WriteLine(e);
            }
        }

        internal static void Register(GameObject g) { if (!g.isAsset) objects.Add(g); }

        internal static void Created(Component c)
        {
            if (c.gameObject.isAsset) return;
            if (suspend > 0) pendingAwake.Add(c);
            else if (c.gameObject.activeInHierarchy) Awake(c);
        }

        static void Awake(Component c)
        {
            if (c.awoken || c.destroyed) return;
            c.awoken = true;
            if (c is MonoBehaviour) Messages.Call(c, "Awake", null);
        }

        /// <summary>Runs build with Awakes held back until it ends, then wakes what it made in creation order.</summary>
        public static void Build(Action build)
        {
            suspend++;
            try { build(); }
            finally
            {
                suspend--;
                if (suspend == 0)
                {
                    var list = pendingAwake; pendingAwake = new List<Component>();
                    foreach (Component c in list)
                        if (!c.destroyed && !c.gameObject.isAsset && c.gameObject.activeInHierarchy) Awake(c);
                }
            }
        }

        /// <summary>
        /// Sends neither OnEnable nor OnDisable, unlike Unity; deactivation only stops the
        /// coroutines of the objects below it.
        /// </summary>
        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (go.isAsset) return;
            foreach (GameObject g in go.transform.SelfAndDescendants())
            {
                if (active && suspend == 0 && g.activeInHierarchy)
                    foreach (Component c in g.components.ToArray()) Awake(c);
                if (!active)
                    foreach (Component c in g.components) StopCoroutines(c as MonoBehaviour);
            }
        }

        // ---- frame ----
        public static void Step(float dt)
        {
            frame++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (Component c in LiveComponents())
                if (c is MonoBehaviour && c.awoken && !c.started && c.IsEnabled && c.gameObject.activeInHierarchy)
                {
                    c.started = true;
                    Messages.Call(c, "Start", null);
                }

            TriggerContacts();
            MouseDown();
            CallAll("Update");

            float now = Time.time;
            foreach (PendingInvoke p in invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToArray())
            {
                invokes.Remove(p);
                if (!p.owner.destroyed) Messages.Call(p.owner, p.method, null);
            }
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed) { co.done = true; continue; }
                if (co.startFrame == frame) continue;
                // Whatever the routine yields, it resumes on the next frame here, whereas Unity
                // honours yield instructions such as WaitForSeconds.
                Guard(() => { if (!co.routine.MoveNext()) co.done = true; });
            }
            coroutines.RemoveAll(c => c.done);

            foreach (Component c in LiveComponents())
                if (c is NavMeshAgent agent && agent.enabled && c.gameObject.activeInHierarchy) agent.Move(Time.deltaTime);

            foreach (PendingEvent e in animEvents.ToArray())
            {
                if (e.animator.destroyed) { animEvents.Remove(e); continue; }
                if (!e.animator.gameObject.activeInHierarchy) continue;
                // This countdown runs while the Animator is disabled, and an event falling due
                // then is dropped; a disabled Animator in Unity does not play.
                e.remaining -= Time.deltaTime * e.animator.speed;
                if (e.remaining > 0) continue;
                animEvents.Remove(e);
                if (e.function == null) e.animator.playing.Remove(e.trigger); // the clip has ended
                else if (e.animator.enabled) Messages.Send(e.animator.gameObject, e.function, null);
            }

            CallAll("LateUpdate");

            foreach (PendingDestroy d in destroys.Where(x => x.due <= Time.time).ToArray())
            {
                destroys.Remove(d);
                DestroyNow(d.target);
            }
            if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadScene(s); }
        }

        static IEnumerable<Component> LiveComponents()
        {
            foreach (GameObject g in objects.ToArray())
            {
                if (g.destroyed) continue;
                foreach (Component c in g.components.ToArray()) if (!c.destroyed) yield return c;
            }
        }

        static void CallAll(string message)
        {
            foreach (Component c in LiveComponents())
                if (c is MonoBehaviour && c.started && c.IsEnabled && c.gameObject.activeInHierarchy && !c.destroyed)
                    Messages.Call(c, message, null);
        }

        static void TriggerContacts()
        {
            var cols = LiveComponents().OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Length; i++)
                for (int j = i + 1; j < cols.Length; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    if (a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    now.Add((a, b));
                }
            var old = contacts;
            contacts = now;
            // Only OnTriggerEnter is sent here; Unity also sends OnTriggerStay and OnTriggerExit.
            // Overlap is a bounds-box test, not a test of the collider shapes.
            foreach (var (a, b) in now)
            {
                if (old.Contains((a, b))) continue;
                if (a.destroyed || b.destroyed) continue;
                Messages.Send(a.gameObject, "OnTriggerEnter", new object[] { b });
                Messages.Send(b.gameObject, "OnTriggerEnter", new object[] { a });
            }
        }

        static void MouseDown()
        {
            if (!Input.GetMouseButtonDown(0) || Camera.main == null) return;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                Messages.Send(hit.collider.gameObject, "OnMouseDown", null);
        }

        // ---- invoke, coroutines, animator events ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float t) =>
            invokes.Add(new PendingInvoke { owner = mb, method = method, due = Time.time + t });
        internal static void CancelInvokes(MonoBehaviour mb, string method) =>
            invokes.RemoveAll(i => i.owner == (object)mb && (method == null || i.method == method));

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var co = new Coroutine { routine = routine, owner = mb, startFrame = frame };
            bool more = false;
            Guard(() => more = routine.MoveNext());
            if (more) coroutines.Add(co); else co.done = true;
            return co;
        }
        internal static void StopCoroutines(MonoBehaviour mb)
        {
            if (mb == null) return;
            foreach (Coroutine c in coroutines) if (c.owner == (object)mb) c.done = true;
        }

        internal static void AnimatorEvent(Animator a, string trigger, string function, float time) =>
            animEvents.Add(new PendingEvent { animator = a, trigger = trigger, function = function, remaining = time });

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t) =>
            destroys.Add(new PendingDestroy { target = obj, due = Time.time + t });

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                GameObject[] all = go.transform.SelfAndDescendants().ToArray();
                foreach (GameObject g in all)
                    foreach (Component c in g.components.ToArray())
                        if (c.awoken && c is MonoBehaviour) Messages.Call(c, "OnDestroy", null);
                foreach (GameObject g in all)
                {
                    foreach (Component c in g.components) { c.destroyed = true; Forget(c); }
                    g.destroyed = true;
                }
                go.transform.parentValue?.children.Remove(go.transform);
                go.transform.parentValue = null;
                objects.RemoveAll(g => g.destroyed);
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is ignored silently here; Unity logs an error instead.
                if (c is Transform) return;
                if (c.awoken && c is MonoBehaviour) Messages.Call(c, "OnDestroy", null);
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                Forget(c);
            }
            else obj.destroyed = true;
        }

        static void Forget(Component c)
        {
            if (c is MonoBehaviour mb) { CancelInvokes(mb, null); StopCoroutines(mb); }
            if (c is Animator a) animEvents.RemoveAll(e => e.animator == (object)a);
        }

        // ---- scenes ----
        internal static void RequestScene(string name) => pendingScene = name;

        /// <summary>Destroys the scene's objects and builds the named scene with the host's builder.</summary>
        public static void LoadScene(string name)
        {
            // Every root object is destroyed, whereas Unity keeps objects marked
            // DontDestroyOnLoad.
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parentValue == null) DestroyNow(g);
            objects.Clear(); invokes.Clear(); destroys.Clear(); coroutines.Clear(); animEvents.Clear(); contacts.Clear();
            EventSystem.current = null;
            activeScene = name;
            LoadCount++;
            Build(() => SceneBuilder?.Invoke(name));
        }

        // ---- Instantiate ----
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                foreach (FieldInfo fi in Serialization.Fields(so.GetType()))
                    fi.SetValue(copy, Serialization.Remap(fi.GetValue(so), new Dictionary<Object, Object>()));
                copy.name = so.name + "(Clone)";
                return copy;
            }
            GameObject src = original is Component comp ? comp.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject root = null;
            Build(() =>
            {
                root = CloneTree(src, map);
                root.name = src.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
                if (parent != null) root.transform.SetParent(parent, false);
                if (position.HasValue) root.transform.position = position.Value;
                else root.transform.localPosition = src.transform.localPosition;
                root.transform.rotation = rotation ?? src.transform.rotation;
                root.transform.localScale = src.transform.localScale;
            });
            return original is Component ? map[original] : root;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            bool wasAsset = CreatingAssets;
            CreatingAssets = false;
            var g = new GameObject(src.name);
            CreatingAssets = wasAsset;
            g.activeSelfValue = src.activeSelfValue;
            g.tag = src.tag;
            g.layer = src.layer;
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.localPosition = src.transform.localPosition;
            g.transform.rotation = src.transform.rotation;
            g.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                g.Attach(n);
                map[c] = n;
                Created(n);
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.parentValue = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
            foreach (FieldInfo fi in Serialization.Fields(from.GetType()))
                fi.SetValue(to, Serialization.Remap(fi.GetValue(from), map));
        }
    }
}
