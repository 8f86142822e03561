// Stand-in of Unity's Camera: holds its settings and renders nothing. The projection between world,
// viewport and screen is real (perspective or orthographic, from the camera's transform, field of view
// or size, aspect and rect, with Screen's size).
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        private float m_Aspect = -1f;

        /// <summary>
        /// Nothing here ever invokes this callback because the stub renders nothing, whereas Unity
        /// calls it after each camera finishes rendering.
        /// </summary>
        public static CameraCallback onPostRender;

        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0f);
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public RenderTexture targetTexture { get; set; }
        public bool useOcclusionCulling { get; set; } = true;

        /// <summary>Width over height of the camera's pixel rect, unless set.</summary>
        public float aspect
        {
            get
            {
                if (m_Aspect > 0f) return m_Aspect;
                Rect p = pixelRect;
                return p.height > 0f ? p.width / p.height : 1f;
            }
            // A value of 0 or less falls back to the pixel-rect ratio in this stub, which has no
            // ResetAspect; Unity keeps a set aspect until ResetAspect is called.
            set { m_Aspect = value; }
        }

        /// <summary>rect in pixels of the screen (or of the target texture).</summary>
        public Rect pixelRect
        {
            get
            {
                float w = TargetWidth, h = TargetHeight;
                Rect r = rect;
                return new Rect(r.x * w, r.y * h, r.width * w, r.height * h);
            }
            set
            {
                float w = TargetWidth, h = TargetHeight;
                rect = new Rect(value.x / w, value.y / h, value.width / w, value.height / h);
            }
        }

        private float TargetWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        private float TargetHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }

        /// <summary>Unity's convention: camera space looks down -z.</summary>
        public Matrix4x4 worldToCameraMatrix
        {
            get { return Matrix4x4.Scale(new Vector3(1f, 1f, -1f)) * Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one).inverse; }
        }

        public Matrix4x4 projectionMatrix
        {
            get
            {
                if (orthographic)
                    return Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane);
                return Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);
            }
        }

        /// <summary>The first enabled camera tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera c in allCameras) if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        /// <summary>The enabled cameras on active objects, by depth.</summary>
        public static Camera[] allCameras
        {
            get
            {
                List<Camera> r = new List<Camera>();
                foreach (Camera c in Object.FindObjectsOfType<Camera>())
                    if (c.enabled && c.gameObject.activeInHierarchy) r.Add(c);
                r.Sort((a, b) => a.depth.CompareTo(b.depth));
                return r.ToArray();
            }
        }

        // ---- projection ----

        /// <summary>Half height and half width of the view at distance 1 (perspective) or in all (ortho).</summary>
        private void Extent(out float halfW, out float halfH)
        {
            halfH = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            halfW = halfH * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfW, halfH;
            Extent(out halfW, out halfH);
            if (orthographic)
                return new Vector3(0.5f + local.x / (2f * halfW), 0.5f + local.y / (2f * halfH), local.z);
            float z = local.z;
            if (Mathf.Abs(z) < 1e-6f) z = 1e-6f;
            return new Vector3(0.5f + local.x / (2f * halfW * z), 0.5f + local.y / (2f * halfH * z), local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfW, halfH;
            Extent(out halfW, out halfH);
            float z = position.z;
            Vector3 local = orthographic
                ? new Vector3((position.x - 0.5f) * 2f * halfW, (position.y - 0.5f) * 2f * halfH, z)
                : new Vector3((position.x - 0.5f) * 2f * halfW * z, (position.y - 0.5f) * 2f * halfH * z, z);
            return transform.position + transform.rotation * local;
        }

        /// <summary>
        /// This and ViewportPointToRay are internal here but public in Unity, so other assemblies
        /// reach them only through ScreenPointToRay.
        /// </summary>
        internal Vector3 ScreenToViewportPoint(Vector3 position)
        {
            Rect p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }

        internal Ray ViewportPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 dir = orthographic ? transform.forward : near - transform.position;
            return new Ray(near, dir);
        }

        public Ray ScreenPointToRay(Vector3 position) { return ViewportPointToRay(ScreenToViewportPoint(position)); }
    }
}
