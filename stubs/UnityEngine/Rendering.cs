// Stand-in for Unity (UnityEngine): Camera, Canvas, CanvasGroup, renderers and meshes — they keep what is set; the camera converts coordinates with a plain projection.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    [Flags] public enum AdditionalCanvasShaderChannels { None = 0, TexCoord1 = 1, TexCoord2 = 2, TexCoord3 = 4, Normal = 8, Tangent = 16 }

    public sealed class Camera : Behaviour
    {
        public enum MonoOrStereoscopicEye { Left, Right, Mono }
        public static Camera main
        {
            get
            {
                foreach (var go in GameObject.s_All)
                    if (go.tag == "MainCamera" && go.activeInHierarchy && go.FindComponent(typeof(Camera)) is Camera c && c.enabled) return c;
                return null;
            }
        }
        public static Camera current => main;
        public static Camera[] allCameras => FindObjectsOfType<Camera>();
        public static int allCamerasCount => allCameras.Length;
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0);
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public RenderTexture targetTexture { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public bool allowHDR { get; set; }
        public bool allowMSAA { get; set; }
        public bool useOcclusionCulling { get; set; }
        public TransparencySortMode transparencySortMode { get; set; }
        public Vector3 transparencySortAxis { get; set; } = Vector3.forward;
        public int pixelWidth => targetTexture != null ? targetTexture.width : (int)(Screen.width * rect.width);
        public int pixelHeight => targetTexture != null ? targetTexture.height : (int)(Screen.height * rect.height);
        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, pixelWidth, pixelHeight);
        float m_Aspect = -1;
        public float aspect { get => m_Aspect > 0 ? m_Aspect : pixelHeight == 0 ? 1 : (float)pixelWidth / pixelHeight; set => m_Aspect = value; }
        public void ResetAspect() => m_Aspect = -1;
        /// <summary>
        /// Does nothing in this stub, unlike Unity, where Render draws the camera's view into its
        /// target at once.
        /// </summary>
        public void Render() { }
        public Matrix4x4 worldToCameraMatrix => Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, -1)) * transform.worldToLocalMatrix;
        /// <summary>
        /// A perspective camera gets the identity matrix in this stub, unlike Unity, which builds a
        /// perspective projection from fieldOfView, aspect and the clip planes; the setter also
        /// ignores its value, where Unity keeps the assigned matrix until ResetProjectionMatrix.
        /// </summary>
        public Matrix4x4 projectionMatrix
        {
            get
            {
                float h = orthographicSize, w = h * aspect;
                return orthographic ? Matrix4x4.Ortho(-w, w, -h, h, nearClipPlane, farClipPlane) : Matrix4x4.identity;
            }
            set { }
        }

        // viewport (0..1 over the camera, z = distance along the view) <-> world, by the camera's own pose (scale ignored)
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float hh = orthographic ? orthographicSize : l.z * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            if (hh == 0) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(l.x / (2 * hh * aspect) + 0.5f, l.y / (2 * hh) + 0.5f, l.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float hh = orthographic ? orthographicSize : v.z * MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            var l = new Vector3((v.x - 0.5f) * 2 * hh * aspect, (v.y - 0.5f) * 2 * hh, v.z);
            return transform.position + transform.rotation * l;
        }
        public Vector3 ViewportToScreenPoint(Vector3 v) { var r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { var r = pixelRect; return new Vector3(r.width == 0 ? 0 : (s.x - r.x) / r.width, r.height == 0 ? 0 : (s.y - r.y) / r.height, s.z); }
        public Vector3 WorldToScreenPoint(Vector3 p) => ViewportToScreenPoint(WorldToViewportPoint(p));
        public Vector3 WorldToScreenPoint(Vector3 p, MonoOrStereoscopicEye eye) => WorldToScreenPoint(p);
        public Vector3 ScreenToWorldPoint(Vector3 s) => ViewportToWorldPoint(ScreenToViewportPoint(s));
        public Ray ScreenPointToRay(Vector3 s) => ViewportPointToRay(ScreenToViewportPoint(s));
        public Ray ViewportPointToRay(Vector3 v)
        {
            if (orthographic) return new Ray(ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)), transform.forward);
            return new Ray(transform.position, ViewportToWorldPoint(new Vector3(v.x, v.y, 1f)) - transform.position);
        }
        /// <summary>
        /// Copies only projection, clip planes, culling mask, viewport rect and pose in this stub,
        /// while Unity's CopyFrom copies all camera settings, such as clear flags, background
        /// color, depth and target texture.
        /// </summary>
        public void CopyFrom(Camera other)
        {
            orthographic = other.orthographic; orthographicSize = other.orthographicSize; fieldOfView = other.fieldOfView;
            nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; cullingMask = other.cullingMask; rect = other.rect;
            transform.position = other.transform.position; transform.rotation = other.transform.rotation;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public float scaleFactor { get; set; } = 1f;
        public float referencePixelsPerUnit { get; set; } = 100f;
        public bool pixelPerfect { get; set; }
        public bool overrideSorting { get; set; }
        public bool overridePixelPerfect { get; set; }
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get => SortingLayer.IDToName(sortingLayerID); set => sortingLayerID = SortingLayer.NameToID(value); }
        public int renderOrder => sortingOrder;
        public int targetDisplay { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
        public bool isRootCanvas => rootCanvas == this;
        public Canvas rootCanvas
        {
            get
            {
                Canvas root = this;
                for (var t = transform.parent; t != null; t = t.parent)
                    if (t.gameObject.FindComponent(typeof(Canvas)) is Canvas c && c != null) root = c;
                return root;
            }
        }
        public Rect pixelRect => new Rect(0, 0, Screen.width, Screen.height);
        public static void ForceUpdateCanvases() => willRenderCanvases?.Invoke();
        public delegate void WillRenderCanvases();
        public static event WillRenderCanvases willRenderCanvases;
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
        public bool cullTransparentMesh { get; set; }
        public int materialCount { get; set; }
        /// <summary>
        /// hasMoved and absoluteDepth are fixed values here, and the mesh, material, texture and
        /// clipping setters below keep nothing, unlike Unity, where they feed what the canvas
        /// draws.
        /// </summary>
        public bool hasMoved => false;
        public int absoluteDepth => 0;
        public void SetColor(Color color) => m_Color = color;
        public Color GetColor() => m_Color;
        public void SetAlpha(float alpha) => m_Color.a = alpha;
        public float GetAlpha() => m_Color.a;
        public void SetMaterial(Material material, int index) { }
        public void SetMaterial(Material material, Texture texture) { }
        public void SetTexture(Texture texture) { }
        public void SetMesh(Mesh mesh) { }
        public void Clear() { }
        public void EnableRectClipping(Rect rect) { }
        public void DisableRectClipping() { }
    }

    public struct SortingLayer
    {
        static readonly List<string> s_Names = new List<string> { "Default" };
        public int id => 0;
        public static int NameToID(string name) { if (name == null) return 0; int i = s_Names.IndexOf(name); if (i < 0) { s_Names.Add(name); i = s_Names.Count - 1; } return i; }
        public static string IDToName(int id) => id >= 0 && id < s_Names.Count ? s_Names[id] : "";
        public static int GetLayerValueFromID(int id) => id;
        public static int GetLayerValueFromName(string name) => NameToID(name);
    }

    public struct LayerMask
    {
        static readonly string[] s_Names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
        public static int NameToLayer(string layerName) => Array.IndexOf(s_Names, layerName);
        public static string LayerToName(int layer) => layer >= 0 && layer < s_Names.Length ? s_Names[layer] : "";
        public static int GetMask(params string[] layerNames) { int m = 0; foreach (var n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
    }

    public enum TransparencySortMode { Default, Perspective, Orthographic, CustomAxis }

    public class Renderer : Component
    {
        bool m_Enabled = true;
        Material[] m_Shared = new Material[1];
        public bool enabled { get => m_Enabled; set => m_Enabled = value; }
        /// <summary>
        /// True whenever the renderer is enabled and its object active in the hierarchy; in Unity
        /// isVisible is true only while some camera sees the renderer.
        /// </summary>
        public bool isVisible => m_Enabled && gameObject.activeInHierarchy;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get => SortingLayer.IDToName(sortingLayerID); set => sortingLayerID = SortingLayer.NameToID(value); }
        public int rendererPriority { get; set; }
        public bool receiveShadows { get; set; } = true;
        public bool allowOcclusionWhenDynamic { get; set; } = true;
        public ShadowCastingMode shadowCastingMode { get; set; }
        public LightProbeUsage lightProbeUsage { get; set; }
        public ReflectionProbeUsage reflectionProbeUsage { get; set; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public Material sharedMaterial { get => m_Shared.Length > 0 ? m_Shared[0] : null; set { if (m_Shared.Length == 0) m_Shared = new Material[1]; m_Shared[0] = value; } }
        public Material[] sharedMaterials { get => (Material[])m_Shared.Clone(); set => m_Shared = (Material[])value.Clone(); }
        // as in the engine, reading material gives this renderer its own copy
        public Material material
        {
            get { var m = sharedMaterial; if (m != null && !m.name.EndsWith(" (Instance)")) { m = new Material(m) { name = m.name + " (Instance)" }; sharedMaterial = m; } return m; }
            set => sharedMaterial = value;
        }
        /// <summary>
        /// Reading material gives an own copy of the first material only, unlike Unity, where
        /// reading materials copies every shared material.
        /// </summary>
        public Material[] materials { get { var _ = material; return sharedMaterials; } set => sharedMaterials = value; }
        public void GetSharedMaterials(List<Material> m) { m.Clear(); m.AddRange(m_Shared); }
        MaterialPropertyBlock m_Block;
        public void SetPropertyBlock(MaterialPropertyBlock properties) => m_Block = properties;
        public void GetPropertyBlock(MaterialPropertyBlock dest)
        {
            dest.Clear();
            if (m_Block != null) foreach (var kv in m_Block.m_Values) dest.m_Values[kv.Key] = kv.Value;
        }
        public bool HasPropertyBlock() => m_Block != null && !m_Block.isEmpty;
    }

    public sealed class SpriteRenderer : Renderer
    {
        // as in the engine, a sprite renderer starts with the default sprite material
        public SpriteRenderer() { sharedMaterial = new Material(Shader.Find("Sprites/Default")) { name = "Sprites-Default" }; }
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public SpriteDrawMode drawMode { get; set; }
        public SpriteMaskInteraction maskInteraction { get; set; }
        Vector2? m_Size;
        public Vector2 size { get => m_Size ?? (sprite != null ? sprite.rect.size / sprite.pixelsPerUnit : Vector2.zero); set => m_Size = value; }
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return base.bounds;
                var b = sprite.bounds; var s = transform.lossyScale;
                return new Bounds(transform.TransformPoint(b.center), Vector3.Scale(b.size, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z))));
            }
        }
    }
    public sealed class MeshRenderer : Renderer
    {
        public int subMeshStartIndex { get; set; }
        public Mesh additionalVertexStreams { get; set; }
    }
    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public bool updateWhenOffscreen { get; set; }
    }
    public sealed class LineRenderer : Renderer
    {
        Vector3[] m_Points = new Vector3[0];
        public int positionCount { get => m_Points.Length; set => Array.Resize(ref m_Points, value); }
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public bool useWorldSpace { get; set; } = true;
        public void SetPosition(int index, Vector3 position) => m_Points[index] = position;
        public Vector3 GetPosition(int index) => m_Points[index];
        public void SetPositions(Vector3[] positions) => m_Points = (Vector3[])positions.Clone();
    }
    public sealed class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
        /// <summary>
        /// Returns the shared mesh itself and creates one only when none is set, unlike Unity,
        /// where reading mesh gives the object its own copy of a shared mesh.
        /// </summary>
        public Mesh mesh { get => sharedMesh ??= new Mesh(); set => sharedMesh = value; }
    }

    public sealed class Mesh : Object
    {
        /// <summary>
        /// The arrays are stored and handed out as they are, so changing a returned array changes
        /// the mesh; in Unity each read returns a copy.
        /// </summary>
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public int subMeshCount { get; set; } = 1;
        public int vertexCount => vertices.Length;
        public Bounds bounds { get; set; }
        public void Clear() => Clear(true);
        /// <summary>
        /// Ignores keepVertexLayout and leaves tangents and uv2 in place, unlike Unity, where Clear
        /// removes all vertex data and triangles.
        /// </summary>
        public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; normals = new Vector3[0]; uv = new Vector2[0]; colors32 = new Color32[0]; colors = new Color[0]; triangles = new int[0]; }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLongerReadable) { }
        /// <summary>
        /// Both recalculations are empty in this stub, so normals and tangents stay as set; Unity
        /// computes them from the triangles.
        /// </summary>
        public void RecalculateNormals() { }
        public void RecalculateTangents() { }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = default; return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (var v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        public void SetVertices(List<Vector3> inVertices) => vertices = inVertices.ToArray();
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
        public void SetColors(List<Color32> inColors) => colors32 = inColors.ToArray();
        public void SetColors(List<Color> inColors) => colors = inColors.ToArray();
        /// <summary>
        /// The submesh index is ignored, so all submeshes share one triangle array, and
        /// GetTriangles returns it for any index; Unity keeps indices per submesh.
        /// </summary>
        public void SetTriangles(int[] t, int submesh) => triangles = t;
        public void SetTriangles(List<int> t, int submesh) => triangles = t.ToArray();
        public void SetNormals(List<Vector3> inNormals) => normals = inNormals.ToArray();
        public int[] GetTriangles(int submesh) => triangles;
    }

    public static class Graphics
    {
        // nothing is rendered: the destination keeps its content
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass = -1) { }
        public static void Blit(Texture source, Material mat, int pass = -1) { }
        public static void Blit(Texture source, RenderTexture dest, Vector2 scale, Vector2 offset) { }
        public static void ExecuteCommandBuffer(CommandBuffer buffer) { }
        public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawRay(Vector3 from, Vector3 direction) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
        public static void DrawSphere(Vector3 center, float radius) { }
        public static void DrawIcon(Vector3 center, string name) { }
    }

    public static class RectTransformUtility
    {
        // overlay canvases (no camera) lie in screen space: the ray comes straight from the screen point
        static Ray RayFor(Camera cam, Vector2 screenPoint) => cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward) : cam.ScreenPointToRay(screenPoint);
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector2.zero;
            var ray = RayFor(cam, screenPoint);
            var plane = new Plane(rect.rotation * Vector3.back, rect.position);
            if (!plane.Raycast(ray, out float d) && d == 0) return false;
            worldPoint = ray.GetPoint(d);
            return true;
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var w)) return false;
            localPoint = rect.InverseTransformPoint(w);
            return true;
        }
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint) => RectangleContainsScreenPoint(rect, screenPoint, null);
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var l) && rect.rect.Contains(l);
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
        /// <summary>
        /// Both return their input unchanged, unlike Unity, which snaps to whole pixels when the
        /// canvas is pixel perfect.
        /// </summary>
        public static Vector2 PixelAdjustPoint(Vector2 point, Transform elementTransform, Canvas canvas) => point;
        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas) => rectTransform.rect;
        public static Bounds CalculateRelativeRectTransformBounds(Transform root, Transform child)
        {
            var corners = new Vector3[4];
            var b = new Bounds();
            bool first = true;
            foreach (var rt in child.GetComponentsInChildren<RectTransform>())
            {
                rt.GetWorldCorners(corners);
                foreach (var c in corners) { var p = root.InverseTransformPoint(c); if (first) { b = new Bounds(p, Vector3.zero); first = false; } else b.Encapsulate(p); }
            }
            return b;
        }
        public static Bounds CalculateRelativeRectTransformBounds(Transform trans) => CalculateRelativeRectTransformBounds(trans, trans);
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum LightProbeUsage { Off, BlendProbes, UseProxyVolume = 4, CustomProvided = 8 }
    public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }

    public sealed class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get => SortingLayer.IDToName(sortingLayerID); set => sortingLayerID = SortingLayer.NameToID(value); }
    }

    public struct RenderTargetIdentifier
    {
        readonly Texture m_Texture;
        public RenderTargetIdentifier(Texture tex) { m_Texture = tex; }
        public static implicit operator RenderTargetIdentifier(Texture tex) => new RenderTargetIdentifier(tex);
    }

    public class CommandBuffer : IDisposable
    {
        public string name { get; set; } = "";
        public int sizeInBytes => 0;
        public void Clear() { }
        public void Release() { }
        public void Dispose() { }
        public void ClearRenderTarget(bool clearDepth, bool clearColor, Color backgroundColor, float depth = 1f) { }
        public void SetRenderTarget(RenderTargetIdentifier rt) { }
        public void SetViewMatrix(Matrix4x4 view) { }
        public void SetProjectionMatrix(Matrix4x4 proj) { }
        public void SetViewProjectionMatrices(Matrix4x4 view, Matrix4x4 proj) { }
        public void SetViewport(Rect pixelRect) { }
        public void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int submeshIndex = 0, int shaderPass = -1, MaterialPropertyBlock properties = null) { }
        public void DrawRenderer(Renderer renderer, Material material, int submeshIndex = 0, int shaderPass = -1) { }
        public void Blit(RenderTargetIdentifier source, RenderTargetIdentifier dest) { }
    }

    public static class GraphicsSettings
    {
        public static TransparencySortMode transparencySortMode { get; set; }
        public static Vector3 transparencySortAxis { get; set; } = Vector3.forward;
        public static object renderPipelineAsset { get; set; }
    }
}
