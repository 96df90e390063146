// Stand-in for Unity UI (UnityEngine.UI): Graphic, MaskableGraphic, VertexHelper, the mesh/material/clip interfaces,
// BaseMeshEffect, Shadow and Outline. Nothing is drawn: a graphic keeps its colour, material and raycast flag, fires its
// vertices-dirty callbacks, and at the start of the frame after it was made dirty builds its (empty) mesh through OnPopulateMesh
// and the mesh modifiers.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface IMaterialModifier { Material GetModifiedMaterial(Material baseMaterial); }
    public interface IMeshModifier { void ModifyMesh(VertexHelper verts); }
    public interface IClippable
    {
        GameObject gameObject { get; }
        RectTransform rectTransform { get; }
        void RecalculateClipping();
        void Cull(Rect clipRect, bool validRect);
        void SetClipRect(Rect value, bool validRect);
    }

    /// <summary>The mesh a graphic builds; nothing is drawn, so it holds no geometry.</summary>
    public class VertexHelper : IDisposable
    {
        public void Clear() { }
        public void Dispose() { }
    }

    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] Color m_Color = Color.white;
        [SerializeField] bool m_RaycastTarget = true;
        [NonSerialized] UnityAction m_OnDirtyVertsCallback;
        [NonSerialized] bool m_RebuildQueued;

        public virtual Color color { get => m_Color; set { if (m_Color == value) return; m_Color = value; SetVerticesDirty(); } }
        public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
        public RectTransform rectTransform => transform as RectTransform;
        public Canvas canvas => GetComponentInParent<Canvas>();

        // as Canvas.GetDefaultCanvasMaterial(): a graphic without a material of its own reads the shared default one
        static Material s_DefaultMaterial;
        public virtual Material defaultMaterial => s_DefaultMaterial ??= new Material((Shader)null) { name = "Default UI Material" };
        public virtual Material material
        {
            get => m_Material != null ? m_Material : defaultMaterial;
            set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); }
        }
        public virtual Texture mainTexture => null;

        public virtual void SetAllDirty() { SetLayoutDirty(); SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetLayoutDirty() { if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform); }
        public virtual void SetMaterialDirty() { }
        public virtual void SetVerticesDirty()
        {
            if (!IsActive()) return;
            m_OnDirtyVertsCallback?.Invoke();
            if (m_RebuildQueued) return;
            m_RebuildQueued = true;
            EngineLoop.Post(Rebuild);
        }

        void Rebuild()
        {
            m_RebuildQueued = false;
            if (this == null || !IsActive()) return;
            using (var vh = new VertexHelper())
            {
                OnPopulateMesh(vh);
                foreach (var mod in GetComponents<IMeshModifier>())
                    if (!(mod is Behaviour b) || b.enabled) mod.ModifyMesh(vh);
            }
        }

        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();

        protected override void OnEnable() => SetAllDirty();
        protected override void OnRectTransformDimensionsChange() => SetVerticesDirty();

        public void RegisterDirtyVerticesCallback(UnityAction action) => m_OnDirtyVertsCallback += action;
        public void UnregisterDirtyVerticesCallback(UnityAction action) => m_OnDirtyVertsCallback -= action;

        public virtual void SetNativeSize() { }

        /// <summary>Whether a screen point falls on this graphic (its rectangle).</summary>
        public virtual bool Raycast(Vector2 sp, Camera eventCamera) =>
            rectTransform != null && RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
    }

    public abstract class MaskableGraphic : Graphic { }

    [RequireComponent(typeof(Graphic))]
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        public Graphic graphic => GetComponent<Graphic>();
        public abstract void ModifyMesh(VertexHelper vh);
        protected override void OnEnable() { if (graphic != null) graphic.SetVerticesDirty(); }
        protected override void OnDisable() { if (graphic != null) graphic.SetVerticesDirty(); }
    }

    public class Shadow : BaseMeshEffect { public override void ModifyMesh(VertexHelper vh) { } }

    public class Outline : Shadow { }
}
