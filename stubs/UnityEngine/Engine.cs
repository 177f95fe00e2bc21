// Stand-in of the Unity engine (not the engine itself): the player loop that a host program
// drives frame by frame. It keeps the live objects, runs the scripts' messages, coroutines and
// invokes, finds trigger contacts between sphere colliders, destroys objects and loads scenes
// with the builders that the host registered. No rendering, window or physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }
        class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object target, double at)> doomed = new List<(Object, double)>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static int suppress, pendingScene = -1;
        static double time;
        internal static int loadedScene;

        /// <summary>Set by Application.Quit: the host's loop ends.</summary>
        public static bool quit;

        internal static bool loading => suppress > 0;

        /// <summary>The host registers the code that builds each scene, as the editor's scene files would.</summary>
        public static void AddScene(int index, Action build) => scenes[index] = build;

        /// <summary>The key reads as pressed down during the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>A fresh start: every object is gone, time and input start anew.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            doomed.Clear();
            touching.Clear();
            keysDown.Clear();
            axes.Clear();
            suppress = 0;
            pendingScene = -1;
            time = 0;
            Time.timeScale = 1;
            quit = false;
            // The seed is fixed at 0, so runs repeat. Unity seeds its random generator differently
            // at each launch.
            Random.InitState(0);
        }

        /// <summary>Runs one frame of the given step: Starts, Updates, coroutines and invokes,
        /// LateUpdates, triggers, destroys and a pending scene load.</summary>
        public static void Frame(float step)
        {
            // Frames are driven by this one step. No FixedUpdate is sent here, unlike Unity, which
            // calls it on its own fixed timestep.
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            Time.frameCount++;
            for (bool any = true; any;)
            {
                any = false;
                foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && Ready(b)))
                {
                    b.started = any = true;
                    Send(b, "Start");
                }
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && Ready(b)))
                Send(b, "Update");
            RunRoutines();
            RunInvokes();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started && Ready(b)))
                Send(b, "LateUpdate");
            Triggers();
            foreach (var d in doomed.Where(d => d.at <= time + 1e-5).ToList())
            {
                doomed.Remove(d);
                DestroyNow(d.target);
            }
            objects.RemoveAll(o => o.destroyed);
            keysDown.Clear();
            // The pending scene loads at the end of the same frame, whereas Unity's
            // SceneManager.LoadScene completes in the next frame.
            if (pendingScene >= 0)
                Load();
        }

        internal static void LoadScene(int index) => pendingScene = index;

        static void Load()
        {
            loadedScene = pendingScene;
            pendingScene = -1;
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToList())
                DestroyNow(o);
            objects.RemoveAll(o => o.destroyed);
            int first = objects.Count;
            suppress++;
            scenes[loadedScene]();
            suppress--;
            foreach (GameObject o in objects.Skip(first).Where(o => o.transform.parent == null && o.active).ToList())
                Activate(o, true);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static bool Ready(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Calls a message by name, at any access level; an exception is logged and the frame goes on.</summary>
        internal static void Send(MonoBehaviour b, string message, object argument = null)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message);
                messages[(type, message)] = method;
            }
            try
            {
                method?.Invoke(b, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                LogException(type.Name + "." + message, e.InnerException);
            }
        }

        /// <summary>
        /// Logged through Debug.Log with only the first stack line, where Unity logs an exception
        /// as an error with its full trace.
        /// </summary>
        static void LogException(string where, Exception e) =>
            Debug.Log($"Exception in {where}: {e.GetType().Name}: {e.Message} {e.StackTrace?.Split('\n')[0].Trim()}");

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            if (b.enabled && b.gameObject.activeInHierarchy)
                Send(b, "OnEnable");
        }

        /// <summary>OnEnable (Awake first, once) or OnDisable through the hierarchy.</summary>
        internal static void Activate(GameObject o, bool on)
        {
            foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
            {
                if (o.activeInHierarchy != on)
                    return;
                if (on)
                    Wake(b);
                else if (b.enabled && b.awoken)
                    Send(b, "OnDisable");
            }
            foreach (Transform child in o.transform.children.ToList())
                if (child.gameObject.active)
                    Activate(child.gameObject, on);
        }

        internal static void Destroy(Object target, float delay)
        {
            if (!(target is null))
                doomed.Add((target, time + delay));
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed)
                return;
            if (target is Component c)
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    if (b.enabled && c.gameObject.activeInHierarchy)
                        Send(b, "OnDisable");
                    Send(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            var o = (GameObject)target;
            bool wasActive = o.activeInHierarchy;
            o.active = false;
            if (wasActive)
                Activate(o, false);
            Bury(o);
            o.transform.parent?.children.Remove(o.transform);
        }

        static void Bury(GameObject o)
        {
            foreach (Component c in o.components)
            {
                if (c is MonoBehaviour b && b.awoken)
                    Send(b, "OnDestroy");
                c.destroyed = true;
            }
            o.destroyed = true;
            o.transform.children.ForEach(child => Bury(child.gameObject));
        }

        /// <summary>Clones the object with its components and children; references to parts of the
        /// original point to the clone's own parts. The clone has no parent and keeps activeSelf.</summary>
        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            suppress++;
            GameObject clone = Clone(original, null, copies);
            suppress--;
            foreach (Component c in copies.Values.OfType<Component>())
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(c) is Object value && copies.TryGetValue(value, out Object copy))
                            f.SetValue(c, copy);
                        else if (f.GetValue(c) is Object[] array && array.Any(e => !(e is null) && copies.ContainsKey(e)))
                        {
                            var mapped = (Object[])array.Clone();
                            for (int i = 0; i < mapped.Length; i++)
                                if (!(mapped[i] is null) && copies.TryGetValue(mapped[i], out Object e))
                                    mapped[i] = e;
                            f.SetValue(c, mapped);
                        }
                    }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.active)
                Activate(clone, true);
            return clone;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var clone = new GameObject(original.name) { tag = original.tag, active = original.active };
            copies[original] = clone;
            copies[original.transform] = clone.transform;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            if (parent != null)
                clone.transform.parent = parent;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                Component copy = c.Copy<Component>();
                copy.gameObject = clone;
                if (copy is MonoBehaviour b)
                    b.awoken = b.started = false;
                clone.components.Add(copy);
                copies[c] = copy;
            }
            foreach (Transform child in original.transform.children)
                Clone(child.gameObject, clone.transform, copies);
            return clone;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Step(routine))
                routines.Add(routine);
            return new Coroutine();
        }

        // Runs the coroutine to its next yield: null waits a frame, WaitForSeconds scaled time.
        static bool Step(Routine r)
        {
            try
            {
                if (!r.body.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                LogException(r.owner.GetType().Name + " coroutine", e);
                return false;
            }
            r.frame = Time.frameCount;
            // Any yield other than WaitForSeconds counts as a one-frame wait here, including
            // WaitForEndOfFrame, WaitUntil and a nested coroutine. Unity honours each of these.
            r.until = r.body.Current is WaitForSeconds w ? time + w.seconds : 0;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToList())
            {
                // A coroutine stops when its object is deactivated or destroyed.
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (r.frame < Time.frameCount && time + 1e-5 >= r.until && !Step(r))
                    routines.Remove(r);
            }
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float rate) =>
            invokes.Add(new Invocation { owner = owner, method = method, at = time + delay, rate = rate });

        static void RunInvokes()
        {
            foreach (Invocation v in invokes.ToList())
            {
                if (v.owner.destroyed)
                    invokes.Remove(v);
                else if (time + 1e-5 >= v.at)
                {
                    if (v.rate < 0)
                        invokes.Remove(v);
                    v.at += v.rate;
                    Send(v.owner, v.method);
                }
            }
        }

        // Sphere colliders of active objects: pairs that begin to overlap get OnTriggerEnter on both
        // sides, pairs that part OnTriggerExit. Sorted along x so that only near pairs are measured.
        static void Triggers()
        {
            // Contacts come only from sphere radii, between any two enabled colliders on different
            // objects, and OnTriggerStay is never sent. Unity needs isTrigger and a Rigidbody for
            // trigger messages, uses real collider shapes and sends OnTriggerStay.
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>())
                .Where(c => c.enabled).Select(c => (c, p: c.transform.position)).OrderBy(e => e.p.x - e.c.radius).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                var (a, pa) = colliders[i];
                for (int j = i + 1; j < colliders.Count && colliders[j].p.x - colliders[j].c.radius <= pa.x + a.radius; j++)
                {
                    var (b, pb) = colliders[j];
                    if (a.gameObject != b.gameObject && Vector3.Distance(pa, pb) <= a.radius + b.radius)
                        now.Add(a.id < b.id ? (a, b) : (b, a));
                }
            }
            var entered = now.Where(p => !touching.Contains(p)).ToList();
            var exited = touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed
                && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToList();
            touching = now;
            foreach (var (a, b) in entered)
            {
                SendAll(a.gameObject, "OnTriggerEnter", b);
                SendAll(b.gameObject, "OnTriggerEnter", a);
            }
            foreach (var (a, b) in exited)
            {
                SendAll(a.gameObject, "OnTriggerExit", b);
                SendAll(b.gameObject, "OnTriggerExit", a);
            }
        }

        static void SendAll(GameObject o, string message, object argument)
        {
            if (!o.destroyed)
                foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToList())
                    Send(b, message, argument);
        }
    }
}
