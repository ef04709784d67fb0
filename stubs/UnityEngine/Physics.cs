// Stand-in for the Unity engine (a host that can't run here): 2D bodies and box colliders. Bodies move
// by their velocity each fixed step; overlaps send the trigger messages (see Engine.PhysicsStep).
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        /// <summary>A force over one fixed step, on a body of mass 1.</summary>
        public void AddForce(Vector2 force) => velocity += force * Time.fixedDeltaTime;
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;

        /// <summary>The body this collider belongs to: on its object or a parent.</summary>
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (var t = transform; t != null; t = t.parent)
                {
                    var body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        internal virtual Vector2 Extents => Vector2.zero;
        internal Vector2 Center => transform.TransformPoint(offset);

        internal bool Overlaps(Collider2D other)
        {
            Vector2 a = Center, b = other.Center, ea = Extents, eb = other.Extents;
            return Mathf.Abs(a.x - b.x) < ea.x + eb.x && Mathf.Abs(a.y - b.y) < ea.y + eb.y;
        }

        internal bool Contains(Vector2 p)
        {
            Vector2 c = Center, e = Extents;
            return Mathf.Abs(p.x - c.x) <= e.x && Mathf.Abs(p.y - c.y) <= e.y;
        }
    }

    /// <summary>A box, scaled and mirrored with its transform.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Vector2 Extents
        {
            get { var s = transform.lossyScale; return new Vector2(Mathf.Abs(size.x * s.x) / 2, Mathf.Abs(size.y * s.y) / 2); }
        }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) => Engine.LiveColliders().FirstOrDefault(c => c.Contains(point));
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }
}
