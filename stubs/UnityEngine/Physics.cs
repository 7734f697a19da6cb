// Stand-in for Unity's 2D physics types (UnityEngine.Collider, Collider2D, BoxCollider2D,
// Rigidbody2D, Collision2D, ContactPoint2D, Physics2D, RaycastHit2D): box bounds and a ray cast
// over them. Bodies are moved by Engine; collisions are delivered by the host through Engine.Collide.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>A 3D collider: only switched on and off here.</summary>
    public class Collider : Behaviour { }

    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public override Bounds bounds => new Bounds(transform.position,
            new Vector3(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y), 0));
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
    }

    public struct ContactPoint2D
    {
        public Vector2 point { get; internal set; }
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public ContactPoint2D[] contacts { get; }
        internal Collision2D(Collider2D collider, Vector2 point)
        {
            this.collider = collider;
            contacts = new[] { new ContactPoint2D { point = point } };
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled box collider whose bounds the ray crosses within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            Vector2 d = direction.normalized;
            RaycastHit2D nearest = default;
            foreach (Collider2D box in Engine.Colliders().OfType<BoxCollider2D>())
            {
                Bounds b = box.bounds;
                float enter = 0, exit = distance;
                if (Slab(origin.x, d.x, b.min.x, b.max.x, ref enter, ref exit)
                    && Slab(origin.y, d.y, b.min.y, b.max.y, ref enter, ref exit)
                    && (!nearest || enter < nearest.distance))
                    nearest = new RaycastHit2D { collider = box, distance = enter };
            }
            return nearest;
        }

        static bool Slab(float origin, float direction, float min, float max, ref float enter, ref float exit)
        {
            if (Math.Abs(direction) < 1e-9f)
                return origin >= min && origin <= max;
            float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
            enter = Math.Max(enter, Math.Min(t1, t2));
            exit = Math.Min(exit, Math.Max(t1, t2));
            return enter <= exit;
        }
    }
}
