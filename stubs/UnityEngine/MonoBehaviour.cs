// Stand-in for Unity (UnityEngine): MonoBehaviour — messages found by reflection, coroutines and Invoke driven by EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Messages are looked up by reflection and cached per type, name and argument count; the
    /// lifecycle calls send Awake, OnEnable, OnDisable and OnDestroy by that lookup; coroutines and
    /// Invoke calls are passed to EngineLoop, which runs them.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_Awoken, m_EnableSent, m_Started, m_Registered;
        public bool useGUILayout { get; set; } = true;

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMessage(Type type, string name, int argCount = 0)
        {
            var key = (type, name + argCount);
            lock (s_Methods)
            {
                if (s_Methods.TryGetValue(key, out var m)) return m;
                for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && mi.GetParameters().Length == argCount && !mi.IsGenericMethodDefinition) { m = mi; break; }
                return s_Methods[key] = m;
            }
        }
        internal bool Send(string message, params object[] args)
        {
            var m = FindMessage(GetType(), message, args.Length);
            if (m == null) return false;
            try
            {
                var r = m.Invoke(this, args.Length == 0 ? null : args);
                if (r is IEnumerator e && message == "Start") StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, this); }
            return true;
        }
        internal void CallByName(string name, object value)
        {
            var m = FindMessage(GetType(), name, value == null ? 0 : 1) ?? FindMessage(GetType(), name, value == null ? 1 : 0);
            if (m == null) return;
            var ps = m.GetParameters();
            try
            {
                var r = m.Invoke(this, ps.Length == 0 ? null : new[] { value });
                if (r is IEnumerator e) StartCoroutine(e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex, this); }
        }

        internal void OnBecameActive()
        {
            if (!m_Awoken)
            {
                m_Awoken = true;
                EngineLoop.Register(this);
                Send("Awake");
                if (m_Destroyed || !gameObject.activeInHierarchy) return;
            }
            if (enabled && !m_EnableSent) { m_EnableSent = true; Send("OnEnable"); }
        }
        internal void OnBecameInactive()
        {
            if (m_EnableSent) { m_EnableSent = false; Send("OnDisable"); }
            StopAllCoroutines();
        }
        internal void OnEnabledChanged()
        {
            if (!m_Awoken || gameObject == null || !gameObject.activeInHierarchy) return;
            if (enabled && !m_EnableSent) { m_EnableSent = true; Send("OnEnable"); }
            else if (!enabled && m_EnableSent) { m_EnableSent = false; Send("OnDisable"); }
        }
        internal void OnDestroyed(bool active)
        {
            if (m_Destroyed) return;
            if (m_EnableSent) { m_EnableSent = false; Send("OnDisable"); }
            StopAllCoroutines();
            CancelInvoke();
            if (m_Awoken) Send("OnDestroy");
            m_Destroyed = true;
        }

        // ---- coroutines ----
        [NonSerialized] internal List<Coroutine> m_Coroutines;
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            (m_Coroutines ??= new List<Coroutine>()).Add(co);
            EngineLoop.StartCoroutine(co);
            return co;
        }
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = FindMessage(GetType(), methodName, value == null ? 0 : 1);
            return m == null ? null : StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null && routine.m_Owner == this) routine.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            if (routine == null || m_Coroutines == null) return;
            foreach (var co in m_Coroutines.ToArray()) if (co.m_Root == routine) co.Stop();
        }
        public void StopCoroutine(string methodName)
        {
            if (m_Coroutines == null) return;
            // This stub stops any running coroutine whose iterator's generated type name contains
            // "<methodName>", however it was started. Unity stops only coroutines that were
            // started through the string overload of StartCoroutine.
            foreach (var co in m_Coroutines.ToArray()) if (co.m_Root.GetType().Name.Contains("<" + methodName + ">")) co.Stop();
        }
        public void StopAllCoroutines()
        {
            if (m_Coroutines == null) return;
            foreach (var co in m_Coroutines.ToArray()) co.Stop();
        }

        // ---- Invoke ----
        public void Invoke(string methodName, float time) => EngineLoop.AddInvoke(this, methodName, time, -1f);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => EngineLoop.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => EngineLoop.CancelInvoke(this, methodName);
        public bool IsInvoking() => EngineLoop.IsInvoking(this, null);
        public bool IsInvoking(string methodName) => EngineLoop.IsInvoking(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
