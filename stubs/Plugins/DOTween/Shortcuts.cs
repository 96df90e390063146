// Stand-in for DOTween (DG.Tweening): the DO* shortcuts on engine types (Transform, RectTransform, CanvasGroup, SpriteRenderer, Material, Camera).
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static TweenerCore<float, float, FloatOptions> F(object target, DOGetter<float> g, DOSetter<float> s, float end, float d) => DOTween.To(g, s, end, d).SetTarget(target);
        internal static TweenerCore<Vector2, Vector2, VectorOptions> V2(object target, DOGetter<Vector2> g, DOSetter<Vector2> s, Vector2 end, float d) => DOTween.To(g, s, end, d).SetTarget(target);
        internal static TweenerCore<Vector3, Vector3, VectorOptions> V3(object target, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 end, float d) => Vectors.V3(g, s, end, d).SetTarget(target);
        internal static TweenerCore<Color, Color, ColorOptions> Col(object target, DOGetter<Color> g, DOSetter<Color> s, Color end, float d) => Vectors.Col(g, s, end, d).SetTarget(target);
        internal static TweenerCore<Color, Color, ColorOptions> Fade(object target, DOGetter<Color> g, DOSetter<Color> s, float alpha, float d)
        {
            var c = g();
            return Col(target, g, s, new Color(c.r, c.g, c.b, alpha), d);
        }

        // ---- Transform ----
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => V3(t, () => t.position, v => t.position = v, endValue, duration);
        /// <summary>
        /// The snapping argument is ignored here and on the other Move, AnchorPos, SizeDelta and
        /// Jump shortcuts; in DOTween, true rounds the tweened values to whole numbers.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) => Axis(t, false, 0, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) => Axis(t, false, 1, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => V3(t, () => t.localPosition, v => t.localPosition = v, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) => Axis(t, true, 0, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => Axis(t, true, 1, endValue, duration);

        /// <summary>Moves one axis: the other axes keep the value they have when each frame is set.</summary>
        static TweenerCore<Vector3, Vector3, VectorOptions> Axis(Transform t, bool local, int axis, float end, float d)
        {
            DOGetter<Vector3> g = local ? () => t.localPosition : () => t.position;
            var tw = V3(t, g, v =>
            {
                var p = g();
                p[axis] = v[axis];
                if (local) t.localPosition = p; else t.position = p;
            }, default, d);
            var e = g();
            e[axis] = end;
            tw.endValue = e;
            return tw;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, Vector3 endValue, float duration) => V3(t, () => t.localScale, v => t.localScale = v, endValue, duration);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform t, float endValue, float duration) => t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        /// <summary>
        /// Unlike DOTween, RotateMode.Fast does not take the shortest way round here: going from
        /// 350 to 10 degrees turns back through 180 degrees instead of 20 degrees forward.
        /// </summary>
        public static TweenerCore<Vector3, Vector3, VectorOptions> DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rot(V3(t, () => t.eulerAngles, v => t.eulerAngles = v, endValue, duration), mode);
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => Rot(V3(t, () => t.localEulerAngles, v => t.localEulerAngles = v, endValue, duration), mode);
        // Euler angles go straight from start to end; the AxisAdd modes add the value to the start.
        static TweenerCore<Vector3, Vector3, VectorOptions> Rot(TweenerCore<Vector3, Vector3, VectorOptions> tw, RotateMode mode)
            => mode == RotateMode.LocalAxisAdd || mode == RotateMode.WorldAxisAdd ? tw.SetRelative() : tw;

        /// <summary>
        /// The elasticity argument is ignored in this stub, so the punch is always a plain damped
        /// sine; in DOTween, elasticity sets how far the value overshoots the start on the way
        /// back.
        /// </summary>
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
            => Wave(t, () => t.localScale, v => t.localScale = v, punch, duration, vibrato, null);
        public static Tweener DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
            => Wave(t, () => t.localEulerAngles, v => t.localEulerAngles = v, punch, duration, vibrato, null);
        /// <summary>
        /// Unlike DOTween, randomness, snapping and fadeOut are ignored here: each offset is drawn
        /// evenly on each axis, and the offsets always shrink toward the end.
        /// </summary>
        public static Tweener DOShakePosition(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
            => Wave(t, () => t.position, v => t.position = v, new Vector3(strength, strength, strength), duration, vibrato, new System.Random());

        /// <summary>Swings around the start value (punch: a damped sine; shake: random offsets) and ends on the start value.</summary>
        static TweenerCore<Vector3, Vector3, VectorOptions> Wave(Transform t, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3 amount, float duration, int vibrato, System.Random shake)
        {
            vibrato = Math.Max(1, vibrato);
            var tw = new TweenerCore<Vector3, Vector3, VectorOptions>(g, s, amount, duration, (a, b, k) =>
            {
                if (k >= 1) return a;
                float f = 1 - k;
                if (shake == null) return a + b * (MathF.Sin(k * MathF.PI * vibrato) * f);
                return a + new Vector3(b.x * (float)(shake.NextDouble() * 2 - 1), b.y * (float)(shake.NextDouble() * 2 - 1), 0) * f;
            }, null, null);
            return tw.SetTarget(t);
        }

        public static Sequence DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            numJumps = Math.Max(1, numJumps);
            var tw = new TweenerCore<Vector3, Vector3, VectorOptions>(() => t.position, v => t.position = v, endValue, duration,
                (a, b, k) => Vector3.LerpUnclamped(a, b, k) + new Vector3(0, jumpPower * MathF.Abs(MathF.Sin(k * MathF.PI * numJumps)), 0), null, null);
            return DOTween.Sequence().Append(tw).SetTarget(t);
        }

        /// <summary>
        /// The pathType, pathMode, resolution and gizmoColor arguments are ignored; in DOTween, a
        /// CatmullRom path curves smoothly through its points.
        /// </summary>
        public static TweenerCore<Vector3, Path, PathOptions> DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
            => PathTween(t, () => t.position, v => t.position = v, path, duration);
        public static TweenerCore<Vector3, Path, PathOptions> DOLocalPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
            => PathTween(t, () => t.localPosition, v => t.localPosition = v, path, duration);
        // The path is followed as straight lines through its points (CatmullRom included).
        static TweenerCore<Vector3, Path, PathOptions> PathTween(Transform t, DOGetter<Vector3> g, DOSetter<Vector3> s, Vector3[] points, float duration)
            => new TweenerCore<Vector3, Path, PathOptions>(g, s, new Path(points), duration, (a, p, k) => p.Evaluate(a, k), null, null).SetTarget(t);

        // ---- RectTransform ----
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => V2(t, () => t.anchoredPosition, v => t.anchoredPosition = v, endValue, duration);
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            var tw = V2(t, () => t.anchoredPosition, v => t.anchoredPosition = new Vector2(v.x, t.anchoredPosition.y), default, duration);
            tw.endValue = new Vector2(endValue, t.anchoredPosition.y);
            return tw;
        }
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            var tw = V2(t, () => t.anchoredPosition, v => t.anchoredPosition = new Vector2(t.anchoredPosition.x, v.y), default, duration);
            tw.endValue = new Vector2(t.anchoredPosition.x, endValue);
            return tw;
        }
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => V2(t, () => t.sizeDelta, v => t.sizeDelta = v, endValue, duration);

        // ---- other components ----
        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup c, float endValue, float duration) => F(c, () => c.alpha, v => c.alpha = v, endValue, duration);
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this SpriteRenderer r, float endValue, float duration) => Fade(r, () => r.color, v => r.color = v, endValue, duration);
        public static TweenerCore<Color, Color, ColorOptions> DOColor(this SpriteRenderer r, Color endValue, float duration) => Col(r, () => r.color, v => r.color = v, endValue, duration);

        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);
        public static int DORewind(this Component target, bool includeDelay = true)
        {
            var list = TweenManager.Find(target);
            foreach (var t in list) t.Rewind(includeDelay);
            return list.Count;
        }
    }
}

namespace DG.Tweening.Plugins.Core.PathCore
{
    /// <summary>The points of a path tween; the tween goes in straight lines from its start through them.</summary>
    public class Path
    {
        public Vector3[] wps;
        public Path(Vector3[] waypoints) { wps = waypoints ?? Array.Empty<Vector3>(); }

        internal Vector3 Evaluate(Vector3 start, float k)
        {
            float total = 0;
            var prev = start;
            foreach (var p in wps) { total += Vector3.Distance(prev, p); prev = p; }
            if (wps.Length == 0 || total <= 0) return wps.Length == 0 ? start : wps[wps.Length - 1];
            float left = Math.Clamp(k, 0, 1) * total;
            prev = start;
            foreach (var p in wps)
            {
                float len = Vector3.Distance(prev, p);
                if (left <= len) return len <= 0 ? p : Vector3.LerpUnclamped(prev, p, left / len);
                left -= len;
                prev = p;
            }
            return prev;
        }
    }
}
