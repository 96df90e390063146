// Stand-in for Unity UI (UnityEngine.UI): ScrollRect. The content moves under the viewport when dragged, keeps moving
// with its velocity after release (inertia), is kept inside the viewport unless unrestricted, and its normalized
// position is worked out from the two rectangles. onValueChanged is raised at the end of a frame in which the content moved.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// There is no scroll-wheel handling (no IScrollHandler), no scrollbars, no scrollSensitivity
    /// and no ScrollRect-level SetLayout or rebuild.
    /// </summary>
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] RectTransform m_Content, m_Viewport;
        [SerializeField] bool m_Horizontal = true, m_Vertical = true, m_Inertia = true;
        [SerializeField] MovementType m_MovementType = MovementType.Elastic;
        [SerializeField] float m_DecelerationRate = 0.135f;
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
        Vector2 m_PointerStart, m_ContentStart, m_PrevPosition;
        bool m_Dragging;

        // On a placeholder view the viewport and content are the children the default scroll view holds (Viewport, Viewport/Content).
        public RectTransform content { get => m_Content != null || !gameObject.m_Placeholder ? m_Content : m_Content = (RectTransform)transform.Find("Viewport/Content"); set => m_Content = value; }
        public RectTransform viewport { get => m_Viewport != null || !gameObject.m_Placeholder ? m_Viewport : m_Viewport = (RectTransform)transform.Find("Viewport"); set => m_Viewport = value; }
        public MovementType movementType { get => m_MovementType; set => m_MovementType = value; }
        public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public Vector2 velocity { get; set; }
        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

        // The content's rectangle in the viewport's space (min, max).
        void ContentBounds(out Vector2 min, out Vector2 max)
        {
            var corners = new Vector3[4];
            m_Content.GetWorldCorners(corners);
            min = max = viewRect.InverseTransformPoint(corners[0]);
            for (int i = 1; i < 4; i++)
            {
                Vector2 p = viewRect.InverseTransformPoint(corners[i]);
                min = Vector2.Min(min, p); max = Vector2.Max(max, p);
            }
        }

        /// <summary>0 at the left/bottom end, 1 at the right/top end of the content's travel.</summary>
        public float horizontalNormalizedPosition { get => GetNormalized(0); set => SetNormalized(value, 0); }
        public float verticalNormalizedPosition { get => GetNormalized(1); set => SetNormalized(value, 1); }
        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set { SetNormalized(value.x, 0); SetNormalized(value.y, 1); }
        }

        float GetNormalized(int axis)
        {
            if (m_Content == null) return 0;
            ContentBounds(out var min, out var max);
            var view = viewRect.rect;
            float hidden = max[axis] - min[axis] - view.size[axis];
            if (hidden <= 0) return view.min[axis] > min[axis] ? 1 : 0;
            return (view.min[axis] - min[axis]) / hidden;
        }

        void SetNormalized(float value, int axis)
        {
            if (m_Content == null) return;
            ContentBounds(out var min, out var max);
            var view = viewRect.rect;
            float hidden = max[axis] - min[axis] - view.size[axis];
            float offset = view.min[axis] - value * hidden - min[axis];
            if (Mathf.Abs(offset) < 0.001f) return;
            var pos = m_Content.anchoredPosition;
            pos[axis] += offset;
            m_Content.anchoredPosition = pos;
        }

        // How far the content must move to stay over the viewport (zero on an axis where it is smaller than the viewport).
        Vector2 OverflowOffset(Vector2 delta)
        {
            var offset = Vector2.zero;
            if (m_MovementType == MovementType.Unrestricted || m_Content == null) return offset;
            ContentBounds(out var min, out var max);
            var view = viewRect.rect;
            for (int axis = 0; axis < 2; axis++)
            {
                float lo = min[axis] + delta[axis], hi = max[axis] + delta[axis];
                // Elastic and Clamped act the same: the overflow is removed at once. Unity's
                // Elastic mode lets the content overshoot while dragging and then springs it back.
                if (hi - lo <= view.size[axis]) offset[axis] = -delta[axis];
                else if (lo > view.min[axis]) offset[axis] = view.min[axis] - lo;
                else if (hi < view.max[axis]) offset[axis] = view.max[axis] - hi;
            }
            return offset;
        }

        void MoveContent(Vector2 delta)
        {
            if (!m_Horizontal) delta.x = 0;
            if (!m_Vertical) delta.y = 0;
            delta += OverflowOffset(delta);
            if (delta.sqrMagnitude > 0) m_Content.anchoredPosition += delta;
        }

        bool MayDrag(PointerEventData e) => e.button == PointerEventData.InputButton.Left && IsActive() && m_Content != null;
        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { if (MayDrag(eventData)) velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!MayDrag(eventData)) return;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out m_PointerStart);
            m_ContentStart = m_Content.anchoredPosition;
            m_Dragging = true;
        }
        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || !MayDrag(eventData)) return;
            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position, eventData.pressEventCamera, out var local)) return;
            var before = m_Content.anchoredPosition;
            MoveContent(m_ContentStart + (local - m_PointerStart) - before);
            float dt = Time.unscaledDeltaTime;
            // Unity smooths the drag velocity over several frames; here it is replaced each frame
            // by the last frame's movement.
            if (dt > 0) velocity = (m_Content.anchoredPosition - before) / dt;
        }
        public virtual void OnEndDrag(PointerEventData eventData) { if (eventData.button == PointerEventData.InputButton.Left) m_Dragging = false; }

        protected override void OnEnable() { if (m_Content != null) m_PrevPosition = m_Content.anchoredPosition; }
        protected override void OnDisable() { m_Dragging = false; velocity = Vector2.zero; }

        protected virtual void LateUpdate()
        {
            if (m_Content == null) return;
            float dt = Time.unscaledDeltaTime;
            if (!m_Dragging && velocity != Vector2.zero && dt > 0)
            {
                if (!m_Inertia) velocity = Vector2.zero;
                else
                {
                    var v = velocity * Mathf.Pow(m_DecelerationRate, dt);
                    // Unity zeroes each axis on its own once its speed falls below 1. Here the
                    // whole vector is zeroed only when its length falls below 1.
                    velocity = v.magnitude < 1 ? Vector2.zero : v;
                    var before = m_Content.anchoredPosition;
                    MoveContent(velocity * dt);
                    if (m_Content.anchoredPosition == before) velocity = Vector2.zero;
                }
            }
            if (m_Content.anchoredPosition != m_PrevPosition)
            {
                m_PrevPosition = m_Content.anchoredPosition;
                m_OnValueChanged.Invoke(normalizedPosition);
            }
        }
    }
}
