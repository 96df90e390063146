/*
 * Keeps a registry of named timelines and answers delta-time and scale queries by name; TimerEvent
 * asks it for its delta every frame. InitCtrl must run before any query. Any unknown name logs an
 * error and falls back to Default, and that fallback lookup itself throws if Default was never
 * registered.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Dortario.Framework
{
    //时间速率管理器
    public class TimeRateCtrl : BaseCtrl
    {
        private Dictionary<string, TimeRateConfig> timeRateDic = new Dictionary<string, TimeRateConfig>();

        //初始化各种默认时间轴
        public override void InitCtrl()
        {
            // Both built-in timelines start at scale 1 and can later be retuned with
            // ChangeTimeRate.
            AddTimeRate(BaseTimeRateType.Default, TimeDefineType.Default, 1);
            AddTimeRate(BaseTimeRateType.DefaultUnscale, TimeDefineType.UnScaled, 1);
        }

        /// <summary>
        /// 按照默认类型，获取DeltaTime
        /// </summary>
        /// <returns></returns>
        public float DeltaTime()
        {
            return DeltaTime(BaseTimeRateType.Default);
        }

        /// <summary>
        /// 获取改TimeName定义的TimeScale类型的DeltaTime
        /// </summary>
        /// <param name="timeRateName"></param>
        /// <returns></returns>
        public float DeltaTime(string timeRateName)
        {
            if (IsExistTimeRate(timeRateName) == false)
            {
                Debug.LogError("DeltaTime：不存在的TimeRate:" + timeRateName + "!");
                // An unknown name is logged but not fatal; the caller silently gets Default's
                // delta instead.
                timeRateName = BaseTimeRateType.Default;
            }

            return timeRateDic[timeRateName].DeltaTime;
        }

        /// <summary>
        /// 获取该TimeName定义的TimeScale
        /// </summary>
        /// <param name="timeRateName"></param>
        /// <returns></returns>
        public float TimeScale(string timeRateName)
        {
            if (IsExistTimeRate(timeRateName) == false)
            {
                Debug.LogError("DeltaTime：不存在的TimeRate:" + timeRateName + "!");
                timeRateName = BaseTimeRateType.Default;
            }

            return timeRateDic[timeRateName].TimeScale;
        }

        /// <summary>
        /// Converts a duration by dividing by the timeline's scale. Example: scale 2 and originTime
        /// 3 give 1.5, and scale 0.5 gives 6.
        /// </summary>
        public float GetScaledTime(string timeRateName, float originTime)
        {
            //不考虑等于0的情况
            float g = TimeScale(timeRateName);

            // A zero or negative scale would divide by zero or flip the sign, so 0 is returned
            // instead.
            if (g <= 0)
            {
                return 0;
            }

            return originTime / g;
        }

        public bool IsExistTimeRate(string timeRateName)
        {
            return timeRateDic.ContainsKey(timeRateName);
        }

        public void AddTimeRate(string timeRateName, TimeDefineType type, float defaultScale)
        {
            if (IsExistTimeRate(timeRateName) == true)
            {
                Debug.LogError("AddTimeRate：添加重复！已经存在的TimeRate:" + timeRateName + "!");
                return;
            }

            // A duplicate name is rejected above, so the first registered config always wins.
            timeRateDic.Add(timeRateName, new TimeRateConfig(type, defaultScale));
        }

        public void ChangeTimeRate(string timeRateName, float newScale)
        {
            if (IsExistTimeRate(timeRateName) == false)
            {
                Debug.LogError("ChangeTimeRate：不存在的TimeRate:" + timeRateName + "!");
                return;
            }

            // TimeRateConfig is a struct stored by value and has no setters, so the entry is
            // replaced with a new config that keeps the old Type.
            timeRateDic[timeRateName] = new TimeRateConfig(timeRateDic[timeRateName].Type, newScale);
        }
    }
}
