// Stand-in for Unity UI (UnityEngine.UI): Mask, RectMask2D, CanvasScaler and GraphicRaycaster. Masks clip pointer hits
// (nothing is drawn); the scaler sets its Canvas's scale factor from the screen size; the raycaster finds the graphics
// of its canvas under a screen point, or the object a tap by the host lands on.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        public Graphic graphic => GetComponent<Graphic>();
        public virtual bool MaskEnabled() => IsActive() && graphic != null;
    }

    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour
    {
        [SerializeField] Vector4 m_Padding;
        /// <summary>Insets of the clip rectangle: left, bottom, right, top.</summary>
        public Vector4 padding { get => m_Padding; set => m_Padding = value; }
        public RectTransform rectTransform => transform as RectTransform;
    }

    [RequireComponent(typeof(Canvas))]
    public class CanvasScaler : UIBehaviour
    {
        public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
        [SerializeField] ScaleMode m_UiScaleMode;
        [SerializeField] float m_ScaleFactor = 1, m_MatchWidthOrHeight;
        [SerializeField] Vector2 m_ReferenceResolution = new Vector2(800, 600);
        public ScaleMode uiScaleMode { get => m_UiScaleMode; set => m_UiScaleMode = value; }
        public float matchWidthOrHeight { get => m_MatchWidthOrHeight; set => m_MatchWidthOrHeight = value; }

        protected override void OnEnable() => Handle();
        protected virtual void Update() => Handle();

        /// <summary>With ScaleWithScreenSize the scale blends (in log space) the width and height ratios of screen to reference.</summary>
        protected virtual void Handle()
        {
            var canvas = (Canvas)gameObject.FindComponent(typeof(Canvas));
            if (canvas == null || !canvas.isRootCanvas) return;
            float scale = m_ScaleFactor;
            if (m_UiScaleMode == ScaleMode.ScaleWithScreenSize && m_ReferenceResolution.x > 0 && m_ReferenceResolution.y > 0)
            {
                float w = Screen.width / m_ReferenceResolution.x, h = Screen.height / m_ReferenceResolution.y;
                scale = (float)Math.Pow(2, Mathf.Lerp((float)Math.Log(w, 2), (float)Math.Log(h, 2), m_MatchWidthOrHeight));
            }
            canvas.scaleFactor = scale;
        }
    }

    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : BaseRaycaster
    {
        public enum BlockingObjects { None, TwoD, ThreeD, All }
        [SerializeField] bool m_IgnoreReversedGraphics = true;
        [SerializeField] BlockingObjects m_BlockingObjects;
        public bool ignoreReversedGraphics { get => m_IgnoreReversedGraphics; set => m_IgnoreReversedGraphics = value; }
        public BlockingObjects blockingObjects { get => m_BlockingObjects; set => m_BlockingObjects = value; }

        Canvas canvas => (Canvas)gameObject.FindComponent(typeof(Canvas));
        public override Camera eventCamera => canvas == null || canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;

        /// <summary>Adds the raycast-target graphics of this canvas under the point (not clipped away by a mask, not in a
        /// group that blocks no raycasts); later siblings, drawn on top, get the greater depth.</summary>
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var c = canvas;
            if (c == null) return;
            var cam = eventCamera;
            if (EventSystem.tapTarget is GameObject tap)
            {
                if (tap.GetComponentInParent<GraphicRaycaster>() == this)
                    resultAppendList.Add(new RaycastResult { gameObject = tap, module = this, sortingOrder = c.sortingOrder });
                return;
            }
            var graphics = GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                var g = graphics[i];
                if (!g.raycastTarget || !g.isActiveAndEnabled || g.canvas != c || !g.Raycast(eventData.position, cam) || Blocked(g, eventData.position, cam)) continue;
                resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, module = this, depth = i, sortingOrder = c.sortingOrder });
            }
        }

        static bool Blocked(Graphic g, Vector2 point, Camera cam)
        {
            bool groupsDone = false;
            for (var t = g.transform; t != null; t = t.parent)
            {
                if (t != g.transform && (t.gameObject.FindComponent(typeof(RectMask2D)) is RectMask2D r2 && r2.isActiveAndEnabled || t.gameObject.FindComponent(typeof(Mask)) is Mask m && m.MaskEnabled())
                    && !RectTransformUtility.RectangleContainsScreenPoint((RectTransform)t, point, cam)) return true;
                if (groupsDone) continue;
                foreach (var cg in t.GetComponents<CanvasGroup>())
                {
                    if (cg.enabled && !cg.blocksRaycasts) return true;
                    if (cg.ignoreParentGroups) groupsDone = true;
                }
            }
            return false;
        }
    }
}
