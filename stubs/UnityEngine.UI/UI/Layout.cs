// Stand-in for Unity UI (UnityEngine.UI): the auto-layout components (layout groups, ContentSizeFitter, LayoutElement,
// AspectRatioFitter), LayoutUtility and LayoutRebuilder. A plain layout: children are placed from the upper-left corner
// in order, sized to their preferred size where the group controls size; fitters size their rectangle to the preferred
// size. Rebuilds run at once (ForceRebuildLayoutImmediate) or at the start of the next frame (MarkLayoutForRebuild).
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Unlike Unity's ILayoutElement, this one has no layoutPriority and no
    /// CalculateLayoutInputHorizontal or CalculateLayoutInputVertical, so a rebuild has no
    /// input-calculation pass and each value is read live when asked for.
    /// </summary>
    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
    }
    public interface ILayoutController { void SetLayoutHorizontal(); void SetLayoutVertical(); }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutSelfController : ILayoutController { }

    public static class LayoutUtility
    {
        // A LayoutElement's own value (when set, >= 0) wins over the values the other layout elements report.
        static float Get(RectTransform rect, Func<ILayoutElement, float> property, float fallback)
        {
            if (rect == null) return 0;
            float best = fallback, set = -1;
            foreach (var e in rect.GetComponents<ILayoutElement>())
            {
                if (e is Behaviour b && !b.isActiveAndEnabled) continue;
                float v = property(e);
                if (e is LayoutElement) { if (v >= 0) set = v; }
                else if (v > best) best = v;
            }
            return set >= 0 ? set : best;
        }
        public static float GetMinWidth(RectTransform rect) => Get(rect, e => e.minWidth, 0);
        public static float GetMinHeight(RectTransform rect) => Get(rect, e => e.minHeight, 0);
        public static float GetPreferredWidth(RectTransform rect) => Math.Max(GetMinWidth(rect), Get(rect, e => e.preferredWidth, 0));
        public static float GetPreferredHeight(RectTransform rect) => Math.Max(GetMinHeight(rect), Get(rect, e => e.preferredHeight, 0));
        public static float GetPreferredSize(RectTransform rect, int axis) => axis == 0 ? GetPreferredWidth(rect) : GetPreferredHeight(rect);
        public static float GetMinSize(RectTransform rect, int axis) => axis == 0 ? GetMinWidth(rect) : GetMinHeight(rect);
    }

    public class LayoutRebuilder
    {
        static readonly HashSet<RectTransform> s_Pending = new HashSet<RectTransform>();

        /// <summary>Lays out the subtree now: per axis, fitters bottom-up, then groups top-down.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
            if (layoutRoot == null) return;
            for (int axis = 0; axis < 2; axis++)
            {
                // Unity runs a single top-down pass per axis, calling an object's self-controllers
                // just before its groups; here every fitter in the subtree runs first, from the
                // leaves up, and only then do the groups run from the top down.
                Pass<ILayoutSelfController>(layoutRoot, axis, false);
                Pass<ILayoutGroup>(layoutRoot, axis, true);
            }
        }

        static void Pass<T>(Transform t, int axis, bool topDown) where T : ILayoutController
        {
            if (!t.gameObject.activeInHierarchy) return;
            if (topDown) Run<T>(t, axis);
            for (int i = 0; i < t.childCount; i++) Pass<T>(t.GetChild(i), axis, topDown);
            if (!topDown) Run<T>(t, axis);
        }
        static void Run<T>(Transform t, int axis) where T : ILayoutController
        {
            foreach (var c in t.GetComponents<T>())
            {
                if (c is Behaviour b && !b.isActiveAndEnabled) continue;
                if (axis == 0) c.SetLayoutHorizontal(); else c.SetLayoutVertical();
            }
        }

        /// <summary>Rebuilds, at the start of the next frame, from the topmost enclosing layout group down.</summary>
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
            if (rect == null) return;
            var root = rect;
            while (root.parent is RectTransform p && p.gameObject.FindComponent(typeof(ILayoutGroup)) != null) root = p;
            if (!s_Pending.Add(root)) return;
            // The rebuild waits for the start of the next frame. Unity instead runs a pending
            // layout rebuild later in the same frame, before the canvases render.
            EngineLoop.Post(() => { s_Pending.Remove(root); if (root != null) ForceRebuildLayoutImmediate(root); });
        }
    }

    /// <summary>Base of the fitters and groups: marks the layout for rebuild when enabled or disabled.</summary>
    public abstract class LayoutComponent : UIBehaviour
    {
        protected RectTransform rectTransform => transform as RectTransform;
        protected void SetDirty() { if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }
        protected override void OnEnable() => SetDirty();
        protected override void OnDisable() { if (rectTransform != null) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }
        protected override void OnRectTransformDimensionsChange() => SetDirty();
    }

    public abstract class LayoutGroup : LayoutComponent, ILayoutElement, ILayoutGroup
    {
        [SerializeField] protected RectOffset m_Padding = new RectOffset();
        public RectOffset padding { get => m_Padding; set { m_Padding = value; SetDirty(); } }

        protected List<RectTransform> rectChildren
        {
            get
            {
                var list = new List<RectTransform>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (!(transform.GetChild(i) is RectTransform c) || !c.gameObject.activeInHierarchy) continue;
                    var le = (LayoutElement)c.gameObject.FindComponent(typeof(LayoutElement));
                    if (le == null || !le.isActiveAndEnabled || !le.ignoreLayout) list.Add(c);
                }
                return list;
            }
        }
        protected float PaddingStart(int axis) => axis == 0 ? m_Padding.left : m_Padding.top;
        protected float PaddingTotal(int axis) => axis == 0 ? m_Padding.horizontal : m_Padding.vertical;

        /// <summary>Puts a child at pos from the parent's upper-left edge along the axis, and sizes it when size >= 0.</summary>
        protected void SetChildAlongAxis(RectTransform child, int axis, float pos, float size)
        {
            // Every child is anchored and placed from the upper-left corner. Unity's
            // childAlignment, childScale and reverseArrangement do not exist here.
            child.anchorMin = child.anchorMax = new Vector2(0, 1);
            var sd = child.sizeDelta;
            if (size >= 0) { sd[axis] = size; child.sizeDelta = sd; }
            else size = sd[axis];
            var ap = child.anchoredPosition;
            ap[axis] = axis == 0 ? pos + size * child.pivot.x : -pos - size * (1 - child.pivot.y);
            child.anchoredPosition = ap;
        }

        public abstract float preferredWidth { get; }
        public abstract float preferredHeight { get; }
        /// <summary>
        /// Unity derives a group's minimum and flexible sizes from its children. Here the minimum
        /// always equals the preferred size and the flexible size is always -1.
        /// </summary>
        public virtual float minWidth => preferredWidth;
        public virtual float minHeight => preferredHeight;
        public virtual float flexibleWidth => -1;
        public virtual float flexibleHeight => -1;
        public abstract void SetLayoutHorizontal();
        public abstract void SetLayoutVertical();
        protected virtual void OnTransformChildrenChanged() => SetDirty();
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        [SerializeField] protected float m_Spacing;
        [SerializeField] protected bool m_ChildForceExpandWidth = true, m_ChildForceExpandHeight = true;
        [SerializeField] protected bool m_ChildControlWidth = true, m_ChildControlHeight = true;
        public float spacing { get => m_Spacing; set { m_Spacing = value; SetDirty(); } }
        public bool childControlWidth { get => m_ChildControlWidth; set { m_ChildControlWidth = value; SetDirty(); } }

        protected abstract int mainAxis { get; }
        bool Controls(int axis) => axis == 0 ? m_ChildControlWidth : m_ChildControlHeight;
        bool Expands(int axis) => axis == 0 ? m_ChildForceExpandWidth : m_ChildForceExpandHeight;
        float ChildSize(RectTransform c, int axis) => Controls(axis) ? LayoutUtility.GetPreferredSize(c, axis) : c.sizeDelta[axis];

        // Along the main axis the sizes and spacing add up; across it the largest child counts.
        protected float Preferred(int axis)
        {
            float total = 0;
            var children = rectChildren;
            foreach (var c in children) total = axis == mainAxis ? total + ChildSize(c, axis) : Math.Max(total, ChildSize(c, axis));
            if (axis == mainAxis && children.Count > 1) total += m_Spacing * (children.Count - 1);
            return total + PaddingTotal(axis);
        }
        public override float preferredWidth => Preferred(0);
        public override float preferredHeight => Preferred(1);

        void Layout(int axis)
        {
            var children = rectChildren;
            float inner = rectTransform.rect.size[axis] - PaddingTotal(axis);
            float pos = PaddingStart(axis);
            // Spare space is split equally among the children, and only when it is positive. Unity
            // shares it by flexible size and shrinks children toward their minimum when space is
            // short; neither happens here.
            float extra = children.Count == 0 ? 0 : Math.Max(0, inner - (Preferred(axis) - PaddingTotal(axis))) / children.Count;
            foreach (var c in children)
            {
                float size = ChildSize(c, axis);
                if (axis != mainAxis) size = Controls(axis) && Expands(axis) ? Math.Max(size, inner) : size;
                else if (Controls(axis) && Expands(axis)) size += extra;
                SetChildAlongAxis(c, axis, pos, Controls(axis) ? size : -1);
                if (axis == mainAxis) pos += size + m_Spacing;
            }
        }
        public override void SetLayoutHorizontal() => Layout(0);
        public override void SetLayoutVertical() => Layout(1);
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected override int mainAxis => 0; }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { protected override int mainAxis => 1; }

    public class GridLayoutGroup : LayoutGroup
    {
        public enum Constraint { Flexible, FixedColumnCount, FixedRowCount }
        [SerializeField] Vector2 m_CellSize = new Vector2(100, 100), m_Spacing;
        [SerializeField] Constraint m_Constraint;
        [SerializeField] int m_ConstraintCount = 2;
        public Vector2 cellSize { get => m_CellSize; set { m_CellSize = value; SetDirty(); } }
        public Vector2 spacing { get => m_Spacing; set { m_Spacing = value; SetDirty(); } }

        // Columns: fixed, derived from a fixed row count, or as many as fit in the current width.
        int Columns(int n)
        {
            if (m_Constraint == Constraint.FixedColumnCount) return m_ConstraintCount;
            if (m_Constraint == Constraint.FixedRowCount) return Math.Max(1, (n + m_ConstraintCount - 1) / m_ConstraintCount);
            float width = rectTransform.rect.width - m_Padding.horizontal + m_Spacing.x;
            return Math.Max(1, (int)Math.Floor((width + 0.001f) / (m_CellSize.x + m_Spacing.x)));
        }
        public override float preferredWidth
        {
            get
            {
                int n = rectChildren.Count;
                int cols = m_Constraint == Constraint.Flexible ? (int)Math.Ceiling(Math.Sqrt(n)) : Math.Min(Columns(n), Math.Max(n, 1));
                return m_Padding.horizontal + cols * (m_CellSize.x + m_Spacing.x) - m_Spacing.x;
            }
        }
        public override float preferredHeight
        {
            get
            {
                int n = rectChildren.Count;
                int rows = (n + Columns(n) - 1) / Columns(n);
                return m_Padding.vertical + rows * (m_CellSize.y + m_Spacing.y) - m_Spacing.y;
            }
        }
        /// <summary>
        /// Cells always fill rows left to right from the upper-left corner. Unity's startCorner,
        /// startAxis and childAlignment settings are absent.
        /// </summary>
        void Layout(int axis)
        {
            var children = rectChildren;
            int cols = Columns(children.Count);
            for (int i = 0; i < children.Count; i++)
            {
                int cell = axis == 0 ? i % cols : i / cols;
                SetChildAlongAxis(children[i], axis, PaddingStart(axis) + cell * (m_CellSize[axis] + m_Spacing[axis]), m_CellSize[axis]);
            }
        }
        public override void SetLayoutHorizontal() => Layout(0);
        public override void SetLayoutVertical() => Layout(1);
    }

    public class ContentSizeFitter : LayoutComponent, ILayoutSelfController
    {
        public enum FitMode { Unconstrained, MinSize, PreferredSize }
        [SerializeField] FitMode m_HorizontalFit, m_VerticalFit;
        public FitMode horizontalFit { get => m_HorizontalFit; set { m_HorizontalFit = value; SetDirty(); } }
        public FitMode verticalFit { get => m_VerticalFit; set { m_VerticalFit = value; SetDirty(); } }

        void Fit(int axis, FitMode mode)
        {
            if (mode == FitMode.Unconstrained) return;
            float size = mode == FitMode.MinSize ? LayoutUtility.GetMinSize(rectTransform, axis) : LayoutUtility.GetPreferredSize(rectTransform, axis);
            rectTransform.SetSizeWithCurrentAnchors((RectTransform.Axis)axis, size);
        }
        public virtual void SetLayoutHorizontal() => Fit(0, m_HorizontalFit);
        public virtual void SetLayoutVertical() => Fit(1, m_VerticalFit);
    }

    public class LayoutElement : LayoutComponent, ILayoutElement
    {
        [SerializeField] bool m_IgnoreLayout;
        [SerializeField] float m_MinWidth = -1, m_MinHeight = -1, m_PreferredWidth = -1, m_PreferredHeight = -1, m_FlexibleWidth = -1, m_FlexibleHeight = -1;
        /// <summary>
        /// Unity's LayoutElement also lets code set ignoreLayout and has a layoutPriority. Here
        /// ignoreLayout can only be read, and there is no priority.
        /// </summary>
        public virtual bool ignoreLayout => m_IgnoreLayout;
        public virtual float minWidth { get => m_MinWidth; set { m_MinWidth = value; SetDirty(); } }
        public virtual float minHeight { get => m_MinHeight; set { m_MinHeight = value; SetDirty(); } }
        public virtual float preferredWidth { get => m_PreferredWidth; set { m_PreferredWidth = value; SetDirty(); } }
        public virtual float preferredHeight { get => m_PreferredHeight; set { m_PreferredHeight = value; SetDirty(); } }
        public virtual float flexibleWidth { get => m_FlexibleWidth; set { m_FlexibleWidth = value; SetDirty(); } }
        public virtual float flexibleHeight { get => m_FlexibleHeight; set { m_FlexibleHeight = value; SetDirty(); } }
    }

    /// <summary>Held by views; none of its settings is set in code, so it changes no size here.</summary>
    public class AspectRatioFitter : UIBehaviour { }
}
