/*
 * Defines named timelines, each a time source plus a speed multiplier. BaseTimeRateType holds the
 * two built-in names, and TimeRateConfig pairs a TimeDefineType with a scale and turns Unity's
 * frame delta into that timeline's delta. The struct has no setters, so changing a scale means
 * building a new value.
 */
using UnityEngine;

namespace Dortario.Framework
{
    //默认时间更新速率
    public class BaseTimeRateType
    {
        public const string Default = "Default";

        /// <summary>
        /// 不缩放时间，注意，不缩放时间是按现实时间演算的，并不是0
        /// </summary>
        public const string DefaultUnscale = "DefaultUnscale";
    }

    /// <summary>
    /// 更新时间速率的定义
    /// </summary>
    public struct TimeRateConfig
    {
        private TimeDefineType type; //类型
        private float scale; //倍速

        public TimeRateConfig(TimeDefineType t, float s)
        {
            type = t;
            scale = s;
        }

        public TimeDefineType Type
        {
            get { return type; }
        }

        //采用Time.deltaTime无法为等于0的Scale服务
        public float DeltaTime
        {
            get
            {
                switch (type)
                {
                    case TimeDefineType.Default:
                        return Time.deltaTime * scale;
                    case TimeDefineType.UnScaled:
                        // Example: scale 0.5 on a 0.02 s frame gives 0.01. unscaledDeltaTime
                        // ignores Time.timeScale, so this timeline keeps counting while the game's
                        // time scale is 0.
                        return Time.unscaledDeltaTime * scale;
                }

                // Any TimeDefineType other than the two cases above falls back to scaled time.
                return Time.deltaTime * scale;
            }
        }

        public float TimeScale
        {
            get { return scale; }
        }
    }
}
