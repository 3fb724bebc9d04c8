// Stand-in for the Unity engine: world-aligned box physics, raycasts, cameras and navmesh agents.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual (Vector3 min, Vector3 max) Bounds() => (transform.position, transform.position);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        internal override (Vector3 min, Vector3 max) Bounds()
        {
            // The box stays aligned to the world axes and ignores the transform's rotation.
            // Unity's box colliders turn with their transform.
            Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(center, s);
            Vector3 h = Vector3.Scale(size, s) / 2;
            h = new Vector3(Math.Abs(h.x), Math.Abs(h.y), Math.Abs(h.z));
            return (c - h, c + h);
        }
    }

    /// <summary>
    /// The contact step never reads detectCollisions here. In Unity, setting it to false stops the
    /// body's collisions.
    /// </summary>
    public class Rigidbody : Component { public bool detectCollisions = true; }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToList();

        /// <summary>After each fixed step: OnTriggerEnter or OnCollisionEnter for the boxes that began to overlap.</summary>
        internal static void Step()
        {
            var boxes = Colliders().Select(c => (c, box: c.Bounds())).OrderBy(b => b.box.min.z).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count && boxes[j].box.min.z <= boxes[i].box.max.z; j++)
                {
                    var (a, amin, amax) = (boxes[i].c, boxes[i].box.min, boxes[i].box.max);
                    var (b, bmin, bmax) = (boxes[j].c, boxes[j].box.min, boxes[j].box.max);
                    if (a.gameObject != b.gameObject && amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y)
                        now.Add(a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
            {
                if (!a || !b || !a.gameObject.live || !b.gameObject.live) continue;
                // Trigger messages go out even when neither object has a Rigidbody, and no Stay or
                // Exit messages are ever sent. Unity needs a Rigidbody on one of the two and also
                // sends OnTriggerExit and OnCollisionExit.
                if (a.isTrigger || b.isTrigger)
                {
                    Host.SendToObject(a.gameObject, "OnTriggerEnter", b);
                    Host.SendToObject(b.gameObject, "OnTriggerEnter", a);
                }
                else if (a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null)
                {
                    Host.SendToObject(a.gameObject, "OnCollisionEnter", new Collision { collider = b });
                    Host.SendToObject(b.gameObject, "OnCollisionEnter", new Collision { collider = a });
                }
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.MaxValue);

        /// <summary>The nearest box the ray meets within maxDistance. A box that holds the origin is not met.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                var (min, max) = c.Bounds();
                if (Enumerable.Range(0, 3).All(a => Axis(min, a) <= Axis(origin, a) && Axis(origin, a) <= Axis(max, a))) continue;
                float near = 0, far = float.MaxValue;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = Axis(origin, axis), v = Axis(d, axis), lo = Axis(min, axis), hi = Axis(max, axis);
                    if (Math.Abs(v) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || near > best) continue;
                best = near;
                hit = new RaycastHit { collider = c, point = origin + d * near };
            }
            return hit.collider != null;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public float nearClipPlane = 0.3f;
        public bool orthographic;
        public float orthographicSize = 5;

        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");

        float Aspect => (float)Screen.width / Screen.height;
        float HalfHeight(float depth) => orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);

        public Ray ScreenPointToRay(Vector3 p)
        {
            float nx = p.x / Screen.width * 2 - 1, ny = p.y / Screen.height * 2 - 1;
            Quaternion r = transform.rotation;
            Vector3 offset = r * new Vector3(nx * HalfHeight(1) * Aspect, ny * HalfHeight(1), 0);
            return orthographic ? new Ray(transform.position + offset, r * Vector3.forward)
                                : new Ray(transform.position, r * Vector3.forward + offset);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(l.z);
            return new Vector3((l.x / (h * Aspect) + 1) / 2 * Screen.width, (l.y / h + 1) / 2 * Screen.height, l.z);
        }
    }

    /// <summary>Walks straight to its destination at its speed while enabled.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination;
        bool hasPath;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return hasPath = true;
        }

        internal void Walk()
        {
            if (!enabled || !hasPath || !gameObject.live) return;
            Vector3 to = destination - transform.position;
            if (to.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z), Vector3.up);
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}
