// A stand-in for Unity's engine: box colliders that only answer whether they overlap; no physics.
using System;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public Vector3 size;

        public Bounds bounds => new Bounds(transform.position, size);
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public bool Intersects(Bounds other)
        {
            return Math.Abs(center.x - other.center.x) <= (size.x + other.size.x) / 2
                && Math.Abs(center.y - other.center.y) <= (size.y + other.size.y) / 2
                && Math.Abs(center.z - other.center.z) <= (size.z + other.size.z) / 2;
        }
    }
}
