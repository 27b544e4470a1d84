// Stand-in for Unity's physics: box colliders that hold a character controller up and answer ray casts; contacts come from the host.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal Vector3 min => transform.position + center - size * 0.5f;

        internal Vector3 max => transform.position + center + size * 0.5f;

        internal static IEnumerable<BoxCollider> Solids() =>
            SceneManager.objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<BoxCollider>()).Where(b => b.enabled && !b.isTrigger);
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// This only stops downward motion onto the tops of solid boxes and passes through their
        /// sides, whereas Unity's controller collides from every side.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position, to = from + motion;
            foreach (var b in BoxCollider.Solids())
            {
                if (to.x >= b.min.x && to.x <= b.max.x && to.z >= b.min.z && to.z <= b.max.z && from.y >= b.max.y && to.y < b.max.y)
                {
                    to.y = b.max.y;
                }
            }
            transform.position = to;
        }
    }

    public class Rigidbody : Component
    {
    }

    public class Collision
    {
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>
        /// This only tests box colliders.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            foreach (var b in BoxCollider.Solids())
            {
                float near = 0, far = maxDistance;
                float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
                float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
                for (int i = 0; i < 3; i++)
                {
                    float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                    near = Math.Max(near, d[i] == 0 ? (o[i] < lo[i] || o[i] > hi[i] ? float.MaxValue : 0) : Math.Min(t1, t2));
                    far = Math.Min(far, d[i] == 0 ? far : Math.Max(t1, t2));
                }
                if (near <= far)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
