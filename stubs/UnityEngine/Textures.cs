// Stand-in for Unity (UnityEngine): textures, sprites, materials and shaders — they keep what is set on them; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, R16 = 9, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, RGBAHalf = 17, RGBAFloat = 20, ETC_RGB4 = 34, ASTC_4x4 = 48 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, RGB565 = 4, ARGB4444 = 5, Default = 7, DefaultHDR = 9, ARGBFloat = 11, R8 = 16 }
    public enum RenderTextureReadWrite { Default, Linear, sRGB }
    public enum SpriteMeshType { FullRect, Tight }
    public enum SpriteDrawMode { Simple, Sliced, Tiled }
    public enum SpriteMaskInteraction { None, VisibleInsideMask, VisibleOutsideMask }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
        public float mipMapBias { get; set; }
        public Vector2 texelSize => new Vector2(width == 0 ? 0 : 1f / width, height == 0 ? 0 : 1f / height);
    }

    public class Texture2D : Texture
    {
        Color32[] m_Pixels;
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { Resize(width, height); format = textureFormat; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear) : this(width, height, textureFormat, mipChain) { }
        public static Texture2D whiteTexture { get { var t = new Texture2D(4, 4); t.SetPixels32(Fill(16, Color.white)); return t; } }
        public static Texture2D blackTexture => new Texture2D(4, 4);
        static Color32[] Fill(int n, Color32 c) { var a = new Color32[n]; Array.Fill(a, c); return a; }
        public bool Resize(int w, int h) { width = w; height = h; m_Pixels = new Color32[Math.Max(0, w * h)]; return true; }
        public bool Reinitialize(int w, int h) => Resize(w, h);
        public Color GetPixel(int x, int y) => m_Pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color c) => m_Pixels[Index(x, y)] = c;
        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge. Unity's GetPixel clamps or
        /// repeats them according to wrapMode. With Repeat, x = width reads column 0 in Unity but
        /// column width - 1 here.
        /// </summary>
        int Index(int x, int y) => Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1);
        public Color[] GetPixels() => Array.ConvertAll(m_Pixels, c => (Color)c);
        public Color32[] GetPixels32() => (Color32[])m_Pixels.Clone();
        public void SetPixels(Color[] colors) => m_Pixels = Array.ConvertAll(colors, c => (Color32)c);
        public void SetPixels32(Color32[] colors) => m_Pixels = (Color32[])colors.Clone();
        public void Apply() { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
        // nothing is rendered, so what is read back is blank
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true) { }
        public bool LoadImage(byte[] data) => LoadImage(data, false);
        /// <summary>
        /// Only a PNG is recognised, and only its size is read, leaving every pixel zeroed. Unity
        /// decodes the image data and also accepts JPG, which returns false here.
        /// </summary>
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            // PNG: width and height sit big-endian at bytes 16..23 of the IHDR chunk
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            Resize((data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19], (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23]);
            return true;
        }
        /// <summary>
        /// Both encoders always return an empty array, where Unity returns the encoded image bytes.
        /// </summary>
        public byte[] EncodeToPNG() => Array.Empty<byte>();
        public byte[] EncodeToJPG(int quality = 75) => Array.Empty<byte>();
    }

    public class RenderTexture : Texture
    {
        static readonly List<RenderTexture> s_Pool = new List<RenderTexture>();
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        bool m_Created;
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default, int antiAliasing = 1)
        {
            // A pooled texture is matched on width, height and format only. One released with
            // another depth or antiAliasing comes back unchanged, whereas Unity matches the
            // requested parameters.
            var rt = s_Pool.Find(r => r.width == width && r.height == height && r.format == format);
            if (rt != null) { s_Pool.Remove(rt); return rt; }
            return new RenderTexture(width, height, depthBuffer, format) { antiAliasing = antiAliasing };
        }
        public static void ReleaseTemporary(RenderTexture temp) { if (temp != null && !s_Pool.Contains(temp)) s_Pool.Add(temp); }
        public bool Create() => m_Created = true;
        public void Release() => m_Created = false;
        public bool IsCreated() => m_Created;
        public void DiscardContents() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; } = 100f;
        public Vector4 border { get; private set; }
        public Bounds bounds => new Bounds(new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit));
        public bool packed => false;
        /// <summary>
        /// Vertices are the rect's corners in pixels from its lower-left, ignoring pivot and
        /// pixelsPerUnit. Unity gives them in the sprite's local units, relative to the pivot.
        /// </summary>
        public Vector2[] vertices => new[] { Vector2.zero, new Vector2(rect.width, 0), new Vector2(0, rect.height), new Vector2(rect.width, rect.height) };
        public Vector2[] uv => new[] { Vector2.zero, Vector2.right, Vector2.up, Vector2.one };
        public ushort[] triangles => new ushort[] { 0, 2, 1, 2, 3, 1 };
        // pivot is given normalised (0..1) and kept in pixels, as the engine reports it
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => Create(texture, rect, pivot, 100f);
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default) =>
            new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit, border = border, name = texture != null ? texture.name : "" };
    }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
        public static int PropertyToID(string name) { lock (s_Ids) { if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count + 1; return id; } }
        internal static string NameOf(int id) { lock (s_Ids) foreach (var kv in s_Ids) if (kv.Value == id) return kv.Key; return "#" + id; }
        // every shader name resolves: there is no shader to be missing
        public static Shader Find(string name) { if (name == null) return null; if (!s_Shaders.TryGetValue(name, out var s)) s_Shaders[name] = s = new Shader { name = name }; return s; }
        public static void EnableKeyword(string keyword) { }
        public static void DisableKeyword(string keyword) { }
        public static void SetGlobalFloat(string name, float value) { }
        public static void SetGlobalFloat(int id, float value) { }
        public static void SetGlobalColor(string name, Color value) { }
        public static void SetGlobalVector(string name, Vector4 value) { }
        public static void SetGlobalTexture(string name, Texture value) { }
        public bool isSupported => true;
        public int renderQueue => 2000;
    }

    /// <summary>Property values by name; Material and MaterialPropertyBlock both keep them here.</summary>
    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        internal T Get<T>(string n, T fallback) => m_Values.TryGetValue(n, out var v) && v is T t ? t : fallback;
        public bool isEmpty => m_Values.Count == 0;
        public void Clear() => m_Values.Clear();
        public void SetFloat(string name, float value) => m_Values[name] = value;
        public void SetFloat(int nameID, float value) => SetFloat(Shader.NameOf(nameID), value);
        public void SetInt(string name, int value) => m_Values[name] = (float)value;
        public void SetInt(int nameID, int value) => SetInt(Shader.NameOf(nameID), value);
        public void SetColor(string name, Color value) => m_Values[name] = value;
        public void SetColor(int nameID, Color value) => SetColor(Shader.NameOf(nameID), value);
        public void SetVector(string name, Vector4 value) => m_Values[name] = value;
        public void SetVector(int nameID, Vector4 value) => SetVector(Shader.NameOf(nameID), value);
        public void SetTexture(string name, Texture value) => m_Values[name] = value;
        public void SetTexture(int nameID, Texture value) => SetTexture(Shader.NameOf(nameID), value);
        public float GetFloat(string name) => Get(name, 0f);
        public float GetFloat(int nameID) => GetFloat(Shader.NameOf(nameID));
        public Color GetColor(string name) => Get(name, default(Color));
        public Vector4 GetVector(string name) => Get(name, default(Vector4));
        public Texture GetTexture(string name) => Get<Texture>(name, null);
    }

    public class Material : Object
    {
        MaterialPropertyBlock m_Props = new MaterialPropertyBlock();
        readonly HashSet<string> m_Keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        public Material(Material source) { shader = source.shader; name = source.name; CopyPropertiesFromMaterial(source); }
        public void CopyPropertiesFromMaterial(Material m)
        {
            m_Props = new MaterialPropertyBlock();
            foreach (var kv in m.m_Props.m_Values) m_Props.m_Values[kv.Key] = kv.Value;
            m_Keywords.Clear(); m_Keywords.UnionWith(m.m_Keywords);
        }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        public string[] shaderKeywords { get => new List<string>(m_Keywords).ToArray(); set { m_Keywords.Clear(); m_Keywords.UnionWith(value); } }
        // the shader's property list is unknown, so a material with a shader is taken to have any property asked about
        public bool HasProperty(string name) => shader != null || m_Props.m_Values.ContainsKey(name);
        public bool HasProperty(int nameID) => HasProperty(Shader.NameOf(nameID));
        public void EnableKeyword(string keyword) => m_Keywords.Add(keyword);
        public void DisableKeyword(string keyword) => m_Keywords.Remove(keyword);
        public bool IsKeywordEnabled(string keyword) => m_Keywords.Contains(keyword);
        public void SetFloat(string name, float value) => m_Props.SetFloat(name, value);
        public void SetFloat(int nameID, float value) => m_Props.SetFloat(nameID, value);
        public void SetInt(string name, int value) => m_Props.SetInt(name, value);
        public void SetInt(int nameID, int value) => m_Props.SetInt(nameID, value);
        public void SetInteger(string name, int value) => m_Props.SetInt(name, value);
        public void SetColor(string name, Color value) => m_Props.SetColor(name, value);
        public void SetColor(int nameID, Color value) => m_Props.SetColor(nameID, value);
        public void SetVector(string name, Vector4 value) => m_Props.SetVector(name, value);
        public void SetVector(int nameID, Vector4 value) => m_Props.SetVector(nameID, value);
        public void SetTexture(string name, Texture value) => m_Props.SetTexture(name, value);
        public void SetTexture(int nameID, Texture value) => m_Props.SetTexture(nameID, value);
        public void SetTextureOffset(string name, Vector2 value) => m_Props.m_Values[name + "_ST.offset"] = value;
        public void SetTextureScale(string name, Vector2 value) => m_Props.m_Values[name + "_ST.scale"] = value;
        public Vector2 GetTextureOffset(string name) => m_Props.Get(name + "_ST.offset", Vector2.zero);
        public Vector2 GetTextureScale(string name) => m_Props.Get(name + "_ST.scale", Vector2.one);
        public float GetFloat(string name) => m_Props.GetFloat(name);
        public float GetFloat(int nameID) => m_Props.GetFloat(nameID);
        public int GetInt(string name) => (int)m_Props.GetFloat(name);
        public int GetInt(int nameID) => (int)m_Props.GetFloat(nameID);
        public Color GetColor(string name) => m_Props.GetColor(name);
        public Color GetColor(int nameID) => m_Props.GetColor(Shader.NameOf(nameID));
        public Vector4 GetVector(string name) => m_Props.GetVector(name);
        public Vector4 GetVector(int nameID) => m_Props.GetVector(Shader.NameOf(nameID));
        public Texture GetTexture(string name) => m_Props.GetTexture(name);
        public Texture GetTexture(int nameID) => m_Props.GetTexture(Shader.NameOf(nameID));
        public void SetPass(int pass) { }
    }
}
