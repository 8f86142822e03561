// Stand-in of Unity's physics: Ray, RaycastHit, Collider, SphereCollider and Physics. No physics world is
// simulated: Raycast hits nothing, and RaycastAll hits only the active sphere colliders (at their object's
// position, radius unscaled) that the ray enters.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        internal Vector3 m_Origin;
        internal Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;

        public Vector3 point { get; set; }
        public Collider collider { get { return m_Collider; } }
    }

    public class Collider : Component
    {
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
    }

    public sealed class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static RaycastHit[] RaycastAll(Ray ray)
        {
            var hits = new List<RaycastHit>();
            foreach (SphereCollider s in Object.FindObjectsOfType<SphereCollider>())
            {
                Vector3 toCenter = s.transform.position - ray.m_Origin;
                Vector3 d = ray.m_Direction;
                float along = toCenter.x * d.x + toCenter.y * d.y + toCenter.z * d.z;
                float off2 = toCenter.sqrMagnitude - along * along, r2 = s.radius * s.radius;
                if (toCenter.sqrMagnitude <= r2 || along <= 0f || off2 > r2) continue;   // from inside, behind or past it
                hits.Add(new RaycastHit { point = ray.m_Origin + d * (along - Mathf.Sqrt(r2 - off2)), m_Collider = s });
            }
            return hits.ToArray();
        }
    }
}
