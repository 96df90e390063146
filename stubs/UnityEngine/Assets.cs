// Stand-in for Unity (UnityEngine): ScriptableObject, TextAsset and Resources — assets read from files under Application.dataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(string className)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var t in SafeTypes(a)) if (t.Name == className && typeof(ScriptableObject).IsAssignableFrom(t)) return CreateInstance(t);
            return null;
        }
        internal static Type[] SafeTypes(System.Reflection.Assembly a) { try { return a.GetTypes(); } catch { return Type.EmptyTypes; } }
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.SendMessageToSelf("Awake");
            so.SendMessageToSelf("OnEnable");
            return so;
        }
        internal void SendMessageToSelf(string message)
        {
            var m = MonoBehaviour.FindMessage(GetType(), message);
            try { m?.Invoke(this, null); }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
        }
        public void SetDirty() { }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_Bytes;
        string m_Text;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_Text = text ?? ""; m_Bytes = Encoding.UTF8.GetBytes(m_Text); }
        internal TextAsset(byte[] bytes, string name) { m_Bytes = bytes; this.name = name; }
        public string text => m_Text ??= DecodeText(m_Bytes);
        public byte[] bytes => m_Bytes;
        public long dataSize => m_Bytes.Length;
        public override string ToString() => text;
        static string DecodeText(byte[] b)
        {
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public static class Resources
    {
        /// <summary>The file under dataPath/Resources whose name without extension is path (meta files skipped), or null.</summary>
        internal static string FindFile(string root, string path)
        {
            var full = Path.Combine(root, path.Replace('\\', '/'));
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return null;
            if (File.Exists(full) && Path.HasExtension(path) == false) return full;
            foreach (var f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*"))
                if (!f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase) && Path.GetFileNameWithoutExtension(f) == Path.GetFileName(full)) return f;
            return null;
        }

        /// <summary>Loads an asset from a file: any file as a TextAsset; types that have no file (prefab, sprite, sound, ...) come back as a blank placeholder.</summary>
        internal static Object LoadFrom(string root, string path, Type type)
        {
            var file = FindFile(root, path);
            string name = Path.GetFileNameWithoutExtension(path);
            if (type == typeof(TextAsset) || (file != null && (type == typeof(Object) || type == typeof(object))))
                return file == null ? null : new TextAsset(File.ReadAllBytes(file), name);
            if (file != null && type == typeof(GameObject) && file.EndsWith(".prefab")) return BuildView(File.ReadAllLines(file), name);
            // Unity's Resources.Load returns null when nothing is at the path, but this stub still
            // builds a placeholder when file is null, for any type Placeholder can make.
            var o = Placeholder(type, name);
            if (file != null && (o as Texture2D ?? (o as Sprite)?.texture) is Texture2D tex && tex.LoadImage(File.ReadAllBytes(file)) && o is Sprite)
                o = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            if (o != null) o.name = name;
            return o;
        }

        /// <summary>A view shipped as text: a line a node, its path from the root, then its component types,
        /// "layer=N" and "pos=x,y,z" (its local position); "member=value" sets a serialized member of the component
        /// before it (else of any of the node's components): a reference to the node at that path under this one, a
        /// plain value, "Component.Method" for an event (a call the art wires to that component on the node or above it), a blank sprite of that name (a Sprite member), or "null" (a reference the art left empty). It grows further like a placeholder.</summary>
        internal static GameObject BuildView(string[] lines, string name)
        {
            var root = GameObject.CreateAsset(name, true);
            foreach (var line in lines)
            {
                var cells = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (cells.Length == 0) continue;
                int slash = cells[0].IndexOf('/');
                var go = slash < 0 ? root : root.transform.Find(cells[0].Substring(slash + 1)).gameObject;
                Component last = null;
                foreach (var cell in cells[1..])
                    if (cell.StartsWith("layer=")) go.layer = int.Parse(cell.Substring(6));
                    else if (cell.StartsWith("pos=") && Array.ConvertAll(cell.Substring(4).Split(','), v => float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)) is var p)
                        go.transform.localPosition = new Vector3(p[0], p[1], p[2]);
                    else if (cell.IndexOf('=') is int eq && eq > 0) SetMember(go, last, cell.Substring(0, eq), cell.Substring(eq + 1));
                    else last = go.AddComponent(FindType(cell) ?? throw new ArgumentException("no component type " + cell));
            }
            return root;
        }

        static void SetMember(GameObject go, Component last, string member, string value)
        {
            const System.Reflection.BindingFlags all = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly;
            foreach (var c in last == null ? go.m_Components.ToArray() : new[] { last }.Concat(go.m_Components).ToArray())
                for (var t = c.GetType(); t != null; t = t.BaseType)
                {
                    var prop = t.GetProperty(member, all);
                    var f = prop == null ? t.GetField(member, all) : null;
                    var type = prop?.PropertyType ?? f?.FieldType;
                    if (type == null || (prop != null && !prop.CanWrite)) continue;
                    // an event: "Component.Method" wires a call to that component on the node or above it (a persistent listener)
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(type) && value.Split('.') is var call)
                    {
                        var target = go.GetComponentInParent(FindType(call[0]), true) ?? throw new ArgumentException("no component " + call[0] + " above " + go.name);
                        ((Events.UnityEventBase)(prop != null ? prop.GetValue(c) : f.GetValue(c))).m_PersistentCalls.Add((target, call[1]));
                        return;
                    }
                    // a component grown to fill the reference goes with it
                    if (value == "null" && f?.GetValue(c) is Component grown && grown.gameObject == go && grown != c) Object.DestroyImmediate(grown, true);
                    object v = value == "null" ? null
                        : type == typeof(GameObject) ? go.transform.Find(value).gameObject
                        : typeof(Component).IsAssignableFrom(type) ? go.transform.Find(value).gameObject.GetComponent(type)
                        : type == typeof(Sprite) ? Placeholder(type, value)
                        : type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
                    if (prop != null) prop.SetValue(c, v); else f.SetValue(c, v);
                    return;
                }
            throw new ArgumentException("no member " + member + " on " + go.name);
        }

        static Type FindType(string typeName)
        {
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var t in ScriptableObject.SafeTypes(a))
                    if ((t.Name == typeName || t.FullName == typeName) && typeof(Component).IsAssignableFrom(t)) return t;
            return null;
        }

        internal static Object Placeholder(Type type, string name)
        {
            Object o;
            if (type == typeof(GameObject) || type == typeof(Object) || type == typeof(object)) o = GameObject.CreateAsset(name, true);
            else if (typeof(Component).IsAssignableFrom(type))
            {
                var go = GameObject.CreateAsset(name, true);
                o = type == typeof(Transform) || type == typeof(RectTransform) ? go.transform : go.AddComponent(type);
            }
            else if (type == typeof(Sprite)) o = Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
            else if (typeof(ScriptableObject).IsAssignableFrom(type)) o = ScriptableObject.CreateInstance(type);
            else if (type == typeof(Material)) o = new Material(Shader.Find("Placeholder"));
            else if (type == typeof(Texture2D) || type == typeof(Texture)) o = new Texture2D(1, 1);
            else if (type.IsAbstract || type.GetConstructor(Type.EmptyTypes) == null) return null;
            else o = (Object)Activator.CreateInstance(type);
            o.name = name;
            return o;
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type systemTypeInstance) => LoadFrom(Path.Combine(Application.dataPath, "Resources"), path, systemTypeInstance);
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var dir = Path.Combine(Application.dataPath, "Resources", path);
            var list = new List<T>();
            if (Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir))
                    if (!f.EndsWith(".meta") && Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), typeof(T)) is T t) list.Add(t);
            return list.ToArray();
        }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        /// <summary>
        /// Unlike Unity, which loads in the background, this stub loads synchronously and marks the
        /// request complete before returning it.
        /// </summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { asset = Load(path, type) };
            r.Complete();
            return r;
        }
        /// <summary>
        /// An empty body in this stub, while Unity frees the asset's memory here.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        /// <summary>
        /// Unity unloads unreferenced assets over later frames, but this stub does nothing and
        /// returns an operation that is already complete.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
    }
}
