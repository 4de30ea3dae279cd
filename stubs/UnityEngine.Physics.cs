// Stand-in for the Unity engine (not Unity itself): 2D colliders, trigger and collision-enter events,
// the point Physics2D.Raycast, and 3D boxes with trigger stay and Physics.Raycast. Shapes are
// axis-aligned and scaled by the transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;

        internal Vector2 Center
        {
            get
            {
                Vector3 s = transform.lossyScale, p = transform.position;
                return new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            }
        }
        internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }
        /// <summary>Half extents of the box around the shape.</summary>
        internal virtual Vector2 Extents { get { return Vector2.zero; } }
        internal virtual bool Contains(Vector2 p)
        {
            Vector2 c = Center, e = Extents;
            return e.x > 0 && e.y > 0 && Math.Abs(p.x - c.x) <= e.x && Math.Abs(p.y - c.y) <= e.y;
        }
        internal virtual bool Overlaps(Collider2D other)
        {
            if (other is CircleCollider2D) return other.Overlaps(this);
            Vector2 a = Center, b = other.Center, ea = Extents, eb = other.Extents;
            return Math.Abs(a.x - b.x) <= ea.x + eb.x && Math.Abs(a.y - b.y) <= ea.y + eb.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            }
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        internal float WorldRadius
        {
            get { Vector3 s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y)); }
        }
        internal override Vector2 Extents { get { float r = WorldRadius; return new Vector2(r, r); } }
        internal override bool Contains(Vector2 p) { return WorldRadius > 0 && Vector2.Distance(p, Center) <= WorldRadius; }
        internal override bool Overlaps(Collider2D other)
        {
            Vector2 c = Center;
            if (other is CircleCollider2D) return Vector2.Distance(c, other.Center) <= WorldRadius + ((CircleCollider2D)other).WorldRadius;
            Vector2 b = other.Center, e = other.Extents;
            Vector2 nearest = new Vector2(Mathf.Clamp(c.x, b.x - e.x, b.x + e.x), Mathf.Clamp(c.y, b.y - e.y, b.y + e.y));
            return Vector2.Distance(c, nearest) <= WorldRadius;
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;

        internal bool Live { get { return !destroyed && gameObject.activeInHierarchy; } }
        internal Vector3 Center { get { return transform.position + Vector3.Scale(center, transform.lossyScale); } }
        internal Vector3 Extents
        {
            get
            {
                Vector3 e = Vector3.Scale(size, transform.lossyScale) / 2;
                return new Vector3(Math.Abs(e.x), Math.Abs(e.y), Math.Abs(e.z));
            }
        }
        internal bool Overlaps(BoxCollider other)
        {
            Vector3 a = Center, b = other.Center, ea = Extents, eb = other.Extents;
            return Math.Abs(a.x - b.x) <= ea.x + eb.x && Math.Abs(a.y - b.y) <= ea.y + eb.y && Math.Abs(a.z - b.z) <= ea.z + eb.z;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
        public Vector2 point { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        static List<BoxCollider> Boxes()
        {
            List<BoxCollider> list = new List<BoxCollider>();
            foreach (GameObject g in Engine.Objects())
                foreach (BoxCollider b in g.GetComponents<BoxCollider>())
                    if (b.Live) list.Add(b);
            return list;
        }

        /// <summary>
        /// The nearest box the ray enters, triggers too. As in Unity, a box that holds the ray's
        /// origin is not hit.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float best = float.MaxValue;
            Vector3 o = ray.origin, d = ray.direction;
            foreach (BoxCollider b in Boxes())
            {
                Vector3 c = b.Center, e = b.Extents;
                float near = 0, far = best;
                if (Slab(o.x, d.x, c.x, e.x, ref near, ref far) && Slab(o.y, d.y, c.y, e.y, ref near, ref far)
                    && Slab(o.z, d.z, c.z, e.z, ref near, ref far) && near > 0)
                {
                    best = near;
                    hitInfo = new RaycastHit { point = ray.GetPoint(near), collider = b };
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Narrows [near, far], the ray's distances inside the box, by one axis.</summary>
        static bool Slab(float o, float d, float c, float e, ref float near, ref float far)
        {
            if (d == 0) return Math.Abs(o - c) <= e;
            float t1 = (c - e - o) / d, t2 = (c + e - o) / d;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }

        /// <summary>One physics step: OnTriggerStay for each overlapping pair of live boxes where one is a trigger.</summary>
        internal static void Step()
        {
            List<BoxCollider> all = Boxes();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    BoxCollider a = all[i], b = all[j];
                    // Unlike Unity, which sends trigger messages only when one of the two objects
                    // has a Rigidbody, this stub needs none. It also sends only OnTriggerStay,
                    // never the OnTriggerEnter or OnTriggerExit that Unity sends.
                    if (a.gameObject == b.gameObject || (!a.isTrigger && !b.isTrigger)) continue;
                    if (!a.Live || !b.Live || !a.Overlaps(b)) continue;
                    Physics2D.Send(a.gameObject, b, "OnTriggerStay");
                    Physics2D.Send(b.gameObject, a, "OnTriggerStay");
                }
        }
    }

    public static class Physics2D
    {
        static readonly List<Collider2D[]> touching = new List<Collider2D[]>();

        internal static void Reset() { touching.Clear(); }

        static List<Collider2D> Colliders()
        {
            List<Collider2D> list = new List<Collider2D>();
            foreach (GameObject g in Engine.Objects())
                if (g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is Collider2D && ((Collider2D)c).Live) list.Add((Collider2D)c);
            return list;
        }

        /// <summary>
        /// A zero direction makes this a point test. Where several colliders hold the point, the
        /// one nearest the camera (smallest z) wins, and among equals the one made last (drawn on top).
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction argument is ignored, so every call here is a point test at origin. In
            // Unity, a nonzero direction casts a ray along it and can hit colliders away from the
            // origin.
            Collider2D best = null;
            foreach (Collider2D c in Colliders())
                if (c.Contains(origin) && (best == null || c.transform.position.z <= best.transform.position.z))
                    best = c;
            return new RaycastHit2D { collider = best, point = origin };
        }

        /// <summary>
        /// One physics step: trigger enter, stay and exit between live colliders where one is a
        /// trigger, and collision enter between two solid ones. As in Unity, a new
        /// behaviour's Start runs before its first trigger message.
        /// </summary>
        internal static void Step()
        {
            foreach (Collider2D[] p in touching.ToArray())
                if (!p[0].Live || !p[1].Live || !p[0].Overlaps(p[1]))
                {
                    touching.Remove(p);
                    if (p[0].isTrigger || p[1].isTrigger) Notify(p[0], p[1], "OnTriggerExit2D");
                }
            List<Collider2D> all = Colliders();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider2D a = all[i], b = all[j];
                    // Unlike Unity, this stub needs no Rigidbody2D on either object before it
                    // sends these trigger and collision messages.
                    if (a.gameObject == b.gameObject || !a.Live || !b.Live || !a.Overlaps(b)) continue;
                    bool known = touching.Exists(p => ReferenceEquals(p[0], a) && ReferenceEquals(p[1], b));
                    if (!known) touching.Add(new[] { a, b });
                    if (a.isTrigger || b.isTrigger) Notify(a, b, known ? "OnTriggerStay2D" : "OnTriggerEnter2D");
                    else if (!known)
                    {
                        Send(a.gameObject, new Collision2D { collider = b }, "OnCollisionEnter2D");
                        Send(b.gameObject, new Collision2D { collider = a }, "OnCollisionEnter2D");
                    }
                }
        }

        static void Notify(Collider2D a, Collider2D b, string message)
        {
            Send(a.gameObject, b, message);
            Send(b.gameObject, a, message);
        }

        internal static void Send(GameObject g, object other, string message)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray())
            {
                Engine.StartIfPending(c);
                Engine.Send(c, message, other);
            }
        }
    }
}
