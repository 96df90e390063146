// Stand-in for DOTween (DG.Tweening): tweens, sequences and the tween runner, advanced on the stand-in engine's frame loop.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    // Eases are computed as linear; the names are kept for the callers.
    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InQuart, OutQuart, InQuint, InCirc, OutCirc, InBack, OutBack, OutBounce }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }
    /// <summary>
    /// DOTween also has a CubicBezier path type, which this stub leaves out.
    /// </summary>
    public enum PathType { Linear, CatmullRom }
    /// <summary>
    /// Full3D is the only member here, so its numeric value is 0; DOTween's PathMode also has
    /// Ignore, TopDown2D and Sidescroller2D, and there Full3D is 1.
    /// </summary>
    public enum PathMode { Full3D }

    public abstract class Tween
    {
        public float timeScale = 1f;
        public object id;
        public object target;
        public TweenCallback onPlay, onStart, onUpdate, onStepComplete, onComplete, onKill;

        internal float duration, delay, delayLeft, position;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true, independentUpdate, isRelative, isSpeedBased;
        internal bool active = true, playing = true, started, complete, rendered;
        internal Sequence parent;

        internal Tween() { TweenManager.Add(this); }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        /// <summary>Reads the start values (first time the tween plays).</summary>
        internal virtual void Startup() { }
        /// <summary>Shows the tween at <paramref name="local"/> seconds into loop number <paramref name="loop"/>.</summary>
        internal abstract void Render(float local, int loop, float previous);

        internal void Advance(float dt)
        {
            if (!active || !playing || complete) return;
            if (target is UnityEngine.Object o && o == null) { Kill(false); return; }
            dt *= timeScale;
            if (delayLeft > 0) { delayLeft -= dt; if (delayLeft > 0) return; dt = -delayLeft; delayLeft = 0; }
            Begin();
            MoveTo(position + dt);
        }

        internal void Begin()
        {
            if (started) return;
            started = true;
            Startup();
            if (!active) return;
            onPlay?.Invoke();
            onStart?.Invoke();
        }

        /// <summary>Moves to <paramref name="p"/> seconds from the start (loops included), firing the callbacks passed.</summary>
        internal void MoveTo(float p)
        {
            if (!active) return;
            float full = FullDuration, before = position;
            p = Math.Clamp(p, 0, full);
            position = p;
            bool done = p >= full;
            int oldLoop = LoopOf(before), newLoop = done && loops >= 0 ? Math.Max(loops - 1, 0) : LoopOf(p);
            float prev = rendered ? before - oldLoop * duration : -1;
            rendered = true;
            for (int l = oldLoop; l < newLoop; l++, prev = -1)
            {
                Render(duration, l, prev);
                if (!active) return;
                onStepComplete?.Invoke();
            }
            Render(done ? duration : p - newLoop * duration, newLoop, prev);
            onUpdate?.Invoke();
            if (done && !complete && active)
            {
                complete = true;
                playing = false;
                onStepComplete?.Invoke();
                onComplete?.Invoke();
                if (autoKill && parent == null) Kill(false);
            }
        }

        int LoopOf(float p) => duration <= 0 ? 0 : Math.Min((int)(p / duration), loops < 0 ? int.MaxValue : Math.Max(loops - 1, 0));

        /// <summary>Back to the start of the first loop (nested tweens when their sequence loops).</summary>
        internal virtual void Reset()
        {
            complete = false;
            position = 0;
            if (started) Render(0, 0, -1);
            rendered = false;
        }

        internal void Kill(bool andComplete)
        {
            if (!active) return;
            if (andComplete) Complete();
            if (!active) return;
            active = false;
            playing = false;
            onKill?.Invoke();
        }

        internal void Complete()
        {
            if (!active || complete || loops < 0) return;
            Begin();
            MoveTo(FullDuration);
        }

        internal void GotoTime(float to, bool andPlay)
        {
            if (!active) return;
            delayLeft = 0;
            Begin();
            if (to < position) Reset();
            complete = false;
            MoveTo(to);
            playing = andPlay && !complete;
        }

        internal void Rewind(bool includeDelay = true)
        {
            if (!active) return;
            Reset();
            playing = false;
            delayLeft = includeDelay ? delay : 0;
        }
    }

    public abstract class Tweener : Tween
    {
        internal Tweener() { }
        public abstract Tweener ChangeStartValue(object newStartValue, float newDuration = -1);
        public abstract Tweener ChangeEndValue(object newEndValue, bool snapStartValue = false);
    }

    /// <summary>A list of tweens and callbacks placed on one timeline.</summary>
    public sealed class Sequence : Tween
    {
        sealed class Item { public float at; public Tween tween; public TweenCallback callback; }
        readonly List<Item> _items = new List<Item>();
        float _lastStart;

        internal Sequence() { ease = Ease.Linear; }

        internal Sequence Insert(float at, Tween t, TweenCallback cb)
        {
            if (t != null)
            {
                if (t.parent != null || !t.active) return this;
                t.parent = this;
                t.playing = false;
                if (t.loops < 0) t.loops = 1;
            }
            _items.Add(new Item { at = at, tween = t, callback = cb });
            float end = at + (t == null ? 0 : t.delay + t.FullDuration);
            if (end > duration) duration = end;
            return this;
        }

        public Sequence Append(Tween t) { _lastStart = duration; return Insert(duration, t, null); }
        public Sequence Join(Tween t) => Insert(_lastStart, t, null);
        public Sequence Insert(float atPosition, Tween t) => Insert(atPosition, t, null);
        public Sequence AppendInterval(float interval) { _lastStart = duration; duration += interval; return this; }
        public Sequence AppendCallback(TweenCallback callback) => Insert(duration, null, callback);

        internal override void Reset()
        {
            for (int i = _items.Count - 1; i >= 0; i--) _items[i].tween?.Reset();
            complete = false;
            position = 0;
            rendered = false;
        }

        internal override void Render(float local, int loop, float previous)
        {
            bool back = loopType == LoopType.Yoyo && (loop & 1) == 1;
            if (back) local = duration - local;
            else if (previous < 0)
                for (int i = _items.Count - 1; i >= 0; i--) _items[i].tween?.Reset(); // a loop starts again: nested tweens back to their start, last first
            foreach (var item in _items.ToArray())
            {
                if (!active) return;
                if (item.callback != null)
                {
                    if (!back && previous < item.at && local >= item.at) item.callback();
                    continue;
                }
                var t = item.tween;
                float p = local - item.at - t.delay;
                if (p < 0 && !t.started || !t.active) continue;
                t.Begin();
                t.MoveTo(Math.Max(p, 0));
            }
        }
    }

    internal static class TweenManager
    {
        static readonly List<Tween> All = new List<Tween>();

        internal static void Add(Tween t)
        {
            EngineLoop.PreUpdate -= Update;
            EngineLoop.PreUpdate += Update;
            All.Add(t);
        }

        static void Update()
        {
            float scaled = Time.deltaTime, unscaled = Time.unscaledDeltaTime;
            foreach (var t in All.ToArray())
            {
                if (t.active && t.parent == null)
                {
                    try { t.Advance(t.independentUpdate ? unscaled : scaled); }
                    // DOTween's safe mode: a tween whose target/getter fails is logged once and killed.
                    catch (Exception e) { Debug.LogException(e); t.Kill(false); }
                }
            }
            All.RemoveAll(t => !t.active || t.parent != null && !t.parent.active);
        }

        internal static List<Tween> Find(object targetOrId)
        {
            var list = new List<Tween>();
            foreach (var t in All)
                if (t.active && t.parent == null && (Equals(t.target, targetOrId) || Equals(t.id, targetOrId))) list.Add(t);
            return list;
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();

        public static TweenerCore<float, float, Plugins.Options.FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
            => new TweenerCore<float, float, Plugins.Options.FloatOptions>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => Math.Abs(b - a), (a, b) => a + b);
        public static TweenerCore<double, double, Plugins.Options.NoOptions> To(DOGetter<double> getter, DOSetter<double> setter, double endValue, float duration)
            => new TweenerCore<double, double, Plugins.Options.NoOptions>(getter, setter, endValue, duration, (a, b, t) => a + (b - a) * t, (a, b) => (float)Math.Abs(b - a), (a, b) => a + b);
        public static TweenerCore<int, int, Plugins.Options.NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
            => new TweenerCore<int, int, Plugins.Options.NoOptions>(getter, setter, endValue, duration, (a, b, t) => (int)Math.Round(a + (b - a) * (double)t), (a, b) => Math.Abs(b - a), (a, b) => a + b);
        public static TweenerCore<Vector2, Vector2, Plugins.Options.VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
            => new TweenerCore<Vector2, Vector2, Plugins.Options.VectorOptions>(getter, setter, endValue, duration, Vector2.LerpUnclamped, Vector2.Distance, (a, b) => a + b);
        public static TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => Vectors.V3(getter, setter, endValue, duration);
        public static TweenerCore<Color, Color, Plugins.Options.ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
            => Vectors.Col(getter, setter, endValue, duration);

        /// <summary>Kills the tweens with this target or id; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            var list = TweenManager.Find(targetOrId);
            foreach (var t in list) t.Kill(complete);
            return list.Count;
        }

        public static bool IsTweening(object targetOrId, bool alsoCheckIfIsPlaying = false)
        {
            foreach (var t in TweenManager.Find(targetOrId))
                if (!alsoCheckIfIsPlaying || t.playing && !t.complete) return true;
            return false;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            var s = DOTween.Sequence().AppendInterval(delay);
            s.independentUpdate = ignoreTimeScale;
            s.onStepComplete = callback;
            return s;
        }
    }

    internal static class Vectors
    {
        internal static TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions> V3(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
            => new TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions>(getter, setter, endValue, duration, Vector3.LerpUnclamped, Vector3.Distance, (a, b) => a + b);
        internal static TweenerCore<Color, Color, Plugins.Options.ColorOptions> Col(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
            => new TweenerCore<Color, Color, Plugins.Options.ColorOptions>(getter, setter, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t),
                (a, b) => Math.Abs(b.a - a.a), (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>Tweens a value read by a getter and written by a setter from its start to its end value.</summary>
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        public T1 startValue;
        public T2 endValue;
        public TPlugOptions plugOptions;
        public DOGetter<T1> getter;
        public DOSetter<T1> setter;
        internal readonly Func<T1, T2, float, T1> lerp;
        internal readonly Func<T1, T2, float> distance;
        internal readonly Func<T1, T2, T2> addRelative;
        bool _startSet;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2, float, T1> lerp, Func<T1, T2, float> distance, Func<T1, T2, T2> addRelative)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = Math.Max(0, duration);
            this.lerp = lerp;
            this.distance = distance;
            this.addRelative = addRelative;
        }

        internal override void Startup()
        {
            // As DOTween's safe mode: a getter on a missing (null) target fails the startup, and the tween is killed.
            try { if (!_startSet) startValue = getter(); }
            catch (NullReferenceException) { Debug.LogWarning("DOTween: tween startup failed (null target/property), the tween is killed"); Kill(false); return; }
            _startSet = true;
            if (isRelative && addRelative != null) { endValue = addRelative(startValue, endValue); isRelative = false; }
            if (isSpeedBased && distance != null)
            {
                float speed = duration;
                duration = speed > 0 ? distance(startValue, endValue) / speed : 0;
                isSpeedBased = false;
            }
        }

        internal override void Render(float local, int loop, float previous)
        {
            float t = duration > 0 ? local / duration : 1f;
            if (loopType == LoopType.Yoyo && (loop & 1) == 1) t = 1f - t;
            else if (loopType == LoopType.Incremental) t += loop;
            setter(lerp(startValue, endValue, t));
        }

        public override Tweener ChangeStartValue(object newStartValue, float newDuration = -1)
        {
            if (newStartValue is T1 v) { startValue = v; _startSet = true; }
            else Debug.LogWarning($"DOTween ChangeStartValue: a {newStartValue?.GetType().Name} is not a {typeof(T1).Name}");
            if (newDuration >= 0) duration = newDuration;
            return this;
        }

        public override Tweener ChangeEndValue(object newEndValue, bool snapStartValue = false)
        {
            if (newEndValue is T2 v) endValue = v;
            else Debug.LogWarning($"DOTween ChangeEndValue: a {newEndValue?.GetType().Name} is not a {typeof(T2).Name}");
            if (snapStartValue) { startValue = getter(); _startSet = true; }
            return this;
        }

        public TweenerCore<T1, T2, TPlugOptions> ChangeStartValue(T1 newStartValue, float newDuration = -1) { ChangeStartValue((object)newStartValue, newDuration); return this; }
        public TweenerCore<T1, T2, TPlugOptions> ChangeEndValue(T2 newEndValue, bool snapStartValue = false) { ChangeEndValue((object)newEndValue, snapStartValue); return this; }
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>
    /// These option structs are empty in this stub, so the settings DOTween's carry cannot be set:
    /// snapping for floats, axis constraint and snapping for vectors, and alpha-only for colours.
    /// </summary>
    public struct NoOptions { }
    public struct FloatOptions { }
    public struct VectorOptions { }
    public struct ColorOptions { }
    public struct StringOptions { }
    public struct PathOptions { }
}
