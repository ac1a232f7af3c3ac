// Stand-in for Unity's physics: axis-aligned box colliders, a Rigidbody that only marks a body
// (no gravity is simulated), ray casts against the boxes and trigger contacts (see Engine).
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float d) => origin + direction * d;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public struct Bounds
    {
        public Vector3 min, max;
        public bool Intersects(Bounds o) =>
            min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
    }

    public class Collider : Behaviour
    {
        public bool isTrigger;
        public virtual Bounds bounds => new Bounds { min = transform.position, max = transform.position };
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }
    }

    /// <summary>World box = position + center ± size/2.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                // Only position and center place the box here; Unity's BoxCollider bounds also
                // scale with the object's lossyScale and grow to enclose a rotated box.
                Vector3 c = transform.position + center, h = size / 2;
                return new Bounds { min = c - h, max = c + h };
            }
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public static class Physics
    {
        /// <summary>The nearest box hit by the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, c => true);

        internal static bool Raycast(Ray ray, out RaycastHit hit, System.Func<Collider, bool> which)
        {
            hit = default;
            float best = float.MaxValue;
            foreach (GameObject g in Engine.SceneObjects())
            {
                if (!g.activeInHierarchy) continue;
                foreach (Collider c in g.components.OfType<Collider>())
                {
                    if (c.destroyed || !c.enabled || !which(c)) continue;
                    if (Hit(ray, c.bounds, out float d) && d < best)
                    {
                        best = d;
                        hit = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = c };
                    }
                }
            }
            return hit.collider != null;
        }

        static bool Hit(Ray r, Bounds b, out float dist)
        {
            // Because tmin starts at 0, a ray whose origin lies inside a box hits it at distance
            // 0, whereas Unity's Raycast does not detect colliders the ray starts inside.
            float tmin = 0, tmax = float.MaxValue;
            dist = 0;
            float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
            float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (System.Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = System.Math.Max(tmin, t1);
                tmax = System.Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            dist = tmin;
            return true;
        }
    }
}
