// Stand-in for Unity (UnityEngine): the player loop, driven by the host — Time, coroutines, Invoke and deferred Destroy follow it.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly ConcurrentQueue<Action> s_Posted = new ConcurrentQueue<Action>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> s_Destroys = new List<(Object, float)>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        class InvokeEntry { public MonoBehaviour target; public string method; public float at, repeat; }
        static float s_FixedAccum;

        public static event Action PreUpdate;

        public static void Post(Action action) { if (action != null) s_Posted.Enqueue(action); }
        public static void Run(int frames, float deltaTime) { for (int i = 0; i < frames; i++) Step(deltaTime); }

        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            for (int n = s_Posted.Count; n > 0 && s_Posted.TryDequeue(out var a); n--) Guard(a);
            PreUpdate?.Invoke();
            var all = s_Behaviours.ToArray();
            foreach (var b in all)
                if (!b.m_Started && b.isActiveAndEnabled) { b.m_Started = true; b.Send("Start"); }
            s_FixedAccum += Time.deltaTime;
            // Runs at most ten fixed steps in one frame and then drops any time that is left over;
            // Unity bounds the catch-up through maximumDeltaTime instead.
            for (int i = 0; s_FixedAccum >= Time.fixedDeltaTime && i < 10; i++)
            {
                s_FixedAccum -= Time.fixedDeltaTime;
                Time.s_InFixed = true;
                Call(all, "FixedUpdate");
                Time.s_InFixed = false;
                RunCoroutines(Coroutine.Phase.Fixed);
            }
            if (s_FixedAccum >= Time.fixedDeltaTime) s_FixedAccum = 0;
            Call(all, "Update");
            RunInvokes();
            RunCoroutines(Coroutine.Phase.Update);
            Call(all, "LateUpdate");
            RunCoroutines(Coroutine.Phase.EndOfFrame);
            FlushDestroys();
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            PlayerPrefs.Save();
        }

        static void Call(MonoBehaviour[] all, string message)
        {
            foreach (var b in all)
                if (b.m_Started && b.isActiveAndEnabled) b.Send(message);
        }
        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        internal static void Register(MonoBehaviour b)
        {
            if (b.m_Registered) return;
            b.m_Registered = true;
            var t = b.GetType();
            if (MonoBehaviour.FindMessage(t, "Start") != null || MonoBehaviour.FindMessage(t, "Update") != null
                || MonoBehaviour.FindMessage(t, "LateUpdate") != null || MonoBehaviour.FindMessage(t, "FixedUpdate") != null)
                s_Behaviours.Add(b);
        }

        public static void ApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void ApplicationQuit() { Application.s_Quitting = true; Broadcast("OnApplicationQuit"); PlayerPrefs.Save(); }
        static void Broadcast(string message, params object[] args)
        {
            foreach (var go in GameObject.s_All.ToArray())
                if (go.activeInHierarchy)
                    foreach (var c in go.m_Components.ToArray())
                        if (c is MonoBehaviour mb && mb.m_Awoken && !mb.m_Destroyed) mb.Send(message, args);
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay) => s_Destroys.Add((obj, Time.time + delay));
        static void FlushDestroys()
        {
            if (s_Destroys.Count == 0) return;
            var due = s_Destroys.FindAll(d => d.at <= Time.time);
            s_Destroys.RemoveAll(d => d.at <= Time.time);
            foreach (var d in due) if (Object.IsAlive(d.obj)) d.obj.DestroyNow();
        }
        /// <summary>Destroys at once every object passed to Destroy that is due (the host may call this between frames).</summary>
        public static void FlushPendingDestroys() => FlushDestroys();

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat) =>
            s_Invokes.Add(new InvokeEntry { target = target, method = method, at = Time.time + time, repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour target, string method) =>
            s_Invokes.RemoveAll(e => e.target == (object)target && (method == null || e.method == method));
        internal static bool IsInvoking(MonoBehaviour target, string method) =>
            s_Invokes.Exists(e => e.target == (object)target && (method == null || e.method == method));
        static void RunInvokes()
        {
            foreach (var e in s_Invokes.ToArray())
            {
                if (e.target.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (e.at > Time.time || !s_Invokes.Contains(e)) continue;
                if (e.repeat > 0) e.at += e.repeat; else s_Invokes.Remove(e);
                e.target.CallByName(e.method, null);
            }
        }

        // ---- coroutines ----
        internal static void StartCoroutine(Coroutine co)
        {
            co.Advance();
            if (!co.m_Done) s_Coroutines.Add(co);
        }
        static void RunCoroutines(Coroutine.Phase phase)
        {
            foreach (var co in s_Coroutines.ToArray())
                if (!co.m_Done && co.Ready(phase)) co.Advance();
            s_Coroutines.RemoveAll(c => c.m_Done);
        }
    }

    public class YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }

    public sealed class WaitForSeconds : YieldInstruction { internal readonly float m_Seconds; public WaitForSeconds(float seconds) { m_Seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_Until = -1;
        public float waitTime { get; set; }
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (m_Until < 0) m_Until = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < m_Until) return true;
                m_Until = -1;
                return false;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitUntil(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => !m_Predicate();
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> m_Predicate;
        public WaitWhile(Func<bool> predicate) { m_Predicate = predicate; }
        public override bool keepWaiting => m_Predicate();
    }

    /// <summary>A running coroutine: a stack of iterators and what the top one waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Fixed, Update, EndOfFrame }
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Root;
        readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
        internal bool m_Done;
        object m_Wait;
        int m_Frame;
        float m_Until;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_Owner = owner; m_Root = routine; m_Stack.Push(routine); }

        internal void Stop() { m_Done = true; m_Stack.Clear(); m_Owner?.m_Coroutines?.Remove(this); }

        internal bool Ready(Phase phase)
        {
            switch (m_Wait)
            {
                case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == Phase.Fixed;
            }
            if (phase != Phase.Update || Time.frameCount <= m_Frame) return false;
            switch (m_Wait)
            {
                case WaitForSeconds _: return Time.time >= m_Until;
                case Coroutine c: return c.m_Done;
                case AsyncOperation op: return op.isDone;
                case IEnumerator e: return !e.MoveNext();
                case System.Threading.Tasks.Task t: return t.IsCompleted;
                default: return true;
            }
        }

        internal void Advance()
        {
            while (!m_Done && m_Stack.Count > 0)
            {
                var top = m_Stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e, m_Owner); Stop(); return; }
                // A coroutine that stopped itself (StopCoroutine on its own handle) ends there.
                if (m_Done) return;
                if (!moved) { m_Stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator nested && !(y is CustomYieldInstruction)) { m_Stack.Push(nested); continue; }
                // A wait on a condition that already holds goes on at once.
                if ((y is WaitUntil || y is WaitWhile) && !((CustomYieldInstruction)y).keepWaiting) continue;
                m_Wait = y;
                m_Frame = Time.frameCount;
                if (y is WaitForSeconds w) m_Until = Time.time + w.m_Seconds;
                return;
            }
            if (!m_Done) Stop();
        }
    }

    public static class Time
    {
        internal static bool s_InFixed;
        static float s_FixedTime;
        public static float time { get; private set; }
        public static float deltaTime => s_InFixed ? fixedDeltaTime : s_Delta;
        static float s_Delta;
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        /// <summary>
        /// Follows the unscaled time that the host passes to Step, not the wall clock as in Unity,
        /// so WaitForSecondsRealtime also waits on host frames.
        /// </summary>
        public static float realtimeSinceStartup => unscaledTime;
        public static double realtimeSinceStartupAsDouble => unscaledTime;
        public static double timeAsDouble => time;
        public static float timeSinceLevelLoad => time - s_LevelLoadTime;
        internal static float s_LevelLoadTime;
        public static int frameCount { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float fixedUnscaledDeltaTime => fixedDeltaTime;
        public static float fixedTime => s_FixedTime;
        /// <summary>
        /// Returns the raw scaled delta, while Unity returns a smoothed value.
        /// </summary>
        public static float smoothDeltaTime => s_Delta;
        /// <summary>
        /// Stored only; Advance never clamps a frame's delta to it as Unity does.
        /// </summary>
        public static float maximumDeltaTime { get; set; } = 0.3333333f;

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            s_Delta = dt * timeScale;
            time += s_Delta;
            // fixedTime is set equal to time every frame, while Unity moves it forward in
            // fixedDeltaTime steps.
            s_FixedTime = time;
        }
    }
}
