// Stand-in for Unity (UnityEngine.Events): UnityEvent and UnityAction — listener lists invoked in order.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Keeps persistent calls, found by method name through reflection, and runtime delegates in
    /// lists; Invoke runs the persistent ones first, then the delegates, each over a copy so
    /// listeners may change the lists meanwhile.
    /// </summary>
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
    public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);
    public delegate void UnityAction<T0, T1, T2, T3>(T0 arg0, T1 arg1, T2 arg2, T3 arg3);

    [Serializable]
    public abstract class UnityEventBase
    {
        protected readonly List<Delegate> m_Listeners = new List<Delegate>();
        protected void Add(Delegate d) { if (d != null) m_Listeners.Add(d); }
        /// <summary>
        /// Removes only the last matching delegate, whereas Unity removes every listener that
        /// matches.
        /// </summary>
        protected void Remove(Delegate d) { int i = m_Listeners.LastIndexOf(d); if (i >= 0) m_Listeners.RemoveAt(i); }
        public void RemoveAllListeners() => m_Listeners.Clear();
        /// <summary>The calls the art wires (persistent listeners): a target and its method's name; they run before the
        /// runtime listeners, with the event's arguments where the method takes them.</summary>
        internal readonly List<(Object target, string method)> m_PersistentCalls = new List<(Object, string)>();
        public int GetPersistentEventCount() => m_PersistentCalls.Count;
        protected void Each<T>(Action<T> call, params object[] args) where T : Delegate
        {
            foreach (var (target, method) in m_PersistentCalls.ToArray())
                if (target != null && target.GetType().GetMethod(method) is var m && m != null) m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            foreach (var d in m_Listeners.ToArray()) call((T)d);
        }
    }

    [Serializable] public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);
        public void RemoveListener(UnityAction call) => Remove(call);
        public void Invoke() => Each<UnityAction>(a => a());
    }
    [Serializable] public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);
        public void RemoveListener(UnityAction<T0> call) => Remove(call);
        public void Invoke(T0 arg0) => Each<UnityAction<T0>>(a => a(arg0), arg0);
    }
    [Serializable] public class UnityEvent<T0, T1> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1) => Each<UnityAction<T0, T1>>(a => a(arg0, arg1), arg0, arg1);
    }
    [Serializable] public class UnityEvent<T0, T1, T2> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2) => Each<UnityAction<T0, T1, T2>>(a => a(arg0, arg1, arg2), arg0, arg1, arg2);
    }
    [Serializable] public class UnityEvent<T0, T1, T2, T3> : UnityEventBase
    {
        public void AddListener(UnityAction<T0, T1, T2, T3> call) => Add(call);
        public void RemoveListener(UnityAction<T0, T1, T2, T3> call) => Remove(call);
        public void Invoke(T0 arg0, T1 arg1, T2 arg2, T3 arg3) => Each<UnityAction<T0, T1, T2, T3>>(a => a(arg0, arg1, arg2, arg3), arg0, arg1, arg2, arg3);
    }
}
