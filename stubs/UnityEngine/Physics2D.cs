// Stand-in for the Unity engine: 2D trigger colliders and the ray cast that finds them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        internal virtual bool Overlaps(Collider2D other) { return false; }

        internal virtual bool Contains(Vector3 point) { return false; }
    }

    /// <summary>A circle of that radius in world units around its object's position.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Overlaps(Collider2D other)
        {
            var circle = other as CircleCollider2D;
            // Only circle pairs can overlap here, and the radius is not scaled by the transform,
            // unlike Unity, which scales it by the larger of the x and y scales.
            return circle != null && Distance2D(transform.position, circle.transform.position) <= radius + circle.radius;
        }

        internal override bool Contains(Vector3 point) { return Distance2D(transform.position, point) <= radius; }

        static float Distance2D(Vector3 a, Vector3 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        internal static readonly Dictionary<long, Collider2D[]> contacts = new Dictionary<long, Collider2D[]>();

        /// <summary>The first collider that holds the origin's x and y.</summary>
        public static RaycastHit2D Raycast(Vector3 origin, Vector3 direction)
        {
            foreach (Collider2D c in Colliders())
            {
                if (c.Contains(origin)) return new RaycastHit2D { collider = c };
            }
            return new RaycastHit2D();
        }

        static List<Collider2D> Colliders()
        {
            var result = new List<Collider2D>();
            foreach (GameObject go in Engine.Objects())
            {
                if (go.pendingDestroy || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is Collider2D collider && collider.enabled) result.Add(collider);
                }
            }
            return result;
        }

        // Enter for new overlaps, Stay for lasting ones, Exit for ended ones between live colliders.
        internal static void Step()
        {
            List<Collider2D> colliders = Colliders();
            var now = new Dictionary<long, Collider2D[]>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    // Any two enabled colliders on different objects get trigger messages here,
                    // unlike Unity, which needs one of them to be a trigger and a Rigidbody2D on
                    // at least one.
                    if (a.gameObject == b.gameObject || !a.Overlaps(b)) continue;
                    long key = Math.Min(a.id, b.id) * 1000000000L + Math.Max(a.id, b.id);
                    now[key] = new[] { a, b };
                }
            }
            foreach (var pair in now)
            {
                Notify(pair.Value, contacts.ContainsKey(pair.Key) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
            }
            foreach (var pair in contacts)
            {
                bool live = pair.Value[0] != null && pair.Value[1] != null
                    && pair.Value[0].gameObject.activeInHierarchy && pair.Value[1].gameObject.activeInHierarchy;
                if (!now.ContainsKey(pair.Key) && live) Notify(pair.Value, "OnTriggerExit2D");
            }
            contacts.Clear();
            foreach (var pair in now) contacts[pair.Key] = pair.Value;
        }

        static void Notify(Collider2D[] pair, string message)
        {
            for (int side = 0; side < 2; side++)
            {
                Collider2D self = pair[side], other = pair[1 - side];
                foreach (Component c in self.gameObject.components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Engine.Send(mb, message, other);
                }
            }
        }
    }
}
