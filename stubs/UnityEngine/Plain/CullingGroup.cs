// Stand-in of Unity's CullingGroup and BoundingSphere: IsVisible tests a sphere of the array given
// against the target camera's view (its viewport and clip distances), as the camera would see it.
using System;

namespace UnityEngine
{
    public struct BoundingSphere
    {
        public Vector3 position;
        public float radius;

        public BoundingSphere(Vector3 pos, float rad)
        {
            position = pos;
            radius = rad;
        }
    }

    public class CullingGroup : IDisposable
    {
        private BoundingSphere[] m_Spheres = new BoundingSphere[0];
        private int m_Count;
        private bool m_Disposed;

        public Camera targetCamera { get; set; }

        public void SetBoundingSpheres(BoundingSphere[] array)
        {
            m_Spheres = array ?? new BoundingSphere[0];
            m_Count = m_Spheres.Length;
        }

        public void SetBoundingSphereCount(int count)
        {
            if (count < 0 || count > m_Spheres.Length) throw new ArgumentOutOfRangeException("count");
            m_Count = count;
        }

        /// <summary>Whether the sphere at index is inside the target camera's view.</summary>
        public bool IsVisible(int index)
        {
            if (m_Disposed || index < 0 || index >= m_Count) return false;
            Camera cam = targetCamera;
            if (cam == null) return false;
            BoundingSphere s = m_Spheres[index];
            Vector3 v = cam.WorldToViewportPoint(s.position);
            if (v.z + s.radius < cam.nearClipPlane || v.z - s.radius > cam.farClipPlane) return false;
            // the sphere's radius as a part of the view at its distance
            Vector3 edge = cam.WorldToViewportPoint(s.position + cam.transform.right * s.radius);
            Vector3 top = cam.WorldToViewportPoint(s.position + cam.transform.up * s.radius);
            float rx = Mathf.Abs(edge.x - v.x), ry = Mathf.Abs(top.y - v.y);
            if (v.z <= 0f) return true;   // the camera is inside the sphere's reach
            return v.x + rx >= 0f && v.x - rx <= 1f && v.y + ry >= 0f && v.y - ry <= 1f;
        }

        public void Dispose()
        {
            m_Disposed = true;
            m_Spheres = new BoundingSphere[0];
            m_Count = 0;
            targetCamera = null;
        }
    }
}
