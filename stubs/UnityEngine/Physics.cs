// Stand-in for the Unity engine, which is not rebuilt: plain 2D physics. No gravity or motion is
// simulated; colliders are axis-aligned boxes, raycasts test them, and overlapping boxes get the
// collision and trigger messages after each frame's Update.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None = 0, FreezeRotation = 4, FreezeAll = 7 }
    public enum ForceMode2D { Force = 0, Impulse = 1 }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        /// <summary>
        /// The mode is ignored: force over mass is added to velocity at once, like an impulse.
        /// Unity spreads ForceMode2D.Force over the physics step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force / mass;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        internal Rigidbody2D Body => GetComponentInParent<Rigidbody2D>();
        internal virtual Vector2 Size => new Vector2(1, 1);

        internal (Vector2 min, Vector2 max) Box()
        {
            Vector3 s = transform.lossyScale, p = transform.position;
            Vector2 half = new Vector2(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y)) / 2f;
            return ((Vector2)p - half, (Vector2)p + half);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);
        internal override Vector2 Size => size;
    }

    /// <summary>
    /// No shape is kept: the collider counts as the base one-by-one box scaled by the transform.
    /// Unity collides with the polygon's points.
    /// </summary>
    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        const float Touch = 1e-4f;
        static readonly Dictionary<(int, int), (Collider2D a, Collider2D b, bool trigger)> contacts = new Dictionary<(int, int), (Collider2D, Collider2D, bool)>();

        static List<Collider2D> Colliders() =>
            UnityHost.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();

        /// <summary>
        /// A mask of -1 also hits the Ignore Raycast layer, which Unity's default mask leaves out.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.PositiveInfinity, -1);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) => Raycast(origin, direction, distance, -1);
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D best = default;
            float bestT = float.PositiveInfinity;
            foreach (Collider2D c in Colliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                var (min, max) = c.Box();
                float t0 = 0f, t1 = distance;
                if (!Slab(origin.x, d.x, min.x, max.x, ref t0, ref t1) || !Slab(origin.y, d.y, min.y, max.y, ref t0, ref t1)) continue;
                if (t0 < bestT) { bestT = t0; best = new RaycastHit2D { collider = c }; }
            }
            return best;
        }

        static bool Slab(float o, float d, float min, float max, ref float t0, ref float t1)
        {
            if (Math.Abs(d) < 1e-9f) return o >= min && o <= max;
            float a = (min - o) / d, b = (max - o) / d;
            t0 = Math.Max(t0, Math.Min(a, b));
            t1 = Math.Min(t1, Math.Max(a, b));
            return t0 <= t1;
        }

        internal static void Contacts()
        {
            List<Collider2D> all = Colliders();
            var now = new HashSet<(int, int)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    if (a.gameObject == b.gameObject || (a.Body == null && b.Body == null) || !Overlap(a, b)) continue;
                    var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
                    now.Add(key);
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!contacts.ContainsKey(key))
                    {
                        contacts[key] = (a, b, trigger);
                        Message(a, b, trigger, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                    }
                    else if (trigger) Message(a, b, true, "OnTriggerStay2D");
                }
            foreach (var key in contacts.Keys.Where(k => !now.Contains(k)).ToList())
            {
                var (a, b, trigger) = contacts[key];
                contacts.Remove(key);
                if (a && b && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                    Message(a, b, trigger, trigger ? "OnTriggerExit2D" : "OnCollisionExit2D");
            }
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            var (amin, amax) = a.Box();
            var (bmin, bmax) = b.Box();
            return amin.x <= bmax.x + Touch && bmin.x <= amax.x + Touch && amin.y <= bmax.y + Touch && bmin.y <= amax.y + Touch;
        }

        static void Message(Collider2D a, Collider2D b, bool trigger, string name)
        {
            UnityHost.Send(a.gameObject, name, trigger ? (object)b : new Collision2D { collider = b });
            if (a && b) UnityHost.Send(b.gameObject, name, trigger ? (object)a : new Collision2D { collider = a });
        }

        internal static void Clear() => contacts.Clear();
    }
}
