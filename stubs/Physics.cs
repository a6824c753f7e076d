// Stand-in for Unity's physics, plain: box bounds around a transform's position, rays against them,
// and the trigger overlaps that Engine checks each frame.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        /// <summary>
        /// Moves the transform at once, while Unity applies MovePosition in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Bounds follow only position, center and size; Unity's box collider also turns and scales
        /// with its transform.
        /// </summary>
        internal Vector3 min { get { return transform.position + center + size * -0.5f; } }
        internal Vector3 max { get { return transform.position + center + size * 0.5f; } }

        internal bool Overlaps(BoxCollider other)
        {
            for (int i = 0; i < 3; i++)
                if (min[i] >= other.max[i] || other.min[i] >= max[i]) return false;
            return true;
        }
    }

    public static class Physics
    {
        // A ray that starts inside a collider does not hit it, as in Unity.
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            foreach (var box in Engine.LiveComponents().OfType<BoxCollider>())
            {
                Vector3 lo = box.min, hi = box.max;
                float near = 0f, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    inside &= origin[i] >= lo[i] && origin[i] <= hi[i];
                    if (direction[i] == 0f)
                    {
                        if (origin[i] < lo[i] || origin[i] > hi[i]) far = -1f;
                        continue;
                    }
                    float t1 = (lo[i] - origin[i]) / direction[i], t2 = (hi[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far) return true;
            }
            return false;
        }
    }
}
