// Stand-in for spine-unity (Spine.Unity): the skeleton components. A component without a data asset gets
// the placeholder data (the art is missing); its animation state advances in the component's Update.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Spine.Unity
{
    public class AtlasAssetBase : ScriptableObject
    {
        Material _material;
        public Material PrimaryMaterial => _material ??= new Material((Shader)null) { name = name + " Material" };
    }

    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAssetBase[] atlasAssets = { CreateInstance<AtlasAssetBase>() };
        public float defaultMix;
        SkeletonData _data;
        AnimationStateData _stateData;

        /// <summary>The skeleton data; the exported file is missing art, so this is the placeholder data.</summary>
        public SkeletonData GetSkeletonData(bool quiet) => _data ??= new SkeletonData { Name = name };
        public AnimationStateData GetAnimationStateData() => _stateData ??= new AnimationStateData(GetSkeletonData(true)) { DefaultMix = defaultMix };
        public void Clear() { _data = null; _stateData = null; }
    }

    /// <summary>The skeleton and animation state shared by the components; made from the data asset on Initialize.</summary>
    sealed class SkeletonHost
    {
        internal Skeleton skeleton;
        internal AnimationState state;

        internal void Initialize(ref SkeletonDataAsset asset, string initialSkinName, bool overwrite)
        {
            if (skeleton != null && !overwrite) return;
            if (asset == null) asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            skeleton = new Skeleton(asset.GetSkeletonData(false));
            if (!string.IsNullOrEmpty(initialSkinName) && initialSkinName != "default") skeleton.SetSkin(initialSkinName);
            skeleton.SetToSetupPose();
            state = new AnimationState(asset.GetAnimationStateData());
        }
    }

    public delegate void SkeletonRendererDelegate(SkeletonRenderer skeletonRenderer);

    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        internal readonly SkeletonHost host = new SkeletonHost();
        public event SkeletonRendererDelegate OnMeshAndMaterialsUpdated;

        public SkeletonDataAsset SkeletonDataAsset => skeletonDataAsset;
        public bool valid => host.skeleton != null;
        public Skeleton skeleton { get { Initialize(false); return host.skeleton; } set => host.skeleton = value; }
        public Skeleton Skeleton => skeleton;

        public virtual void Initialize(bool overwrite, bool quiet = false) => host.Initialize(ref skeletonDataAsset, initialSkinName, overwrite);
        public virtual void ClearState() { host.state?.ClearTracks(); host.skeleton?.SetToSetupPose(); }

        public virtual void Awake() => Initialize(false);
        /// <summary>
        /// Only raises the event, even when there is no skeleton; spine-unity rebuilds the mesh
        /// first and skips all of it while the renderer is not valid.
        /// </summary>
        public virtual void LateUpdate() => OnMeshAndMaterialsUpdated?.Invoke(this);
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        public float timeScale = 1;
        public bool loop;
        public bool unscaledTime;

        public AnimationState state { get { Initialize(false); return host.state; } }
        public AnimationState AnimationState => state;

        public string AnimationName
        {
            get => state.GetCurrent(0)?.Animation?.Name;
            // Always restarts track 0 and throws for an unknown name; spine-unity leaves a
            // matching animation with the same loop flag playing and ignores names the data lacks.
            set { if (string.IsNullOrEmpty(value)) state.ClearTrack(0); else state.SetAnimation(0, value, loop); }
        }

        public virtual void Update() => Update(unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
        public virtual void Update(float deltaTime)
        {
            if (!valid) return;
            host.state.Update(deltaTime * timeScale);
            host.state.Apply(host.skeleton);
        }
    }

    public class SkeletonGraphic : MaskableGraphic
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public float timeScale = 1;
        public bool unscaledTime;
        public bool allowMultipleCanvasRenderers;
        readonly SkeletonHost host = new SkeletonHost();

        public SkeletonDataAsset SkeletonDataAsset => skeletonDataAsset;
        public bool IsValid => host.skeleton != null;
        public Skeleton Skeleton { get { Initialize(false); return host.skeleton; } set => host.skeleton = value; }
        public SkeletonData SkeletonData => Skeleton.Data;
        public AnimationState AnimationState { get { Initialize(false); return host.state; } }
        public Texture OverrideTexture { get; set; }
        /// <summary>
        /// Null unless OverrideTexture is set; spine-unity falls back to the atlas texture.
        /// </summary>
        public override Texture mainTexture => OverrideTexture;

        public virtual void Initialize(bool overwrite) => host.Initialize(ref skeletonDataAsset, initialSkinName, overwrite);
        public void Clear() { host.skeleton = null; host.state = null; }

        protected override void Awake() { base.Awake(); Initialize(false); }

        public virtual void Update() => Update(unscaledTime ? Time.unscaledDeltaTime : Time.deltaTime);
        public virtual void Update(float deltaTime)
        {
            if (!IsValid) return;
            host.state.Update(deltaTime * timeScale);
            host.state.Apply(host.skeleton);
        }
    }

    /// <summary>Draws one submesh of a SkeletonGraphic with several canvas renderers; nothing is drawn here.</summary>
    public class SkeletonSubmeshGraphic : MaskableGraphic { }

    /// <summary>Moves the root by the root bone's motion; the placeholder art has none.</summary>
    public class SkeletonRootMotion : MonoBehaviour { }

    /// <summary>Keeps this transform on a bone of a skeleton: at the skeleton's transform plus the bone's position.</summary>
    public class BoneFollower : MonoBehaviour
    {
        public SkeletonRenderer skeletonRenderer;
        public string boneName;
        [NonSerialized] public Bone bone;

        public bool SetBone(string name)
        {
            boneName = name;
            bone = skeletonRenderer != null && !string.IsNullOrEmpty(name) ? skeletonRenderer.skeleton.FindBone(name) : null;
            return bone != null;
        }

        public void Initialize() { bone = null; if (skeletonRenderer != null) SetBone(boneName); }

        public void LateUpdate()
        {
            if (skeletonRenderer == null) return;
            if (bone == null && !SetBone(boneName)) return;
            var t = skeletonRenderer.transform;
            // Only the position follows the bone; spine-unity's BoneFollower also turns to the
            // bone's rotation by default.
            transform.position = t.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0));
        }
    }

    public class BoneFollowerGraphic : MonoBehaviour
    {
        public SkeletonGraphic skeletonGraphic;
        public string boneName;
        [NonSerialized] public Bone bone;

        public bool SetBone(string name)
        {
            boneName = name;
            bone = skeletonGraphic != null && !string.IsNullOrEmpty(name) ? skeletonGraphic.Skeleton.FindBone(name) : null;
            return bone != null;
        }

        public void Initialize() { bone = null; if (skeletonGraphic != null) SetBone(boneName); }

        public void LateUpdate()
        {
            if (skeletonGraphic == null) return;
            if (bone == null && !SetBone(boneName)) return;
            var t = skeletonGraphic.transform;
            // Bone coordinates are used unscaled; spine-unity multiplies them by the graphic's
            // mesh scale, taken from the canvas's reference pixels per unit.
            transform.position = t.TransformPoint(new Vector3(bone.WorldX, bone.WorldY, 0));
        }
    }

    public static class SkeletonExtensions
    {
        /// <summary>The material an attachment is drawn with (set on remapped clones; none for the placeholder art).</summary>
        public static Material GetMaterial(this Attachment a) => a?.material;
        public static void SetLocalPosition(this Bone bone, Vector2 position) { bone.X = position.x; bone.Y = position.y; }
    }
}

namespace Spine.Unity.AttachmentTools
{
    public static class AttachmentCloneExtensions
    {
        /// <summary>A copy of the attachment drawn with the sprite; it gets its own copy of the source material.</summary>
        public static Attachment GetRemappedClone(this Attachment o, Sprite sprite, Material sourceMaterial, bool premultiplyAlpha = true,
            bool cloneMeshAsLinked = true, bool useOriginalRegionSize = false, bool pivotShiftsMeshUVCoords = true, bool useOriginalRegionScale = false,
            TextureFormat pmaCloneTextureFormat = TextureFormat.RGBA32, bool pmaCloneMipmaps = false)
        {
            var clone = o.Copy();
            clone.sprite = sprite;
            // Arguments after sourceMaterial are ignored and the sprite is only stored;
            // spine-unity fits the region and UVs to the sprite and by default makes a
            // premultiplied-alpha texture copy.
            clone.material = sourceMaterial == null ? null : new Material(sourceMaterial);
            return clone;
        }
    }

    public static class AtlasUtilities
    {
        /// <summary>Copies the skin; the repacked texture is a blank placeholder and the material a copy of the source.</summary>
        public static Skin GetRepackedSkin(this Skin o, string newName, Material materialPropertySource, out Material outputMaterial, out Texture2D outputTexture,
            int maxAtlasSize = 1024, int padding = 2, TextureFormat textureFormat = TextureFormat.RGBA32, bool mipmaps = false,
            bool useOriginalNonrenderables = true, bool clearCache = false)
        {
            var skin = new Skin(newName);
            skin.CopySkin(o);
            outputTexture = new Texture2D(2, 2, textureFormat, mipmaps);
            outputMaterial = materialPropertySource == null ? null : new Material(materialPropertySource) { mainTexture = outputTexture };
            return skin;
        }

        /// <summary>
        /// Does nothing; spine-unity frees the textures and materials its repacking has cached.
        /// </summary>
        public static void ClearCache() { }
    }
}
