// Stand-in for UnityEngine.Camera (not Unity itself): keeps its settings; the point conversions between
// world, viewport and screen are plain perspective or orthographic math from its transform. Nothing renders.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Rect pixelRect
        {
            get
            {
                float w = targetTexture != null ? targetTexture.width : Screen.width, h = targetTexture != null ? targetTexture.height : Screen.height;
                return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
            }
        }
        public int pixelWidth { get { return (int)pixelRect.width; } }
        public int pixelHeight { get { return (int)pixelRect.height; } }
        // A set aspect holds, as in Unity; unset, it follows the pixel rect.
        private float m_Aspect;
        public float aspect { get { var r = pixelRect; return m_Aspect > 0f ? m_Aspect : r.height > 0f ? r.width / r.height : 1f; } set { m_Aspect = value; } }

        // The enabled camera tagged MainCamera, as Unity finds it.
        public static Camera main
        {
            get
            {
                foreach (var c in allCameras) if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public static Camera[] allCameras
        {
            get
            {
                var all = new List<Camera>();
                foreach (Camera c in FindObjectsOfType(typeof(Camera))) if (c.isActiveAndEnabled) all.Add(c);
                return all.ToArray();
            }
        }
        public static int allCamerasCount { get { return allCameras.Length; } }

        /// <summary>
        /// Does nothing in this stub, unlike Unity, where Render draws the camera's view into its
        /// target texture or the screen right away.
        /// </summary>
        public void Render() { }

        // Viewport x and y run 0..1 over the camera's rect, z is the distance in front of the camera.
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfH = HalfHeight(p.z);
            if (halfH == 0f) return new Vector3(0.5f, 0.5f, p.z);
            return new Vector3(0.5f + p.x / (halfH * aspect) * 0.5f, 0.5f + p.y / halfH * 0.5f, p.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfH = HalfHeight(position.z);
            var p = new Vector3((position.x - 0.5f) * 2f * halfH * aspect, (position.y - 0.5f) * 2f * halfH, position.z);
            return transform.position + transform.rotation * p;
        }

        public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }
        public Vector3 ScreenToWorldPoint(Vector3 position) { return ViewportToWorldPoint(ScreenToViewportPoint(position)); }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var r = pixelRect;
            return new Vector3(r.width > 0f ? (position.x - r.x) / r.width : 0f, r.height > 0f ? (position.y - r.y) / r.height : 0f, position.z);
        }

        // Half the height of the view at that distance.
        float HalfHeight(float distance)
        {
            return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }
    }
}
