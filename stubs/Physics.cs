// Stand-in for the Unity engine's 2D physics, minimal: non-kinematic bodies move by their
// velocity; axis-aligned box colliders touch when one of them has a body and their layers are not
// ignored; triggers get Enter/Stay/Exit, solid contacts OnCollisionEnter2D after a dynamic body is
// pushed out and its velocity reflected on the axis of least overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        /// <summary>
        /// Bounds come from position, offset and size only, ignoring the transform's scale and
        /// rotation, which Unity applies to a box collider.
        /// </summary>
        internal Vector2 Min => (Vector2)transform.position + offset - size * 0.5f;
        internal Vector2 Max => (Vector2)transform.position + offset + size * 0.5f;

        public bool OverlapPoint(Vector2 point) =>
            gameObject.activeInHierarchy && point.x >= Min.x && point.x <= Max.x && point.y >= Min.y && point.y <= Max.y;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
        static Dictionary<(BoxCollider2D, BoxCollider2D), bool> contacts = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();

        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
        {
            if (ignore) { ignored.Add((layer1, layer2)); ignored.Add((layer2, layer1)); }
            else { ignored.Remove((layer1, layer2)); ignored.Remove((layer2, layer1)); }
        }

        internal static void Reset()
        {
            ignored.Clear();
            contacts.Clear();
        }

        static Rigidbody2D Body(Component c)
        {
            for (var t = c.transform; !(t is null); t = t.parent)
                if (t.GetComponent<Rigidbody2D>() is Rigidbody2D rb) return rb;
            return null;
        }

        internal static void Step(float dt)
        {
            var live = Host.Live();
            // Bodies move by velocity alone, with no gravity or drag, whereas a Unity body gets
            // gravity scale 1 by default.
            foreach (var rb in live.OfType<Rigidbody2D>().Where(r => !r.isKinematic))
                rb.transform.position += (Vector3)(rb.velocity * dt);
            var colliders = live.OfType<BoxCollider2D>().Select(c => (c, rb: Body(c))).ToList();
            var now = new Dictionary<(BoxCollider2D, BoxCollider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var (a, ra) = colliders[i];
                    var (b, rb) = colliders[j];
                    if ((ra is null && rb is null) || ReferenceEquals(ra, rb) || ignored.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
                    if (a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !Overlap(a, b, out _, out _)) continue;
                    bool trigger = a.isTrigger || b.isTrigger, entered = !contacts.ContainsKey((a, b));
                    now[(a, b)] = trigger;
                    if (trigger)
                    {
                        Send(a, b, entered ? "OnTriggerEnter2D" : "OnTriggerStay2D", false);
                    }
                    else if (entered)
                    {
                        Bounce(ra, a, b);
                        Bounce(rb, b, a);
                        // Solid contacts get only this Enter call; Unity also sends
                        // OnCollisionStay2D while touching and OnCollisionExit2D on separation.
                        Send(a, b, "OnCollisionEnter2D", true);
                    }
                }
            foreach (var ((a, b), trigger) in contacts)
                if (trigger && !now.ContainsKey((a, b)) && !a.destroyed && !b.destroyed) Send(a, b, "OnTriggerExit2D", false);
            contacts = now;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b, out float dx, out float dy)
        {
            dx = Math.Min(a.Max.x, b.Max.x) - Math.Max(a.Min.x, b.Min.x);
            dy = Math.Min(a.Max.y, b.Max.y) - Math.Max(a.Min.y, b.Min.y);
            return dx > 0 && dy > 0;
        }

        static void Bounce(Rigidbody2D body, BoxCollider2D mine, BoxCollider2D other)
        {
            if (body is null || body.isKinematic || !Overlap(mine, other, out float dx, out float dy)) return;
            Vector2 v = body.velocity;
            if (dx < dy)
            {
                float side = mine.Min.x + mine.Max.x < other.Min.x + other.Max.x ? -1 : 1;
                body.transform.position += new Vector3(side * dx, 0);
                // The velocity component is reversed in full, like a bounciness of 1; with Unity's
                // default material a body does not rebound this way.
                if (v.x * side < 0) v.x = -v.x;
            }
            else
            {
                float side = mine.Min.y + mine.Max.y < other.Min.y + other.Max.y ? -1 : 1;
                body.transform.position += new Vector3(0, side * dy);
                if (v.y * side < 0) v.y = -v.y;
            }
            body.velocity = v;
        }

        // Both objects hear of the contact: a trigger callback gets the other collider, a
        // collision callback the other object.
        static void Send(BoxCollider2D a, BoxCollider2D b, string message, bool collision)
        {
            foreach (var (self, other) in new[] { (a, b), (b, a) })
                foreach (var c in self.gameObject.components.ToList())
                    Host.Call(c, message, collision ? new Collision2D { gameObject = other.gameObject } : (object)other);
        }
    }
}
