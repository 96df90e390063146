// Stand-in for Unity (UnityEngine): Android bridge objects (no Java here: UnityPlayer.currentActivity is the stand-in in AndroidPlayer.cs, other calls do nothing), the clipboard and immediate-mode GUI.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public string className { get; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public virtual void Call(string methodName, params object[] args) { }
        public virtual T Call<T>(string methodName, params object[] args) => default;
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => default;
        public T Get<T>(string fieldName) => default;
        public void Set<T>(string fieldName, T val) { }
        public T GetStatic<T>(string fieldName) =>
            className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" ? (T)(object)AndroidPlayer.Activity : default;
        public void SetStatic<T>(string fieldName, T val) { }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;
        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }
    }

    public static class GUIUtility
    {
        /// <summary>
        /// In this stub the clipboard is only this in-memory string, which starts empty. Unity
        /// reads and writes the system clipboard.
        /// </summary>
        public static string systemCopyBuffer { get; set; } = "";
        public static int hotControl { get; set; }
    }
    public static class GUI
    {
        public static Color color { get; set; } = Color.white;
        /// <summary>
        /// The GUI calls draw nothing, and Button always returns false, so code waiting for a click
        /// never runs. In Unity, Button returns true on the frame it is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) => false;
        public static void Label(Rect position, string text) { }
        public static void Box(Rect position, string text) { }
    }
    public static class GUILayout
    {
        public static bool Button(string text, params object[] options) => false;
        public static void Label(string text, params object[] options) { }
    }
    /// <summary>
    /// Does nothing in this stub. On a handheld device, Unity vibrates it.
    /// </summary>
    public static class Handheld { public static void Vibrate() { } }
}

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        readonly System.Collections.Generic.Dictionary<string, Sprite> m_Sprites = new System.Collections.Generic.Dictionary<string, Sprite>();
        public string tag => name;
        public bool isVariant => false;
        public int spriteCount => m_Sprites.Count;
        public bool CanBindTo(Sprite sprite) => sprite != null && m_Sprites.ContainsValue(sprite);
        /// <summary>The atlas holds no art: each name asked for gets one blank sprite of that name (as "Name(Clone)", like the engine's copies).</summary>
        public Sprite GetSprite(string name)
        {
            if (name == null) return null;
            if (!m_Sprites.TryGetValue(name, out var s))
            {
                s = Sprite.Create(new Texture2D(1, 1) { name = this.name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
                s.name = name + "(Clone)";
                m_Sprites[name] = s;
            }
            return s;
        }
        public int GetSprites(Sprite[] sprites) { m_Sprites.Values.CopyTo(sprites, 0); return m_Sprites.Count; }
        /// <summary>
        /// The name argument is ignored, and both overloads copy every sprite created so far by
        /// GetSprite. Unity returns the atlas's sprites that match the name. spriteCount likewise
        /// counts only sprites already asked for.
        /// </summary>
        public int GetSprites(Sprite[] sprites, string name) => GetSprites(sprites);
    }
    public static class SpriteAtlasManager
    {
        public static event Action<string, Action<SpriteAtlas>> atlasRequested;
        public static event Action<SpriteAtlas> atlasRegistered;
        /// <summary>The engine raises atlasRequested when a sprite of a late-bound atlas is first needed; the host may call this.</summary>
        public static bool RequestAtlas(string tag)
        {
            if (atlasRequested == null) return false;
            atlasRequested(tag, a => { if (a != null) atlasRegistered?.Invoke(a); });
            return true;
        }
    }
}

namespace UnityEngine.Rendering.Universal
{
    public enum CameraRenderType { Base, Overlay }
    public enum AntialiasingMode { None, FastApproximateAntialiasing, SubpixelMorphologicalAntiAliasing }
    public sealed class UniversalAdditionalCameraData : MonoBehaviour
    {
        public CameraRenderType renderType { get; set; }
        public System.Collections.Generic.List<Camera> cameraStack { get; } = new System.Collections.Generic.List<Camera>();
        public bool renderPostProcessing { get; set; }
        public bool renderShadows { get; set; } = true;
        public AntialiasingMode antialiasing { get; set; }
        public bool requiresColorTexture { get; set; }
        public bool requiresDepthTexture { get; set; }
    }
    public static class CameraExtensions
    {
        public static UniversalAdditionalCameraData GetUniversalAdditionalCameraData(this Camera camera) =>
            camera.GetComponent<UniversalAdditionalCameraData>() ?? camera.gameObject.AddComponent<UniversalAdditionalCameraData>();
    }
}
