/*
 * Draws an outline behind a Spine skeleton by capturing the skeleton into an off-screen texture
 * and showing that texture on a quad through a material copied from outlineTemplate. Each render
 * measures the mesh bounds on screen and pads them by the outline width. It draws the skeleton's
 * own mesh, materials and property block into a render texture covering exactly that rectangle. It
 * then places a quad in a child object over the same screen rectangle and hands the texture and a
 * width in texture pixels to the outline material. Rendering runs on enable, every LateUpdate and
 * whenever Spine rebuilds the mesh; any missing piece hides the quad instead.
 */
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;

[DisallowMultipleComponent]
[RequireComponent(typeof(SkeletonAnimation))]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
public sealed class SupervisorSkeletonOutline : MonoBehaviour
{
    /// <summary>
    /// Captures whose average camera depth is at or below this, at or behind the camera, are
    /// skipped.
    /// </summary>
    private const float MinDepth = 0.0001f;
    /// <summary>
    /// Extra margin beyond the outline width so the outline is not cut off at the texture edge.
    /// </summary>
    private const float CapturePaddingPixels = 2f;
    /// <summary>
    /// Cap on each render texture side; larger screen rectangles are scaled down to fit.
    /// </summary>
    private const int MaxRenderTextureSize = 2048;

    /// <summary>
    /// Added to the source renderer's sorting order; the default -1 draws the outline just before
    /// the skeleton in the same sorting layer.
    /// </summary>
    [SerializeField]
    private int sortingOrderOffset = -1;

    [SerializeField]
    private float outlineWidthPixels = 5f;

    [SerializeField]
    private Vector3 outlineLocalOffset = Vector3.zero;

    /// <summary>
    /// Copied per instance in CreateOutlineObject, so texture and width settings never change the
    /// template asset.
    /// </summary>
    [SerializeField]
    private Material outlineTemplate;

    /// <summary>
    /// Reused every render to avoid allocating a new material list.
    /// </summary>
    private readonly List<Material> sourceMaterials = new(4);
    private readonly Vector3[] quadVertices = new Vector3[4];

    private SkeletonAnimation sourceSkeleton;
    private MeshFilter sourceMeshFilter;
    private MeshRenderer sourceMeshRenderer;

    private GameObject outlineObject;
    private MeshFilter outlineMeshFilter;
    private MeshRenderer outlineMeshRenderer;
    private Mesh outlineQuadMesh;
    private Material outlineMaterial;

    private RenderTexture renderTexture;
    private UnityEngine.Rendering.CommandBuffer commandBuffer;
    private MaterialPropertyBlock propertyBlock;

    private static readonly int BaseMapId = Shader.PropertyToID("_BaseMap");
    private static readonly int MainTexId = Shader.PropertyToID("_MainTex");
    private static readonly int OutlineWidthId = Shader.PropertyToID("_OutlineWidth");
    private static readonly int OutlineReferenceTexWidthId = Shader.PropertyToID("_OutlineReferenceTexWidth");

    /// <summary>
    /// Order matches quadVertices in UpdateOutlineQuad (bottom-left, top-left, bottom-right,
    /// top-right), so uv (0,0) lands on the ScreenMin corner of the capture.
    /// </summary>
    private static readonly Vector2[] QuadUv =
    {
        new(0f, 0f),
        new(0f, 1f),
        new(1f, 0f),
        new(1f, 1f)
    };

    /// <summary>
    /// Two triangles, 0-1-2 and 2-1-3, covering the quad.
    /// </summary>
    private static readonly int[] QuadTriangles =
    {
        0,
        1,
        2,
        2,
        1,
        3
    };

    private static readonly Vector3[] QuadNormals =
    {
        -Vector3.forward,
        -Vector3.forward,
        -Vector3.forward,
        -Vector3.forward
    };

    /// <summary>
    /// Opaque white so vertex colour leaves the outline material's output untinted.
    /// </summary>
    private static readonly Color32[] QuadColors =
    {
        new Color32(255, 255, 255, 255),
        new Color32(255, 255, 255, 255),
        new Color32(255, 255, 255, 255),
        new Color32(255, 255, 255, 255)
    };

    private void Awake()
    {
        EnsureInitialized();
    }

    private void OnEnable()
    {
        // EnsureInitialized is idempotent, so the repeat call after Awake only fills in whatever
        // is still missing.
        EnsureInitialized();
        SubscribeEvents();
        // Renders at once so the outline is already correct on the first enabled frame.
        RenderOutline(Camera.main);
    }

    private void OnDisable()
    {
        UnsubscribeEvents();
        // Material, mesh and child object are kept for a later re-enable; only the texture is
        // given back.
        SetOutlineVisible(false);
        ReleaseRenderTexture();
    }

    private void OnDestroy()
    {
        UnsubscribeEvents();
        // The texture is released before the material is destroyed so its texture slots can still
        // be cleared.
        ReleaseRenderTexture();
        ReleaseOutlineMaterial();
        ReleaseOutlineMesh();
        ReleaseCommandBuffer();
        DestroyOutlineObject();
    }

    private void LateUpdate()
    {
        // Together with HandleMeshAndMaterialsUpdated this can render twice in one frame; each
        // pass redraws the whole capture.
        RenderOutline(Camera.main);
    }

    private void EnsureInitialized()
    {
        if (sourceSkeleton == null)
        {
            TryGetComponent(out sourceSkeleton);
        }

        if (sourceMeshFilter == null)
        {
            TryGetComponent(out sourceMeshFilter);
        }

        if (sourceMeshRenderer == null)
        {
            TryGetComponent(out sourceMeshRenderer);
        }

        commandBuffer ??= new UnityEngine.Rendering.CommandBuffer
        {
            name = $"{name}_OutlineCapture"
        };

        propertyBlock ??= new MaterialPropertyBlock();

        // The child object is created only once a template and renderer exist; assigning a
        // template later makes the next RenderOutline create it.
        if (outlineObject == null && outlineTemplate != null && sourceMeshRenderer != null)
        {
            CreateOutlineObject();
        }
    }

    private void SubscribeEvents()
    {
        if (sourceSkeleton == null)
            return;

        // Removing first keeps repeated OnEnable calls from stacking the same handler.
        sourceSkeleton.OnMeshAndMaterialsUpdated -= HandleMeshAndMaterialsUpdated;
        sourceSkeleton.OnMeshAndMaterialsUpdated += HandleMeshAndMaterialsUpdated;
    }

    private void UnsubscribeEvents()
    {
        if (sourceSkeleton == null)
            return;

        sourceSkeleton.OnMeshAndMaterialsUpdated -= HandleMeshAndMaterialsUpdated;
    }

    private void HandleMeshAndMaterialsUpdated(SkeletonRenderer _)
    {
        RenderOutline(Camera.main);
    }

    private void CreateOutlineObject()
    {
        outlineObject = new GameObject("Outline")
        {
            layer = gameObject.layer
        };

        outlineObject.transform.SetParent(transform, false);

        outlineMeshFilter = outlineObject.AddComponent<MeshFilter>();
        outlineMeshRenderer = outlineObject.AddComponent<MeshRenderer>();

        outlineMeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        outlineMeshRenderer.receiveShadows = false;
        outlineMeshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
        outlineMeshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        outlineMeshRenderer.allowOcclusionWhenDynamic = false;

        outlineQuadMesh = new Mesh
        {
            name = $"{name}_OutlineQuad"
        };
        outlineQuadMesh.MarkDynamic();

        outlineMeshFilter.sharedMesh = outlineQuadMesh;

        outlineMaterial = new Material(outlineTemplate);
        outlineMeshRenderer.sharedMaterial = outlineMaterial;
    }

    private void RenderOutline(Camera targetCamera)
    {
        EnsureInitialized();

        // Every failed check below hides the quad, so a stale capture is never left on screen.
        if (outlineTemplate == null || sourceMeshFilter == null || sourceMeshRenderer == null || outlineMeshFilter == null || outlineMeshRenderer == null || outlineMaterial == null)
        {
            SetOutlineVisible(false);
            return;
        }

        if (outlineWidthPixels <= 0f || !sourceMeshRenderer.enabled)
        {
            SetOutlineVisible(false);
            return;
        }

        var sourceMesh = sourceMeshFilter.sharedMesh;
        if (sourceMesh == null || targetCamera == null)
        {
            SetOutlineVisible(false);
            return;
        }

        if (!TryBuildCaptureData(sourceMesh, targetCamera, out var captureData))
        {
            SetOutlineVisible(false);
            return;
        }

        // Order matters: the texture must exist before the skeleton is drawn into it, and the quad
        // and material use its final size.
        ApplyRendererSettings();
        PrepareRenderTexture(captureData);
        RenderSourceSkeleton(sourceMesh, captureData);
        UpdateOutlineQuad(captureData);
        ApplyOutlineMaterialProperties(captureData);
        SetOutlineVisible(true);
    }

    private void ApplyRendererSettings()
    {
        // Reset every render because quad vertices are computed in this child's local space via
        // InverseTransformPoint.
        outlineObject.transform.localPosition = outlineLocalOffset;
        outlineObject.transform.localRotation = Quaternion.identity;
        outlineObject.transform.localScale = Vector3.one;

        outlineMeshRenderer.sortingLayerID = sourceMeshRenderer.sortingLayerID;
        outlineMeshRenderer.sortingOrder = sourceMeshRenderer.sortingOrder + sortingOrderOffset;
    }

    private bool TryBuildCaptureData(Mesh sourceMesh, Camera targetCamera, out CaptureData captureData)
    {
        captureData = default;

        // Uses four of the bounds corners; zero-sized bounds give no capture.
        var localBounds = sourceMesh.bounds;
        var localSize = localBounds.size;
        if (localSize.sqrMagnitude <= 0f)
            return false;

        var min = localBounds.min;
        var max = localBounds.max;

        var worldCorners = new[]
        {
            transform.TransformPoint(min),
            transform.TransformPoint(new Vector3(min.x, max.y, min.z)),
            transform.TransformPoint(new Vector3(max.x, min.y, min.z)),
            transform.TransformPoint(max)
        };

        var cornerA = targetCamera.WorldToScreenPoint(worldCorners[0]);
        var cornerB = targetCamera.WorldToScreenPoint(worldCorners[1]);
        var cornerC = targetCamera.WorldToScreenPoint(worldCorners[2]);
        var cornerD = targetCamera.WorldToScreenPoint(worldCorners[3]);

        // Distance from the camera used later to place the quad back in the world.
        var averageDepth = (cornerA.z + cornerB.z + cornerC.z + cornerD.z) * 0.25f;
        if (averageDepth <= MinDepth)
            return false;

        // The Vector3 screen points convert to Vector2 here, dropping depth.
        var screenMin = Vector2.Min(cornerA, Vector2.Min(cornerB, Vector2.Min(cornerC, cornerD)));
        var screenMax = Vector2.Max(cornerA, Vector2.Max(cornerB, Vector2.Max(cornerC, cornerD)));

        // Example: corners spanning screen (100,200)-(300,500) with width 5 and padding 2 give min
        // (93,193), max (307,507), a 214x314 rectangle and downScale (1,1); a 4096-wide rectangle
        // would give x downscale 0.5.
        var paddedWidth = outlineWidthPixels + CapturePaddingPixels;
        screenMin.x = Mathf.Floor(screenMin.x - paddedWidth);
        screenMin.y = Mathf.Floor(screenMin.y - paddedWidth);
        screenMax.x = Mathf.Ceil(screenMax.x + paddedWidth);
        screenMax.y = Mathf.Ceil(screenMax.y + paddedWidth);

        var screenWidth = Mathf.Max(1f, screenMax.x - screenMin.x);
        var screenHeight = Mathf.Max(1f, screenMax.y - screenMin.y);
        var downScale = new Vector2(
            Mathf.Min(1f, MaxRenderTextureSize / screenWidth),
            Mathf.Min(1f, MaxRenderTextureSize / screenHeight));

        captureData = new CaptureData
        {
            Camera = targetCamera,
            ScreenMin = screenMin,
            ScreenMax = screenMax,
            DownScale = downScale,
            AverageDepth = averageDepth
        };

        return true;
    }

    private void PrepareRenderTexture(CaptureData captureData)
    {
        // For the 214x314 example this is a 214x314 texture; a matching size keeps the current
        // texture.
        var width = Mathf.Max(1, Mathf.CeilToInt((captureData.ScreenMax.x - captureData.ScreenMin.x) * captureData.DownScale.x));
        var height = Mathf.Max(1, Mathf.CeilToInt((captureData.ScreenMax.y - captureData.ScreenMin.y) * captureData.DownScale.y));

        if (renderTexture != null && renderTexture.width == width && renderTexture.height == height)
            return;

        ReleaseRenderTexture();

        // No depth buffer. Point filtering keeps captured texels unblended, and clamping stops
        // edge samples from wrapping.
        renderTexture = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.ARGB32);
        renderTexture.name = $"{name}_OutlineRT";
        renderTexture.filterMode = FilterMode.Point;
        renderTexture.wrapMode = TextureWrapMode.Clamp;
    }

    private void RenderSourceSkeleton(Mesh sourceMesh, CaptureData captureData)
    {
        commandBuffer.Clear();

        commandBuffer.SetRenderTarget(renderTexture);
        commandBuffer.ClearRenderTarget(true, true, Color.clear);
        // Uses the camera's own matrices so the capture matches what the camera shows on screen.
        commandBuffer.SetProjectionMatrix(captureData.Camera.projectionMatrix);
        commandBuffer.SetViewMatrix(captureData.Camera.worldToCameraMatrix);

        // Offsetting the full-camera viewport by -ScreenMin puts the padded rectangle's corner at
        // texture pixel (0,0); with min (93,193) a vertex at screen (93,193) lands at (0,0), and
        // everything outside the texture is clipped.
        var viewport = new Rect(
            -captureData.ScreenMin.x * captureData.DownScale.x,
            -captureData.ScreenMin.y * captureData.DownScale.y,
            captureData.Camera.pixelRect.width * captureData.DownScale.x,
            captureData.Camera.pixelRect.height * captureData.DownScale.y);

        commandBuffer.SetViewport(viewport);

        sourceMaterials.Clear();
        sourceMeshRenderer.GetSharedMaterials(sourceMaterials);
        // Taking the source renderer's shared materials and property block draws the capture with
        // the same shaders, textures and per-renderer overrides as the visible skeleton.
        sourceMeshRenderer.GetPropertyBlock(propertyBlock);

        // Only submeshes that have both a material and a mesh entry are drawn, offset by the
        // renderer's submesh start index; null materials are skipped.
        var materialCount = Mathf.Min(sourceMaterials.Count, sourceMesh.subMeshCount);
        var subMeshStart = sourceMeshRenderer.subMeshStartIndex;
        var localToWorld = transform.localToWorldMatrix;

        for (var index = 0; index < materialCount; index++)
        {
            var material = sourceMaterials[index];
            if (material == null)
                continue;

            commandBuffer.DrawMesh(sourceMesh, localToWorld, material, subMeshStart + index, 0, propertyBlock);
        }

        // Runs the commands now, so the texture is filled before the quad and material are
        // updated.
        Graphics.ExecuteCommandBuffer(commandBuffer);
    }

    private void UpdateOutlineQuad(CaptureData captureData)
    {
        var screenBottomLeft = new Vector3(captureData.ScreenMin.x, captureData.ScreenMin.y, captureData.AverageDepth);
        var screenTopLeft = new Vector3(captureData.ScreenMin.x, captureData.ScreenMax.y, captureData.AverageDepth);
        var screenBottomRight = new Vector3(captureData.ScreenMax.x, captureData.ScreenMin.y, captureData.AverageDepth);
        var screenTopRight = new Vector3(captureData.ScreenMax.x, captureData.ScreenMax.y, captureData.AverageDepth);

        // Screen corners are turned back into world points at the average depth, then into
        // child-local space, so the quad covers exactly the captured rectangle.
        quadVertices[0] = outlineObject.transform.InverseTransformPoint(captureData.Camera.ScreenToWorldPoint(screenBottomLeft));
        quadVertices[1] = outlineObject.transform.InverseTransformPoint(captureData.Camera.ScreenToWorldPoint(screenTopLeft));
        quadVertices[2] = outlineObject.transform.InverseTransformPoint(captureData.Camera.ScreenToWorldPoint(screenBottomRight));
        quadVertices[3] = outlineObject.transform.InverseTransformPoint(captureData.Camera.ScreenToWorldPoint(screenTopRight));

        // Clearing first lets the new vertex set be assigned without clashing with the old
        // triangles.
        outlineQuadMesh.Clear();
        outlineQuadMesh.vertices = quadVertices;
        outlineQuadMesh.uv = QuadUv;
        outlineQuadMesh.triangles = QuadTriangles;
        outlineQuadMesh.normals = QuadNormals;
        outlineQuadMesh.colors32 = QuadColors;
        // Keeps the renderer's culling bounds matching the moved quad.
        outlineQuadMesh.RecalculateBounds();
    }

    private void ApplyOutlineMaterialProperties(CaptureData captureData)
    {
        // The smaller axis scale is used; width 5 with downScale (0.5,1) gives 2.5 texture pixels.
        var averageDownScale = Mathf.Min(captureData.DownScale.x, captureData.DownScale.y);
        var outlineWidthInCaptureSpace = Mathf.Max(0f, outlineWidthPixels * averageDownScale);

        outlineMaterial.SetFloat(OutlineWidthId, outlineWidthInCaptureSpace);

        // The texture goes to whichever of the two common main-texture properties the shader
        // declares.
        if (outlineMaterial.HasProperty(BaseMapId))
        {
            outlineMaterial.SetTexture(BaseMapId, renderTexture);
        }

        if (outlineMaterial.HasProperty(MainTexId))
        {
            outlineMaterial.SetTexture(MainTexId, renderTexture);
        }

        if (outlineMaterial.HasProperty(OutlineReferenceTexWidthId))
        {
            outlineMaterial.SetFloat(OutlineReferenceTexWidthId, renderTexture.width);
        }
    }

    private void SetOutlineVisible(bool visible)
    {
        if (outlineMeshRenderer != null)
        {
            outlineMeshRenderer.enabled = visible;
        }
    }

    private void ReleaseRenderTexture()
    {
        // Slots are emptied first so the material does not keep a temporary texture that has been
        // handed back.
        if (outlineMaterial != null)
        {
            if (outlineMaterial.HasProperty(BaseMapId))
            {
                outlineMaterial.SetTexture(BaseMapId, null);
            }

            if (outlineMaterial.HasProperty(MainTexId))
            {
                outlineMaterial.SetTexture(MainTexId, null);
            }
        }

        if (renderTexture == null)
            return;

        RenderTexture.ReleaseTemporary(renderTexture);
        renderTexture = null;
    }

    private void ReleaseOutlineMaterial()
    {
        if (outlineMaterial == null)
            return;

        // Destroy is not allowed outside play mode, so edit-mode teardown uses DestroyImmediate.
        if (Application.isPlaying)
        {
            Destroy(outlineMaterial);
        }
        else
        {
            DestroyImmediate(outlineMaterial);
        }

        outlineMaterial = null;
    }

    private void ReleaseOutlineMesh()
    {
        if (outlineQuadMesh == null)
            return;

        if (Application.isPlaying)
        {
            Destroy(outlineQuadMesh);
        }
        else
        {
            DestroyImmediate(outlineQuadMesh);
        }

        outlineQuadMesh = null;
    }

    private void ReleaseCommandBuffer()
    {
        if (commandBuffer == null)
            return;

        commandBuffer.Release();
        commandBuffer = null;
    }

    private void DestroyOutlineObject()
    {
        if (outlineObject == null)
            return;

        if (Application.isPlaying)
        {
            Destroy(outlineObject);
        }
        else
        {
            DestroyImmediate(outlineObject);
        }

        outlineObject = null;
        // These components lived on the destroyed object; clearing them lets EnsureInitialized
        // recreate the whole outline.
        outlineMeshFilter = null;
        outlineMeshRenderer = null;
    }

    /// <summary>
    /// Per-render capture description: padded pixel rectangle, per-axis scale factor of at most 1
    /// and average depth.
    /// </summary>
    private struct CaptureData
    {
        public Camera Camera;
        public Vector2 ScreenMin;
        public Vector2 ScreenMax;
        public Vector2 DownScale;
        public float AverageDepth;
    }
}
