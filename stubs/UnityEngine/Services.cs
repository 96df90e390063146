// Stand-in for Unity (UnityEngine): PlayerPrefs (a file under persistentDataPath), Input (data the host sets) and JsonUtility (over Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> ints = new(); public Dictionary<string, float> floats = new(); public Dictionary<string, string> strings = new(); }
        static Store s_Store;
        static string s_File;
        static bool s_Dirty;
        static readonly object s_Lock = new object();

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Store Data
        {
            get
            {
                var f = FilePath;
                if (s_Store == null || s_File != f)
                {
                    s_File = f;
                    s_Store = File.Exists(f) ? JsonConvert.DeserializeObject<Store>(File.ReadAllText(f)) ?? new Store() : new Store();
                }
                return s_Store;
            }
        }
        static void Set<T>(Dictionary<string, T> into, string key, T value)
        {
            var d = Data;
            d.ints.Remove(key); d.floats.Remove(key); d.strings.Remove(key);
            into[key] = value;
            s_Dirty = true;
        }
        public static void SetInt(string key, int value) { lock (s_Lock) Set(Data.ints, key, value); }
        public static void SetFloat(string key, float value) { lock (s_Lock) Set(Data.floats, key, value); }
        public static void SetString(string key, string value) { lock (s_Lock) Set(Data.strings, key, value ?? ""); }
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) { lock (s_Lock) return Data.ints.TryGetValue(key, out var v) ? v : defaultValue; }
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) { lock (s_Lock) return Data.floats.TryGetValue(key, out var v) ? v : defaultValue; }
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) { lock (s_Lock) return Data.strings.TryGetValue(key, out var v) ? v : defaultValue; }
        public static bool HasKey(string key) { lock (s_Lock) { var d = Data; return d.ints.ContainsKey(key) || d.floats.ContainsKey(key) || d.strings.ContainsKey(key); } }
        public static void DeleteKey(string key) { lock (s_Lock) { var d = Data; s_Dirty |= d.ints.Remove(key) | d.floats.Remove(key) | d.strings.Remove(key); } }
        public static void DeleteAll() { lock (s_Lock) { s_Store = new Store(); s_File = FilePath; s_Dirty = true; } }
        /// <summary>
        /// Only this call writes the file, and only after a change. Unity also writes PlayerPrefs
        /// to disk when the application quits, which nothing here does.
        /// </summary>
        public static void Save()
        {
            lock (s_Lock)
            {
                if (s_Store == null || !s_Dirty) return;
                Directory.CreateDirectory(Path.GetDirectoryName(s_File));
                File.WriteAllText(s_File, JsonConvert.SerializeObject(s_Store));
                s_Dirty = false;
            }
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum TouchType { Direct, Indirect, Stylus }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
        public TouchType type { get; set; }
        public float pressure { get; set; }
    }
    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow, F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
        Mouse0 = 323, Mouse1, Mouse2, Menu = 319
    }

    /// <summary>Input state is data: the host (or a test) sets touches, mouse and keys; "Down"/"Up" hold for the frame after they are set.</summary>
    public static class Input
    {
        static readonly HashSet<int> s_Held = new HashSet<int>(), s_Down = new HashSet<int>(), s_Up = new HashSet<int>();
        static int s_EdgeFrame = -1;
        static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
        static Touch[] s_Touches = new Touch[0];
        static int s_TouchFrame = int.MaxValue;
        /// <summary>A touch set by SetTouch is Began, Moved or Ended for the frame after, then Stationary or gone.</summary>
        public static Touch[] touches
        {
            get
            {
                if (Time.frameCount > s_TouchFrame)
                {
                    var held = new List<Touch>();
                    foreach (var t in s_Touches)
                        if (t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                            held.Add(new Touch { fingerId = t.fingerId, position = t.position, rawPosition = t.rawPosition, tapCount = t.tapCount, phase = TouchPhase.Stationary });
                    s_Touches = held.ToArray();
                    s_TouchFrame = int.MaxValue;
                }
                return s_Touches;
            }
            set { s_Touches = value; s_TouchFrame = int.MaxValue; }
        }
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool touchSupported { get; set; } = true;
        public static bool multiTouchEnabled { get; set; } = true;
        public static bool mousePresent { get; set; } = true;
        public static Vector3 mousePosition { get; set; }
        public static Vector2 mouseScrollDelta { get; set; }
        public static bool anyKey => s_Held.Count > 0;
        public static bool anyKeyDown => Edge(s_Down).Count > 0;
        public static bool backButtonLeavesApp { get; set; }
        public static string inputString { get; set; } = "";

        /// <summary>Presses or releases a key (mouse buttons are KeyCode.Mouse0 + n).</summary>
        public static void SetKey(KeyCode key, bool pressed)
        {
            // edges already seen in a frame that has run are over
            if (Time.frameCount >= s_EdgeFrame) { s_Down.Clear(); s_Up.Clear(); }
            if (pressed ? s_Held.Add((int)key) : s_Held.Remove((int)key)) (pressed ? s_Down : s_Up).Add((int)key);
            s_EdgeFrame = Time.frameCount + 1;
        }
        public static void SetMouseButton(int button, bool pressed) => SetKey(KeyCode.Mouse0 + button, pressed);
        /// <summary>Puts a finger down on (or lifts it from) the screen at a point; the mouse follows, as the engine's touch-to-mouse emulation does.</summary>
        public static void SetTouch(Vector2 position, bool pressed) => SetTouch(0, position, pressed);
        /// <summary>Puts finger fingerId down at a point (Began), moves it there while it is down (Moved, with the delta) or
        /// lifts it there (Ended); the other fingers stay. The mouse follows the first finger.</summary>
        public static void SetTouch(int fingerId, Vector2 position, bool pressed)
        {
            var list = new List<Touch>(touches);
            int i = list.FindIndex(t => t.fingerId == fingerId);
            var last = i >= 0 ? list[i] : default;
            var touch = new Touch { fingerId = fingerId, position = position, rawPosition = position, tapCount = 1, deltaPosition = i >= 0 ? position - last.position : Vector2.zero,
                phase = !pressed ? TouchPhase.Ended : i < 0 || last.phase == TouchPhase.Ended ? TouchPhase.Began : position != last.position || last.phase == TouchPhase.Moved ? TouchPhase.Moved : last.phase };
            if (i >= 0) list[i] = touch; else list.Add(touch);
            s_Touches = list.ToArray();
            s_TouchFrame = Time.frameCount + 1;
            if (list[0].fingerId != fingerId) return;
            mousePosition = position;
            SetMouseButton(0, pressed);
        }
        public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;
        static HashSet<int> Edge(HashSet<int> set)
        {
            if (Time.frameCount > s_EdgeFrame) { s_Down.Clear(); s_Up.Clear(); }
            return set;
        }
        public static bool GetKey(KeyCode key) => s_Held.Contains((int)key);
        public static bool GetKeyDown(KeyCode key) => Edge(s_Down).Contains((int)key);
        public static bool GetKeyUp(KeyCode key) => Edge(s_Up).Contains((int)key);
        public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
        public static float GetAxis(string axisName) => s_Axes.TryGetValue(axisName, out var v) ? v : 0f;
        /// <summary>
        /// Returns the value set by SetAxis unchanged, just as GetAxis does. Unity's GetAxis
        /// smooths keyboard and joystick input while GetAxisRaw does not, so the two can differ in
        /// the engine but never here.
        /// </summary>
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        /// <summary>
        /// Buttons are looked up among the values set by SetAxis, with nonzero meaning held, rather
        /// than in an input manager.
        /// </summary>
        public static bool GetButton(string buttonName) => GetAxis(buttonName) != 0;
        /// <summary>
        /// Always false in this stub, as GetButtonUp is. Unity returns true during the frame a
        /// virtual button is pressed or released.
        /// </summary>
        public static bool GetButtonDown(string buttonName) => false;
        public static bool GetButtonUp(string buttonName) => false;
    }

    public static class JsonUtility
    {
        // Unity's rules: fields only — public ones and [SerializeField] ones — never properties.
        class FieldsResolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t)
            {
                var list = new List<MemberInfo>();
                for (var x = t; x != null && x != typeof(object); x = x.BaseType)
                    foreach (var f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false))) list.Add(f);
                return list;
            }
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var p = base.CreateProperty(member, memberSerialization);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { ContractResolver = new FieldsResolver(), ReferenceLoopHandling = ReferenceLoopHandling.Ignore, ObjectCreationHandling = ObjectCreationHandling.Replace };
        public static string ToJson(object obj) => ToJson(obj, false);
        /// <summary>
        /// Through these settings Newtonsoft also writes and reads dictionaries and top-level
        /// arrays or primitives. Unity's JsonUtility does not support these, so such JSON works
        /// here but not in the engine.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, s_Settings);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) => string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject(json, type, s_Settings);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, s_Settings);
    }
}
