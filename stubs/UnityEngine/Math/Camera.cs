// Stand-in for Unity's UnityEngine.Camera, CameraClearFlags, StereoTargetEyeMask, Screen, Display and RectTransformUtility
// (engine not available here): real perspective/orthographic projection from the camera's transform; nothing is drawn.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum StereoTargetEyeMask { None = 0, Left = 1, Right = 2, Both = 3 }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c != null && c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
                var go = GameObject.FindWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }
        public float fieldOfView { get; set; } = 60;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19215687f, 0.3019608f, 0.4745098f, 0);
        public RenderTexture targetTexture { get; set; }
        public int targetDisplay { get; set; }
        public StereoTargetEyeMask stereoTargetEye { get; set; } = StereoTargetEyeMask.Both;
        /// <summary>
        /// In this stub, pixelRect is always the whole screen. Unity scales it by the camera's
        /// viewport rect.
        /// </summary>
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);

        void HalfSize(float z, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360);
            Rect r = pixelRect; hw = hh * r.width / r.height;
        }
        Vector3 ViewportToWorldPoint(Vector3 v)
        {
            HalfSize(v.z, out float hw, out float hh);
            return transform.rotation * new Vector3((v.x * 2 - 1) * hw, (v.y * 2 - 1) * hh, v.z) + transform.position;
        }
        Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 c = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            HalfSize(c.z, out float hw, out float hh);
            return new Vector3(0.5f + c.x / (2 * hw), 0.5f + c.y / (2 * hh), c.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { Rect r = pixelRect; return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z); }
        Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
        public Ray ViewportPointToRay(Vector3 pos)
        {
            Vector3 o = ViewportToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
        }
        public Ray ScreenPointToRay(Vector3 pos) => ViewportPointToRay(ScreenToViewportPoint(pos));
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1600;
        public static int height { get; private set; } = 900;
        internal static void Reset() { width = 1600; height = 900; }
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
    }

    public class Display
    {
        public static Display[] displays { get; } = { new Display() };
        public int renderingWidth => Screen.width;
        public int renderingHeight => Screen.height;
        /// <summary>
        /// The body is empty in this stub and there is only one display. Unity turns on an
        /// additional connected display here.
        /// </summary>
        public void Activate() { }
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Ray ray = cam != null ? cam.ScreenPointToRay(screenPoint) : new Ray(new Vector3(screenPoint.x, screenPoint.y, -100), Vector3.forward);
            Vector3 n = rect.rotation * Vector3.forward;
            float d = Vector3.Dot(ray.direction, n);
            if (Math.Abs(d) < 1e-6f) return false;
            float t = Vector3.Dot(rect.position - ray.origin, n) / d;
            if (t < 0) return false;
            localPoint = rect.InverseTransformPoint(ray.GetPoint(t));
            return true;
        }
    }
}
