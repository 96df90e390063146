// Stand-in for Unity (UnityEngine): GameObject, Component and Behaviour — the object hierarchy and its activation.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Holds every scene object in s_All and gives each a component list whose first entry is its
    /// Transform; SetActive, AddComponent and destruction walk the Transform children and call the
    /// MonoBehaviour activation, deactivation and destroy hooks across that tree. Component lookups
    /// skip destroyed components, and on a placeholder view GetComponent and field wiring create
    /// what the code asks for. Assets are built unregistered, so they never count as active and the
    /// static Find calls never see them.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> s_All = new List<GameObject>();
        [NonSerialized] internal readonly List<Component> m_Components = new List<Component>();
        [NonSerialized] internal bool m_ActiveSelf = true;
        [NonSerialized] internal bool m_DontDestroyOnLoad;
        [NonSerialized] Transform m_Transform;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, true) { }
        public GameObject(string name, params Type[] components) : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0, true)
        {
            foreach (var t in components) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }
        [NonSerialized] internal bool m_Asset;
        /// <summary>A view whose art is missing (a prefab with no file, its clones and what grew in them): Find and GetChild
        /// create the child the code names, GetComponent adds a missing concrete component.</summary>
        [NonSerialized] internal bool m_Placeholder;
        /// <summary>An object that is an asset (a loaded prefab): outside the scene, never active, cloned by Instantiate.</summary>
        internal static GameObject CreateAsset(string name, bool placeholder = false) => new GameObject(name, true, false) { m_Placeholder = placeholder };
        internal GameObject(string name, bool rect, bool register)
        {
            m_Asset = !register;
            this.name = name;
            m_Transform = rect ? new RectTransform() : new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (register) s_All.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        /// <summary>
        /// Always the active scene, whereas Unity gives the scene the object belongs to, which
        /// differs for an object kept with DontDestroyOnLoad or loaded additively.
        /// </summary>
        public Scene scene => SceneManager.GetActiveScene();
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => !m_Destroyed && !m_Asset && m_ActiveSelf && (m_Transform.m_Parent == null || m_Transform.m_Parent.gameObject.activeInHierarchy);
        public bool isStatic { get; set; }
        /// <summary>
        /// A plain string compare: Unity reports an error for a tag that is not defined, while this
        /// just gives false.
        /// </summary>
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed) return;
            bool was = activeInHierarchy;
            m_ActiveSelf = value;
            bool now = activeInHierarchy;
            if (now && !was) Activate(this);
            else if (was && !now) Deactivate(this);
        }

        // Awake (first time) and OnEnable for every behaviour under go that is now active.
        internal static void Activate(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed && c.gameObject == go) mb.OnBecameActive();
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf && child.m_Parent == go.m_Transform) Activate(child.gameObject);
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) mb.OnBecameInactive();
            foreach (var child in go.m_Transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) Deactivate(child.gameObject);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return m_Transform;
            if (type == typeof(RectTransform) && !(m_Transform is RectTransform))
            {
                // as in the engine, a RectTransform takes the plain Transform's place in the hierarchy
                var old = m_Transform;
                var rt = new RectTransform { m_GameObject = this };
                rt.CopyLocalFrom(old);
                rt.m_Parent = old.m_Parent;
                if (old.m_Parent != null) old.m_Parent.m_Children[old.m_Parent.m_Children.IndexOf(old)] = rt;
                foreach (var child in old.m_Children) { child.m_Parent = rt; rt.m_Children.Add(child); }
                m_Components[m_Components.IndexOf(old)] = rt;
                return m_Transform = rt;
            }
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && !req.IsAbstract && FindComponent(req) == null) AddComponent(req);
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = this;
            m_Components.Add(c);
            if (m_Placeholder) WireFields(c);
            if (c is MonoBehaviour mb && activeInHierarchy) mb.OnBecameActive();
            return c;
        }

        /// <summary>On a placeholder view, a component's serialized references that the missing art would have set
        /// point at that component on the same object (a field of a concrete component type), or at a child named
        /// after the field (a GameObject field).</summary>
        void WireFields(Component c)
        {
            for (var t = c.GetType(); t != null && !Object.IsStandIn(t); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && f.GetValue(c) == null)
                    {
                        if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) f.SetValue(c, GetComponent(f.FieldType));
                        else if (f.FieldType == typeof(GameObject)) f.SetValue(c, transform.Find(f.Name).gameObject);
                    }
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            var found = FindComponent(type);
            if (found == null && m_Placeholder && !m_Destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract) found = AddComponent(type);
            return found;
        }
        /// <summary>GetComponent without growing a placeholder view (for the stand-ins' own lookups).</summary>
        internal Component FindComponent(Type type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_Components) if (!c.m_Destroyed && c.GetType().Name == type) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component) { component = (T)(object)FindComponent(typeof(T)); return component != null && !(component is Object o && o == null); }
        public bool TryGetComponent(Type type, out Component component) { component = FindComponent(type); return component != null; }
        public T[] GetComponents<T>() { var l = new List<T>(); Collect(typeof(T), l, false, false); return l.ToArray(); }
        public Component[] GetComponents(Type type) { var l = new List<Component>(); Collect(type, l, false, false); return l.ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); Collect(typeof(T), results, false, false); }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type) => GetComponentInChildren(type, false);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            var c = FindComponent(type);
            if (c != null) return c;
            foreach (var child in m_Transform.m_Children)
            {
                c = child.gameObject.FindInChildren(type, includeInactive);
                if (c != null) return c;
            }
            // Falls back to GetComponent, so on a placeholder the missing component is added to
            // this object rather than to a child, where Unity gives null.
            return m_Placeholder ? GetComponent(type) : null;
        }
        Component FindInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return null;
            var c = FindComponent(type);
            if (c != null) return c;
            foreach (var child in m_Transform.m_Children)
                if ((c = child.gameObject.FindInChildren(type, includeInactive)) != null) return c;
            return null;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); Collect(typeof(T), l, true, includeInactive); return l.ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) { results.Clear(); Collect(typeof(T), results, true, includeInactive); }
        public void GetComponentsInChildren<T>(List<T> results) => GetComponentsInChildren(false, results);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { var l = new List<Component>(); Collect(type, l, true, includeInactive); return l.ToArray(); }

        public T GetComponentInParent<T>() => GetComponentInParent<T>(false);
        public T GetComponentInParent<T>(bool includeInactive) => (T)(object)GetComponentInParent(typeof(T), includeInactive);
        public Component GetComponentInParent(Type type, bool includeInactive = false)
        {
            for (var t = m_Transform; t != null; t = t.m_Parent)
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy) continue;
                var c = t.gameObject.FindComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var l = new List<T>();
            for (var t = m_Transform; t != null; t = t.m_Parent)
                if (includeInactive || t.gameObject.activeInHierarchy) t.gameObject.Collect(typeof(T), l, false, true);
            return l.ToArray();
        }

        internal void Collect<T>(Type type, List<T> into, bool deep, bool includeInactive)
        {
            if (deep && !includeInactive && !activeInHierarchy) return;
            foreach (var c in m_Components) if (!c.m_Destroyed && type.IsInstanceOfType(c)) into.Add((T)(object)c);
            if (deep) foreach (var child in m_Transform.m_Children) child.gameObject.Collect(type, into, true, includeInactive);
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            // The options argument is ignored, so a message that no method receives passes
            // silently, where Unity reports an error under RequireReceiver.
            foreach (var c in m_Components.ToArray()) if (c is MonoBehaviour mb) mb.CallByName(methodName, value);
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            SendMessage(methodName, value, options);
            foreach (var child in m_Transform.m_Children.ToArray()) child.gameObject.BroadcastMessage(methodName, value, options);
        }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                var path = name.TrimStart('/');
                int i = path.IndexOf('/');
                string rootName = i < 0 ? path : path.Substring(0, i);
                foreach (var go in s_All)
                    if (!go.m_Destroyed && go.m_Transform.m_Parent == null && go.name == rootName)
                    {
                        var t = i < 0 ? go.m_Transform : go.m_Transform.Find(path.Substring(i + 1));
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var go in s_All) if (!go.m_Destroyed && go.name == name && go.activeInHierarchy) return go;
            return null;
        }
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in s_All) if (!go.m_Destroyed && go.tag == tag && go.activeInHierarchy) return go;
            return null;
        }
        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => s_All.FindAll(go => !go.m_Destroyed && go.tag == tag && go.activeInHierarchy).ToArray();

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            bool active = activeInHierarchy;
            DestroyTree(active);
            var p = m_Transform.m_Parent;
            if (p != null) p.m_Children.Remove(m_Transform);
            m_Transform.m_Parent = null;
        }
        void DestroyTree(bool active)
        {
            bool mine = active && m_ActiveSelf;
            foreach (var c in m_Components.ToArray())
                if (c is MonoBehaviour mb && !mb.m_Destroyed) mb.OnDestroyed(mine);
            foreach (var child in m_Transform.m_Children.ToArray()) child.gameObject.DestroyTree(mine);
            foreach (var c in m_Components) c.m_Destroyed = true;
            m_Destroyed = true;
            s_All.Remove(this);
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        [NonSerialized] internal GameObject m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name { get => m_GameObject != null ? m_GameObject.name : base.name; set { if (m_GameObject != null) m_GameObject.name = value; else base.name = value; } }
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        public bool CompareTag(string t) => m_GameObject.tag == t;

        /// <summary>On a placeholder view, a component's serialized references that the missing art would have set
        /// point at that component on the same object (a field of a concrete component type), or at a child named
        /// after the field (a GameObject field).</summary>
        void WireFields(Component c)
        {
            for (var t = c.GetType(); t != null && !Object.IsStandIn(t); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && f.GetValue(c) == null)
                    {
                        if (typeof(Component).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract) f.SetValue(c, GetComponent(f.FieldType));
                        else if (f.FieldType == typeof(GameObject)) f.SetValue(c, transform.Find(f.Name).gameObject);
                    }
        }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public Component GetComponent(string type) => m_GameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => m_GameObject.TryGetComponent(out component);
        public bool TryGetComponent(Type type, out Component component) => m_GameObject.TryGetComponent(type, out component);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public Component[] GetComponents(Type type) => m_GameObject.GetComponents(type);
        public void GetComponents<T>(List<T> results) => m_GameObject.GetComponents(results);
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public T GetComponentInChildren<T>(bool includeInactive) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => m_GameObject.GetComponentInChildren(type, includeInactive);
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results) => m_GameObject.GetComponentsInChildren(includeInactive, results);
        public void GetComponentsInChildren<T>(List<T> results) => m_GameObject.GetComponentsInChildren(results);
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) => m_GameObject.GetComponentsInChildren(type, includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
        public T GetComponentInParent<T>(bool includeInactive) => m_GameObject.GetComponentInParent<T>(includeInactive);
        public Component GetComponentInParent(Type type, bool includeInactive = false) => m_GameObject.GetComponentInParent(type, includeInactive);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => m_GameObject.GetComponentsInParent<T>(includeInactive);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_GameObject.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => m_GameObject.BroadcastMessage(methodName, value, options);

        internal override void DestroyNow()
        {
            if (m_Destroyed) return;
            if (this is Transform) { m_GameObject?.DestroyNow(); return; }
            if (this is MonoBehaviour mb) mb.OnDestroyed(m_GameObject != null && m_GameObject.activeInHierarchy);
            m_Destroyed = true;
            m_GameObject?.m_Components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb) mb.OnEnabledChanged();
            }
        }
        public bool isActiveAndEnabled => m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy;
    }
}
