// Stand-in for the Unity engine, written from the scripts' calls: boxes, bodies and area queries.
// No gravity and no collision response: it is not a physics engine.
using System;
using System.Linq;

namespace UnityEngine
{
    // A box of size, centred on its transform.
    public class Collider2D : Component
    {
        public bool isTrigger { get; set; }
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal Vector2 Min => (Vector2)transform.position - size * 0.5f;
        internal Vector2 Max => (Vector2)transform.position + size * 0.5f;

        // Whether the box overlaps the rectangle with corners a and b; touching counts.
        internal bool Overlaps(Vector2 a, Vector2 b) =>
            Min.x <= Math.Max(a.x, b.x) && Math.Min(a.x, b.x) <= Max.x && Min.y <= Math.Max(a.y, b.y) && Math.Min(a.y, b.y) <= Max.y;
    }

    public class Collision2D
    {
        internal Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float mass { get; set; } = 1;

        public void AddForce(Vector2 force) => velocity += force * (Time.fixedDeltaTime / mass);
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB) =>
            World.Live<Collider2D>().Where(c => c.Overlaps(pointA, pointB)).ToArray();

        public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask) =>
            OverlapAreaAll(pointA, pointB).FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0);
    }
}
