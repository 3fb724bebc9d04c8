// Stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && Dead(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) { if (!Dead(o)) Host.destroyQueue.Add(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? (o as Component)?.gameObject;
            go.transform.root.gameObject.keepOnLoad = true;
        }

        public static Object Instantiate(Object original) => Host.Copy(original, null, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Host.Copy(original, position, rotation);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad, isAsset;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Host.scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool live => !isAsset && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (active == value) return;
            List<GameObject> before = transform.Hierarchy().Select(t => t.gameObject).Where(g => g.live).ToList();
            active = value;
            if (Host.building) return;
            // Deactivation only clears the coroutines of behaviours that were live before the
            // change, and no OnDisable message is sent. Unity calls OnDisable on each enabled
            // behaviour when its object is deactivated.
            if (value) Host.Wake(this, true);
            else foreach (GameObject g in before) foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>()) b.Disabled();
        }

        internal void SetActiveQuietly(bool value) => active = value;

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            if (live && !Host.building) Host.Wake(this, false);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => transform.GetComponentsInChildren<T>();

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name && g.live);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.tag == tag && g.live).ToArray();
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => transform.Hierarchy().Where(t => t.gameObject.activeInHierarchy)
            .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                // Turning a behaviour off here clears its coroutines and sends no OnDisable. In
                // Unity, disabling a behaviour calls OnDisable and leaves its coroutines running.
                if (this is MonoBehaviour b && b.awoken && gameObject.live)
                {
                    if (value) Host.Send(b, "OnEnable");
                    else b.Disabled();
                }
            }
        }
    }

    public class YieldInstruction { }
    public class Coroutine : YieldInstruction { internal IEnumerator routine; internal float wakeAt; internal int frame; }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal readonly List<(string method, float next, float rate)> invokes = new List<(string, float, float)>();

        internal void Disabled() => coroutines.Clear();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            coroutines.Add(c);
            Host.Step(this, c);
            return c;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            invokes.Add((methodName, Time.time + time, repeatRate));
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentT;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get => parentT;
            set
            {
                // Only world position and rotation are kept across the change, and localScale
                // stays as it was. Unity's parent setter also adjusts the scale so that the world
                // scale stays the same.
                Vector3 p = position; Quaternion r = rotation;
                parentT?.children.Remove(this);
                parentT = value;
                value?.children.Add(this);
                position = p; rotation = r;
            }
        }

        public Transform root => parentT == null ? this : parentT.root;
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal IEnumerable<Transform> Hierarchy() => new[] { this }.Concat(children.ToList().SelectMany(c => c.Hierarchy()));
        internal void Detach() { parentT?.children.Remove(this); parentT = null; }

        public Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);
        public Vector3 position
        {
            get => parentT == null ? localPosition : parentT.TransformPoint(localPosition);
            set => localPosition = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? localRotation : parentT.rotation * localRotation;
            set => localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
            return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position, Vector3.up);
        public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        /// <summary>
        /// Only a direct child whose name matches exactly is found. Unity's Find also takes
        /// slash-separated paths to deeper children.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.name == name);
        public Transform FindChild(string name) => Find(name);
    }
}
