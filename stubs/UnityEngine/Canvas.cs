// Stand-in for UnityEngine's UI canvas types (not Unity itself): Canvas, CanvasGroup and CanvasRenderer keep
// what is set (sorting, alpha, colour, cull); RectTransformUtility converts a screen point into a rect's
// local space by plain ray-and-plane math. Nothing is drawn.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public bool pixelPerfect { get; set; }
        public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
        public Canvas rootCanvas
        {
            get
            {
                var root = this;
                for (var t = transform.parent; t != null; t = t.parent) { var c = t.GetComponent<Canvas>(); if (c != null) root = c; }
                return root;
            }
        }

        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
    }

    public sealed class CanvasRenderer : Component
    {
        Color m_Color = Color.white;
        public bool cull { get; set; }
        public void SetColor(Color color) { m_Color = color; }
        public Color GetColor() { return m_Color; }
        public void SetAlpha(float alpha) { m_Color.a = alpha; }
        public float GetAlpha() { return m_Color.a; }
        public void Clear() { }
    }

    public static class RectTransformUtility
    {
        // Casts the ray from the camera through the screen point (straight in, without a camera) onto the rect's
        // plane; false when the ray runs along or away from it.
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (rect == null) return false;
            Vector3 origin, direction;
            if (cam == null)
            {
                origin = new Vector3(screenPoint.x, screenPoint.y, rect.position.z - 1f);
                direction = Vector3.forward;
            }
            else
            {
                origin = cam.orthographic ? cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 0f)) : cam.transform.position;
                direction = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, 1f)) - origin;
            }
            var normal = rect.rotation * Vector3.forward;
            float along = Vector3.Dot(direction, normal);
            if (Mathf.Approximately(along, 0f)) return false;
            float t = Vector3.Dot(rect.position - origin, normal) / along;
            if (t < 0f) return false;
            localPoint = rect.InverseTransformPoint(origin + direction * t);
            return true;
        }
    }
}
