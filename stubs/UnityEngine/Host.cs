// Stand-in for the Unity engine: the player loop (lifecycle messages, frames, coroutines, scene loads,
// Instantiate and Destroy). Host's public members are the few that Unity lacks, for the example and tests.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static bool building;
        internal static string pendingLevel;
        static float fixedSteps;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit;
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        internal static bool mouseWasHeld;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static void Scene(string name, Action builder) => builders[name] = builder;

        /// <summary>Runs a builder: what it makes wakes only after it returns, as a loaded scene does.</summary>
        public static void Build(Action builder)
        {
            building = true;
            try { builder(); }
            finally { building = false; }
            foreach (GameObject g in scene.ToList()) Wake(g, false);
        }

        /// <summary>Loads the first scene at once.</summary>
        public static void Load(string level)
        {
            pendingLevel = level;
            LoadPending();
        }

        /// <summary>Keeps a prefab out of the scene.</summary>
        public static GameObject Asset(GameObject prefab)
        {
            foreach (Transform t in prefab.transform.Hierarchy())
            {
                t.gameObject.isAsset = true;
                scene.Remove(t.gameObject);
            }
            return prefab;
        }

        public static void Resource(string path, GameObject prefab) => resources[path] = Asset(prefab);

        public static void Press(KeyCode key) => keys.Add(key);

        public static void Reset()
        {
            foreach (GameObject g in scene.ToList()) Remove(g);
            destroyQueue.Clear(); resources.Clear(); builders.Clear(); keys.Clear();
            pendingLevel = null; quit = false; mouseHeld = mouseWasHeld = false; mousePosition = Vector3.zero;
            fixedSteps = 0; Input.hover = Input.pressed = null; Physics.touching.Clear();
            Time.Reset(); Random.rng = new System.Random(1); PlayerPrefs.prefs.Clear();
            AudioListener.volume = 1; Application.loadedLevelName = string.Empty;
            Heyzap.HeyzapAds.Reset();
        }

        public static void Frames(int count)
        {
            for (int n = 0; n < count && !quit; n++) Frame();
        }

        static void Frame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            StartPass();
            // Fixed steps follow timeScale once per frame here rather than elapsed time as in
            // Unity: at 1 every frame has one, at 0.5 every second frame (0.5, then 1.0 passes
            // 0.999), and at 0 none; the 0.999 bound absorbs float drift.
            for (fixedSteps += Time.timeScale; fixedSteps > 0.999f; fixedSteps -= 1)
            {
                Time.inFixedStep = true;
                StartPass();
                Each("FixedUpdate");
                Time.inFixedStep = false;
                Physics.Step();
            }
            foreach (NavMeshAgent agent in Object.FindObjectsOfType<NavMeshAgent>()) agent.Walk();
            Input.MouseMessages();
            StartPass();
            Each("Update");
            foreach (MonoBehaviour b in Behaviours()) Timers(b);
            Each("LateUpdate");
            Each("OnGUI");
            EndOfFrame();
            mouseWasHeld = mouseHeld;
            keys.Clear();
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            scene.ToList().Where(g => g.live).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
                .Where(b => b.enabled && !b.destroyed);

        static void StartPass()
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.awoken && !b.started).ToList())
            {
                b.started = true;
                Send(b, "Start");
            }
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
                if (b.enabled && b.gameObject.live && !b.destroyed) Send(b, message);
        }

        static void Timers(MonoBehaviour b)
        {
            foreach (Coroutine c in b.coroutines.ToList())
                if (c.frame < Time.frameCount && Time.time >= c.wakeAt) Step(b, c);
            for (int i = 0; i < b.invokes.Count; i++)
            {
                var (method, next, rate) = b.invokes[i];
                if (Time.time < next) continue;
                b.invokes[i] = (method, next + rate, rate);
                Send(b, method);
            }
        }

        internal static void Step(MonoBehaviour b, Coroutine c)
        {
            if (!c.routine.MoveNext()) { b.coroutines.Remove(c); return; }
            c.frame = Time.frameCount;
            // Anything yielded other than WaitForSeconds resumes on the next frame here, unlike
            // Unity, where yielding a nested coroutine waits for it to finish.
            c.wakeAt = Time.time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        /// <summary>Awake (once) and OnEnable for the behaviours that are live now; all of them, or the new ones only.</summary>
        internal static void Wake(GameObject root, bool reenable)
        {
            foreach (Transform t in root.transform.Hierarchy().ToList())
                foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (!b.gameObject.live || b.destroyed) continue;
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    else if (!reenable) continue;
                    if (b.enabled && b.gameObject.live) Send(b, "OnEnable");
                }
        }

        /// <summary>Calls a message by name, as Unity does; an exception is logged and the frame goes on.</summary>
        internal static void Send(Object target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, message, args.Length), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
                methods[(type, message, args.Length)] = m;
            }
            if (m == null) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Console.WriteLine($"{type.Name}.{message}: {e.InnerException}"); }
        }

        internal static void SendToObject(GameObject g, string message, object arg = null)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (arg != null) Send(b, message, arg);
                Send(b, message);
            }
        }

        static void EndOfFrame()
        {
            foreach (Object o in destroyQueue.ToList())
            {
                if (o is GameObject g) Remove(g);
                else if (o is Component c && !c.destroyed)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
            destroyQueue.Clear();
            LoadPending();
        }

        static void Remove(GameObject g)
        {
            g.transform.Detach();
            foreach (Transform t in g.transform.Hierarchy())
            {
                t.gameObject.destroyed = true;
                // No OnDisable or OnDestroy is sent when objects or components are removed here,
                // unlike Unity's Destroy.
                foreach (Component c in t.gameObject.components) c.destroyed = true;
                scene.Remove(t.gameObject);
            }
        }

        static void LoadPending()
        {
            string level = pendingLevel;
            if (level == null) return;
            pendingLevel = null;
            foreach (GameObject g in scene.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) Remove(g);
            Application.loadedLevelName = level;
            Physics.touching.Clear();
            if (builders.TryGetValue(level, out Action builder)) Build(builder);
        }

        /// <summary>Instantiate: copies the hierarchy with each component's serialized fields, pointing references inside it at the copy.</summary>
        internal static Object Copy(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            copy.transform.position = position ?? source.transform.position;
            copy.transform.rotation = rotation ?? source.transform.rotation;
            if (!building && copy.live) Wake(copy, false);
            return map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.transform.parent = parent;
            copy.SetActiveQuietly(source.activeSelf);
            map[source] = copy;
            Transform from = source.transform, to = copy.transform;
            map[from] = to;
            to.localPosition = from.localPosition; to.localRotation = from.localRotation; to.localScale = from.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                var made = (Component)Activator.CreateInstance(c.GetType());
                copy.Attach(made);
                map[c] = made;
            }
            foreach (Transform child in from) CopyTree(child.gameObject, to, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Host).Assembly;
            for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Assembly == engine || f.IsPublic || f.IsDefined(typeof(SerializeField)))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a && a.Rank == 1)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            // Other values, including lists and serializable class instances, are shared between
            // original and copy here, unlike Unity's Instantiate, which copies them.
            return value;
        }
    }
}
