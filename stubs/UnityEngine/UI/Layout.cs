// Stand-in for UnityEngine.UI's layout and scrolling (not Unity itself): layout groups, LayoutElement,
// ContentSizeFitter, LayoutUtility, ScrollRect, Mask, RectMask2D, CanvasScaler, GraphicRaycaster and the mesh
// effects keep what is set. ContentSizeFitter sizes its rect to the preferred size; ScrollRect keeps its
// normalized position and raises onValueChanged when it moves or its content's rect or position changes. Nothing is
// drawn, nothing is hit by a ray.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    [Serializable]
    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal { get { return left + right; } }
        public int vertical { get { return top + bottom; } }
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
        public TextAnchor childAlignment { get; set; }
        /// <summary>
        /// These lay nothing out. Unlike Unity's groups, no group here places or sizes its
        /// children, so padding, spacing and alignment are only stored.
        /// </summary>
        public virtual void SetLayoutHorizontal() { }
        public virtual void SetLayoutVertical() { }
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        public float spacing { get; set; }
        public bool childForceExpandWidth { get; set; } = true;
        public bool childForceExpandHeight { get; set; } = true;
        public bool childControlWidth { get; set; }
        public bool childControlHeight { get; set; }
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Corner { UpperLeft, UpperRight, LowerLeft, LowerRight }
        public enum Axis { Horizontal, Vertical }
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }

        public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
        public Vector2 spacing { get; set; }
        public Corner startCorner { get; set; }
        public Axis startAxis { get; set; }
        public Constraint constraint { get; set; }
        public int constraintCount { get; set; } = 2;
    }

    public class LayoutElement : UIBehaviour
    {
        public bool ignoreLayout { get; set; }
        public float minWidth { get; set; } = -1f;
        public float minHeight { get; set; } = -1f;
        public float preferredWidth { get; set; } = -1f;
        public float preferredHeight { get; set; } = -1f;
        public float flexibleWidth { get; set; } = -1f;
        public float flexibleHeight { get; set; } = -1f;
    }

    [RequireComponent(typeof(RectTransform))]
    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }

        public FitMode horizontalFit { get; set; }
        public FitMode verticalFit { get; set; }

        public virtual void SetLayoutHorizontal() { Fit(RectTransform.Axis.Horizontal, horizontalFit); }
        public virtual void SetLayoutVertical() { Fit(RectTransform.Axis.Vertical, verticalFit); }

        void Fit(RectTransform.Axis axis, FitMode mode)
        {
            var rt = transform as RectTransform;
            // Only PreferredSize resizes the rect; Unity's MinSize would set it to the minimum
            // size, which this stub leaves as it is. Unity also runs the fit on each layout
            // rebuild, whereas here it happens only when SetLayoutHorizontal or SetLayoutVertical
            // is called.
            if (mode != FitMode.PreferredSize || rt == null) return;
            rt.SetSizeWithCurrentAnchors(axis, axis == RectTransform.Axis.Horizontal ? LayoutUtility.GetPreferredWidth(rt) : LayoutUtility.GetPreferredHeight(rt));
        }
    }

    // Preferred sizes come from the Text and LayoutElement components on the rect (no glyphs are laid out here).
    public static class LayoutUtility
    {
        public static float GetPreferredWidth(RectTransform rect) { return Preferred(rect, t => t.preferredWidth, e => e.preferredWidth); }
        public static float GetPreferredHeight(RectTransform rect) { return Preferred(rect, t => t.preferredHeight, e => e.preferredHeight); }

        /// <summary>
        /// Unity ranks layout sources by priority, so a LayoutElement value overrides a Text's even
        /// when it is smaller, and layout groups report their children's sizes. Here the larger of
        /// all Text and LayoutElement values wins, and groups add nothing.
        /// </summary>
        static float Preferred(RectTransform rect, Func<Text, float> text, Func<LayoutElement, float> element)
        {
            float size = 0f;
            if (rect == null) return size;
            foreach (var t in rect.GetComponents<Text>()) if (t.isActiveAndEnabled) size = Mathf.Max(size, text(t));
            foreach (var e in rect.GetComponents<LayoutElement>()) if (e.isActiveAndEnabled && !e.ignoreLayout && element(e) >= 0f) size = Mathf.Max(size, element(e));
            return size;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] Vector2 m_NormalizedPosition = new Vector2(0f, 1f);
        public RectTransform content;
        public RectTransform viewport;
        public bool horizontal = true;
        public bool vertical = true;
        public MovementType movementType = MovementType.Elastic;
        public float elasticity = 0.1f;
        public bool inertia = true;
        public float decelerationRate = 0.135f;
        public float scrollSensitivity = 1f;
        public Scrollbar horizontalScrollbar;
        public Scrollbar verticalScrollbar;
        [NonSerialized] public ScrollRectEvent onValueChanged = new ScrollRectEvent();

        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition
        {
            get { return m_NormalizedPosition; }
            set
            {
                // The position is only stored. Unity computes it from where the content sits and
                // moves the content when it is set; nothing here moves.
                if (m_NormalizedPosition == value) return;
                m_NormalizedPosition = value;
                if (horizontalScrollbar != null) horizontalScrollbar.value = value.x;
                if (verticalScrollbar != null) verticalScrollbar.value = value.y;
                onValueChanged.Invoke(value);
            }
        }
        public float horizontalNormalizedPosition { get { return m_NormalizedPosition.x; } set { normalizedPosition = new Vector2(value, m_NormalizedPosition.y); } }
        public float verticalNormalizedPosition { get { return m_NormalizedPosition.y; } set { normalizedPosition = new Vector2(m_NormalizedPosition.x, value); } }

        public void StopMovement() { velocity = Vector2.zero; }

        // As Unity's LateUpdate: when the content's rect or position differs from what it last saw (with no layout pass
        // here, the first look counts), onValueChanged is raised. On blank art the content is a child "List" the page found.
        Rect m_PrevContent;
        Vector2 m_PrevPosition;
        bool m_HasPrev;
        protected virtual void LateUpdate()
        {
            if (content == null)
                foreach (Transform child in transform) if (child.name == "List") content = child as RectTransform;
            if (content == null) return;
            if (m_HasPrev && content.rect == m_PrevContent && content.anchoredPosition == m_PrevPosition) return;
            m_HasPrev = true;
            m_PrevContent = content.rect;
            m_PrevPosition = content.anchoredPosition;
            onValueChanged.Invoke(m_NormalizedPosition);
        }
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        /// <summary>
        /// Dragging and scrolling move nothing here, unlike Unity.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
        public virtual void OnScroll(PointerEventData data) { }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        public bool showMaskGraphic { get; set; } = true;
        public Graphic graphic { get { return GetComponent<Graphic>(); } }
        public RectTransform rectTransform { get { return transform as RectTransform; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour { }

    /// <summary>
    /// scaleFactor is only stored here; Unity's scaler applies it to the canvas.
    /// </summary>
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        public enum ScreenMatchMode { MatchWidthOrHeight, Expand, Shrink }

        public ScaleMode uiScaleMode { get; set; }
        public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
        public ScreenMatchMode screenMatchMode { get; set; }
        public float matchWidthOrHeight { get; set; }
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
    }

    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }

        public bool ignoreReversedGraphics { get; set; } = true;
        public BlockingObjects blockingObjects { get; set; }
        public override Camera eventCamera { get { var c = GetComponent<Canvas>(); return c != null && c.renderMode != RenderMode.ScreenSpaceOverlay ? c.worldCamera : null; } }
        // No graphic is hit: there is no screen to cast a ray on.
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }

    // The mesh a graphic would draw; nothing is drawn here, so it holds no vertices.
    public class VertexHelper : IDisposable
    {
        public int currentVertCount { get { return 0; } }
        public void Clear() { }
        public void Dispose() { }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
        public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
        public bool useGraphicAlpha { get; set; } = true;
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow { }
}
