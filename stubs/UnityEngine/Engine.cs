// Stand-in for the Unity engine (a host that can't run here): the player loop that sends the scripts'
// messages, runs coroutines, Invoke timers, delayed Destroy, scene loads and the trigger physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Engine holds the static world: live objects, running coroutines, Invoke timers, timed
    /// destroys and current trigger contacts. Each Frame adds the scaled time to the clock, starts
    /// newly awoken scripts, and runs whole fixed steps of FixedUpdate and physics. It then runs
    /// Update, waiting coroutines, due timers, end-of-frame coroutines and due destroys, and last
    /// any requested scene load. Reset empties every list and sets time back to zero.
    /// </summary>
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done, endOfFrame;
        internal int readyFrame;
        internal double readyTime;
        internal Coroutine waitFor;
    }

    internal class Timer
    {
        public MonoBehaviour owner;
        public string method;
        public double due;
        public float rate;
    }

    internal static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Timer> invokes = new List<Timer>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneName = "", pendingScene;
        internal static double clock;
        internal static int frame;
        static double fixedAccumulator;

        internal static IEnumerable<GameObject> Live() => objects.ToList().Where(g => g.activeInHierarchy);

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).Where(b => !b.destroyed && b.enabled);

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var m)) return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }

        /// <summary>Calls a script method by name; an exception is logged as the engine does and play goes on.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            var m = Method(target.GetType(), name);
            if (m == null) return null;
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e)
            {
                Host.Exceptions.Add(e.InnerException);
                Console.Error.WriteLine($"Exception in {target.GetType().Name}.{name}: {e.InnerException}");
                return null;
            }
        }

        internal static void Send(MonoBehaviour b, string message, params object[] args) => Call(b, message, args);

        internal static int constructing;

        /// <summary>Creates a component or asset; as in Unity, its constructor and field initializers may not read the screen.</summary>
        internal static object Construct(Type type)
        {
            constructing++;
            try { return Activator.CreateInstance(type, true); }
            finally { constructing--; }
        }

        internal static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b) || b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Send(b, "OnEnable");
        }

        /// <summary>Sends Awake/OnEnable or OnDisable through the part of the hierarchy whose activity changed.</summary>
        internal static void ActivationChanged(GameObject go, bool was)
        {
            bool now = go.activeInHierarchy;
            if (was != now) Visit(go, now);
        }

        static void Visit(GameObject go, bool now)
        {
            foreach (var c in go.components.ToList())
            {
                if (now) Wake(c);
                else if (c is MonoBehaviour b && b.awoken && b.enabled)
                {
                    routines.RemoveAll(r => ReferenceEquals(r.owner, b));
                    Send(b, "OnDisable");
                }
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.active && !child.gameObject.destroyed) Visit(child.gameObject, now);
        }

        internal static void MarkPrefab(GameObject go)
        {
            go.prefab = true;
            foreach (var c in go.transform.children) MarkPrefab(c.gameObject);
        }

        // ---- coroutines and timers ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.Log($"Coroutine couldn't be started because {owner.name} is inactive");
                co.done = true;
                return co;
            }
            routines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.endOfFrame = false;
            co.waitFor = null;
            co.readyTime = 0;
            co.readyFrame = 0;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e)
            {
                Host.Exceptions.Add(e);
                Console.Error.WriteLine($"Exception in coroutine of {co.owner.GetType().Name}: {e}");
                more = false;
            }
            if (!more) { co.done = true; routines.Remove(co); return; }
            switch (co.routine.Current)
            {
                case WaitForSeconds w: co.readyTime = clock + w.seconds; break;
                case WaitForEndOfFrame _: co.endOfFrame = true; break;
                case Coroutine c: co.waitFor = c; break;
                // Any other yielded value, null or an IEnumerator alike, resumes one frame later,
                // whereas Unity runs a yielded IEnumerator as a nested coroutine and waits for it
                // to finish.
                default: co.readyFrame = frame + 1; break;
            }
        }

        static bool Ready(Coroutine co) =>
            co.waitFor != null ? co.waitFor.done : !co.endOfFrame && co.readyFrame <= frame && co.readyTime <= clock + 1e-6;

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var co in routines.ToList())
            {
                if (co.done || !routines.Contains(co)) continue;
                if (co.owner.destroyed) { routines.Remove(co); continue; }
                if (endOfFrame ? co.endOfFrame : Ready(co)) Step(co);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add(new Timer { owner = owner, method = method, due = clock + time, rate = rate });

        static void RunInvokes()
        {
            foreach (var t in invokes.ToList())
            {
                if (!invokes.Contains(t)) continue;
                if (t.owner.destroyed) { invokes.Remove(t); continue; }
                if (t.due > clock + 1e-6) continue;
                if (t.rate < 0) invokes.Remove(t); else t.due += Math.Max(t.rate, 1e-4);
                Call(t.owner, t.method);
            }
        }

        // ---- creation and destruction ----

        internal static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null) throw new ArgumentException("Instantiate needs a GameObject or a Component");
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var clone = CloneTree(source, null, map);
            clone.name = source.name + "(Clone)";
            clone.transform.localPosition = source.transform.position;
            clone.transform.localRotation = source.transform.rotation;
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            ActivationChanged(clone, false);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = go;
            map[source.transform] = go.transform;
            var t = go.transform;
            t.localPosition = source.transform.localPosition;
            t.localRotation = source.transform.localRotation;
            t.localScale = source.transform.localScale;
            if (parent != null)
            {
                t.parentTransform = parent;
                parent.children.Add(t);
            }
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var copy = (Component)Construct(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children) CloneTree(child.gameObject, t, map);
            return go;
        }

        /// <summary>Copies the fields; references into the cloned hierarchy are moved to the clones.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
            if (to is MonoBehaviour b) { b.awoken = false; b.started = false; }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            switch (value)
            {
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case Array a when typeof(Object).IsAssignableFrom(a.GetType().GetElementType()):
                    var copy = (Array)a.Clone();
                    for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                    return copy;
                // A UnityEvent comes out empty in the clone, while Unity carries over the
                // listeners set up in the Inspector.
                case Events.UnityEvent e: return Activator.CreateInstance(e.GetType());
                default: return value;
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (obj is GameObject || obj is Component) destroys.Add((obj, clock + t));
            else if (!ReferenceEquals(obj, null)) obj.destroyed = true;
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Component c)
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    if (b.enabled && c.gameObject.activeInHierarchy) Send(b, "OnDisable");
                    Send(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var go = (GameObject)obj;
            if (go.activeInHierarchy) Visit(go, false);
            Bury(go);
            go.transform.parent?.children.Remove(go.transform);
        }

        static void Bury(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.awoken).ToList()) Send(b, "OnDestroy");
            go.destroyed = true;
            foreach (var c in go.components) c.destroyed = true;
            objects.Remove(go);
            routines.RemoveAll(r => ReferenceEquals(r.owner.gameObject, go));
            invokes.RemoveAll(i => ReferenceEquals(i.owner.gameObject, go));
            foreach (var child in go.transform.children.ToList()) Bury(child.gameObject);
        }

        // ---- the frame ----

        internal static void Frame(float dt)
        {
            frame++;
            float scaled = dt * Time.timeScale;
            clock += scaled;
            Time.time = (float)clock;
            RunStarts();
            fixedAccumulator += scaled;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var b in Behaviours()) if (b.started && !b.destroyed) Send(b, "FixedUpdate");
                PhysicsStep();
            }
            Time.deltaTime = scaled;
            // Unity also sends LateUpdate after Update each frame; this loop sends no such
            // message.
            foreach (var b in Behaviours()) if (b.started && !b.destroyed && b.enabled) Send(b, "Update");
            RunCoroutines(false);
            RunInvokes();
            RunCoroutines(true);
            foreach (var d in destroys.Where(d => d.due <= clock + 1e-6).ToList())
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
            if (pendingScene != null) LoadScene();
            Input.mouseDown = false;
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var fresh = Behaviours().Where(b => b.awoken && !b.started).ToList();
                if (fresh.Count == 0) return;
                foreach (var b in fresh)
                    if (!b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !Dying(b)) { b.started = true; Send(b, "Start"); }
            }
        }

        /// <summary>Destroyed already this frame (e.g. in its Awake), so it gets no Start.</summary>
        static bool Dying(MonoBehaviour b) =>
            destroys.Any(d => d.due <= clock + 1e-6 && (ReferenceEquals(d.obj, b) || ReferenceEquals(d.obj, b.gameObject)));

        static void LoadScene()
        {
            // Only the old root objects are destroyed and the new scene brings no objects of its
            // own, unlike Unity, which loads the scene's contents. Pending timed destroys are also
            // dropped, so a kept object scheduled for destruction survives, which Unity would
            // still destroy.
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keep && !g.prefab).ToList()) DestroyNow(go);
            sceneName = pendingScene;
            pendingScene = null;
            contacts.Clear();
            destroys.Clear();
        }

        internal static void Reset()
        {
            foreach (var c in objects.SelectMany(g => g.components)) c.destroyed = true;
            foreach (var go in objects) go.destroyed = true;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            contacts.Clear();
            pendingScene = null;
            clock = 0;
            fixedAccumulator = 0;
            Time.time = 0;
            Time.timeScale = 1;
        }

        // ---- physics: bodies move each fixed step; overlapping colliders send trigger messages ----

        static void PhysicsStep()
        {
            foreach (var body in Live().Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList())
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            var colliders = LiveColliders();
            var seen = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if ((ra == null && rb == null) || (ra != null && ReferenceEquals(ra, rb))) continue;
                    var key = (a, b);
                    if (!a.Overlaps(b)) continue;
                    seen.Add(key);
                    // Only entry and exit are sent; Unity also sends OnTriggerStay2D on each step
                    // that a pair keeps overlapping, which this step never does.
                    if (contacts.Add(key)) Trigger("OnTriggerEnter2D", a, b);
                }
            foreach (var key in contacts.ToList())
            {
                if (seen.Contains(key)) continue;
                contacts.Remove(key);
                if (key.Item1 && key.Item2 && key.Item1.gameObject.activeInHierarchy && key.Item2.gameObject.activeInHierarchy)
                    Trigger("OnTriggerExit2D", key.Item1, key.Item2);
            }
        }

        internal static List<Collider2D> LiveColliders() =>
            Live().SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();

        static void Trigger(string message, Collider2D a, Collider2D b)
        {
            Notify(message, a, b);
            Notify(message, b, a);
        }

        static void Notify(string message, Collider2D self, Collider2D other)
        {
            var targets = new List<GameObject> { self.gameObject };
            var body = self.attachedRigidbody;
            if (body != null && !ReferenceEquals(body.gameObject, self.gameObject)) targets.Add(body.gameObject);
            foreach (var go in targets)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                    if (!b.destroyed && go.activeInHierarchy) Send(b, message, other);
        }
    }
}
