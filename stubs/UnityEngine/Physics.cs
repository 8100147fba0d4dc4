// Stand-in for the Unity engine, which is not rebuilt: plain 2D physics. No gravity or motion is
// simulated; colliders are axis-aligned boxes, raycasts test them, and overlapping boxes get the
// collision and trigger messages after each frame's Update.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }
    public enum ForceMode2D { Force = 0, Impulse = 1 }
    public enum RigidbodyType2D { Dynamic = 0, Kinematic = 1, Static = 2 }

    public class Rigidbody2D : Component
    {
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public Vector2 velocity { get; set; }
        public float angularVelocity { get; set; }
        public RigidbodyConstraints2D constraints { get; set; }
        public RigidbodyType2D bodyType { get; set; }
        public bool isKinematic { get => bodyType == RigidbodyType2D.Kinematic; set => bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
        public bool simulated { get; set; } = true;
        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force / mass;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal virtual Vector2 Size => Vector2.one;

        internal (Vector2 min, Vector2 max) Box()
        {
            Vector3 s = transform.lossyScale, p = transform.position;
            Vector2 half = new Vector2(Math.Abs(Size.x * s.x), Math.Abs(Size.y * s.y)) / 2f;
            Vector2 c = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            return (c - half, c + half);
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 Size => size;
    }

    public class PolygonCollider2D : Collider2D { }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody2D rigidbody => collider.attachedRigidbody;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        const float Touch = 1e-4f;
        static readonly Dictionary<(int, int), (Collider2D a, Collider2D b, bool trigger)> contacts = new Dictionary<(int, int), (Collider2D, Collider2D, bool)>();

        static List<Collider2D> Colliders() =>
            UnityHost.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).Where(c => c.enabled && !c.destroyed).ToList();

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
                if (t0 < bestT) { bestT = t0; best = new RaycastHit2D { collider = c, distance = t0, point = origin + d * t0 }; }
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
                    if (a.gameObject == b.gameObject || (a.attachedRigidbody == null && b.attachedRigidbody == null) || !Overlap(a, b)) continue;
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
            UnityHost.Send(a.gameObject, name, trigger ? (object)b : new Collision2D { collider = b, otherCollider = a });
            if (a && b) UnityHost.Send(b.gameObject, name, trigger ? (object)a : new Collision2D { collider = a, otherCollider = b });
        }

        internal static void Clear() => contacts.Clear();
    }
}
