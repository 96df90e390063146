/*
 * Ties DOTween animations to named game time rates by rewriting their time scale on every update.
 * It also moves a Transform along cubic Bezier curves: BezierPath samples the curves into points,
 * and a linear DOPath follows those points. CreateCurve must run on a cleared BezierPath before
 * pathPoints is read.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Core.PathCore;
using System.Collections.Generic;
using UnityEngine;
using System;
using static DG.Tweening.Plugins.Core.PathCore.Path;
using DG.Tweening.Plugins.Options;

/// <summary>
/// DoTween的拓展类。
/// 注意：必须在主线程使用。因为DoTween线程不安全，有一些特有的判断会报错。
/// </summary>

    public static class DoTweenExtention
    {
        /// <summary>
        /// DOTween keeps one OnUpdate callback per tween, so use this variant to run extra
        /// per-frame code; the action runs after the scale is set.
        /// </summary>
        public static Tweener SetTimeRateTypeWithUpdate(this Tweener tween, string timeRateType, Action  onUpdateLateAction = null)
        {
            return tween.OnUpdate(() =>
            {
                // The rate is read every frame, so a change to it applies on the next update;
                // before the first update the tween runs at its existing scale.
                tween.timeScale = GameEntity.TimeRateCtrl.TimeScale(timeRateType);
                onUpdateLateAction?.Invoke();

            }); 
        }
        public static Tweener SetTimeRateType(this Tweener tween, string timeRateType)
        {
            return tween.OnUpdate(() =>
            {
                tween.timeScale = GameEntity.TimeRateCtrl.TimeScale(timeRateType);
                
            }); 
        }

        public static Sequence SetTimeRateType(this Sequence seq, string timeRateType)
        {
            return seq.OnUpdate(() =>
            {
                seq.timeScale = GameEntity.TimeRateCtrl.TimeScale(timeRateType);
                
            }); 
        }

        public static TweenerCore<Vector3, Path,PathOptions> DoBezierPath(this Transform trans, List<Vector3> poslist,float duration)
        {
            if (trans==null)
            {
                return null;
            }
            // A cubic segment needs four points: a start, two handles and an end. Seven points
            // make two segments that share the fourth point.
            if (poslist.Count<4)
            {
                Debug.LogError("路径点数最少有4个！");
                return null;
            }

            BezierPath bezierPath = new BezierPath();
            bezierPath.DeletePath();
            bezierPath.CreateCurve(poslist);
            // Linear moves between densely sampled points approximate the curve, and Full3D lets
            // the path use every axis.
            var tween = trans.DOPath(bezierPath.pathPoints.ToArray(), duration, PathType.Linear, PathMode.Full3D);
            return tween;
        }

        private class BezierPath
        {
            public List<Vector3> pathPoints;
            private int segments;
            public int pointCount;

            public BezierPath()
            {
                pathPoints = new List<Vector3>();
                // This total of samples is split over the segments; the starting point is added on
                // top of it.
                pointCount = 50;
            }

            public void DeletePath()
            {
                pathPoints.Clear();
            }

            Vector3 BezierPathCalculation(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
            {
                float tSqrt = t * t;
                float tCube = t * tSqrt;
                float tReverse = 1 - t;
                float tReverseSqrt = tReverse * tReverse;
                float tReverseCube = tReverse * tReverseSqrt;
                // Gives (1-t)^3 p0 + 3(1-t)^2 t p1 + 3(1-t) t^2 p2 + t^3 p3, so t=0 returns p0 and
                // t=1 returns p3.
                return tReverseCube * p0 + 3 * tReverseSqrt * t * p1 + 3 * tReverse * tSqrt * p2 + tCube * p3;
            }

            public void CreateCurve(List<Vector3> controlPoints)
            {
                // Uses integer division: 10 points give 3 segments, and each segment gets 50/3 =
                // 16 samples at a step of 1/16.
                this.segments = controlPoints.Count / 3;
                // Steps by 3 because each segment's last point is the next one's first; with 10
                // points, i takes 0, 3 and 6.
                for (int i = 0; i < controlPoints.Count - 3; i += 3)
                {
                    Vector3 p0 = controlPoints[i];
                    Vector3 p1 = controlPoints[i + 1];
                    Vector3 p2 = controlPoints[i + 2];
                    Vector3 p3 = controlPoints[i + 3];
                    if (i == 0)
                    {
                        // Only the first segment adds its t=0 point; later segments start at j=1,
                        // so a shared point is not added twice.
                        pathPoints.Add(BezierPathCalculation(p0, p1, p2, p3, 0));
                    }
                    for (int j = 1; j <= pointCount / segments; j++)
                    {
                        // With 50 points and 2 segments the step is 1/25, so t runs 0.04 …
                        // 1. The next segment's t=0 is this segment's end point.
                        float t = 1.0f / (pointCount / segments) * j;
                        Vector3 pixel = new Vector3();
                        pixel = BezierPathCalculation(p0, p1, p2, p3, t);
                        pathPoints.Add(pixel);
                    }
                }
            }
        }
    }
