// Stand-in for DOTween (DG.Tweening): the Set*/On* chain and the play controls of a tween.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null) t.ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && !t.started) { t.delay = delay; t.delayLeft = delay; }
            return t;
        }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            if (t != null && !t.started) { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; }
            return t;
        }
        /// <summary>
        /// Only the choice of unscaled time is kept in this stub; DOTween's SetUpdate overloads
        /// also choose which update loop drives the tween.
        /// </summary>
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { if (t != null) t.independentUpdate = isIndependentUpdate; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { if (t != null) t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { if (t != null) t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { if (t != null) t.target = target; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { if (t != null && !t.started) t.isRelative = isRelative; return t; }
        public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { if (t != null && !t.started) t.isSpeedBased = isSpeedBased; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onPlay = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onKill = action; return t; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { if (t != null && t.active && !t.complete) t.playing = true; return t; }
        public static T Pause<T>(this T t) where T : Tween { if (t != null) t.playing = false; return t; }
        public static void Kill(this Tween t, bool complete = false) => t?.Kill(complete);
        public static void Complete(this Tween t) => t?.Complete();
        public static void Restart(this Tween t, bool includeDelay = true, float changeDelayTo = -1)
        {
            if (t == null || !t.active) return;
            if (changeDelayTo >= 0) t.delay = changeDelayTo;
            t.Rewind(includeDelay);
            t.playing = true;
        }
        public static void Rewind(this Tween t, bool includeDelay = true) => t?.Rewind(includeDelay);
        public static void Goto(this Tween t, float to, bool andPlay = false) => t?.GotoTime(to, andPlay);
        public static bool IsActive(this Tween t) => t != null && t.active;
        public static bool IsPlaying(this Tween t) => t != null && t.active && t.playing && !t.complete;
        public static bool IsComplete(this Tween t) => t != null && t.complete;
        public static float Duration(this Tween t, bool includeLoops = true) => t == null ? 0 : includeLoops ? t.FullDuration : t.duration;
        public static float Elapsed(this Tween t, bool includeLoops = true) => t == null ? 0 : includeLoops ? t.position : t.position - (t.duration > 0 ? (int)(t.position / t.duration) * t.duration : 0);
        /// <summary>For a coroutine: waits until the tween is complete or killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t) => new WaitWhile(() => t != null && t.active && !t.complete);
    }
}
