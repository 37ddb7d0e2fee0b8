// Stand-in for the engine's Camera: a pinhole (or orthographic) projection between world and screen
// points, Camera.main, and the render step that hands OnRenderImage a screen-sized texture; and
// RectTransformUtility (screen points to and from RectTransforms).
using System.Linq;
using UnityEngine.UI;

namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }
        public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>Half the view's height at distance 1 (perspective) or the half height (orthographic).</summary>
        float HalfHeight(float z) { return orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z; }

        /// <summary>Screen pixels, with z the distance along the camera's forward axis.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = WorldToViewportPoint(position);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(l.z);
            if (h == 0f) h = 1E-06f;
            return new Vector3(0.5f + l.x / (h * aspect) * 0.5f, 0.5f + l.y / h * 0.5f, l.z);
        }
        /// <summary>The world point at that screen point and z distance in front of the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            float x = (position.x / Screen.width - 0.5f) * 2f * h * aspect, y = (position.y / Screen.height - 0.5f) * 2f * h;
            return transform.position + transform.rotation * new Vector3(x, y, position.z);
        }
        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic)
                return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.forward);
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }

    public static partial class Host
    {
        /// <summary>Each enabled camera renders: OnRenderImage of the enabled components on its object.</summary>
        static partial void RenderImages()
        {
            foreach (Camera cam in Camera.allCameras)
            {
                foreach (MonoBehaviour b in cam.GetComponents<MonoBehaviour>())
                {
                    if (!b.isActiveAndEnabled || FindMessage(b.GetType(), "OnRenderImage", 2) == null) continue;
                    RenderTexture source = RenderTexture.GetTemporary(Screen.width, Screen.height);
                    try { FindMessage(b.GetType(), "OnRenderImage", 2).Invoke(b, new object[] { source, null }); }
                    catch (System.Reflection.TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
                }
            }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>Screen point of a world point; with no camera the world x, y are the screen point.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        }

        /// <summary>Where the screen point's ray meets the rectangle's plane.</summary>
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            Ray ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100000f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
            Vector3 n = rect.rotation * Vector3.back;
            float denom = Vector3.Dot(n, ray.direction);
            if (Mathf.Abs(denom) < 1E-06f) return false;
            float t = Vector3.Dot(rect.position - ray.origin, n) / denom;
            worldPoint = ray.GetPoint(t);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world)) return false;
            localPoint = rect.InverseTransformPoint(world);
            return true;
        }

        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            return ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local) && rect.rect.Contains(local);
        }
    }
}
