/*
 * Holds the state of one pooled timer and the per-frame steps TimerCtrl drives. UpdateTimer adds
 * the timeline's delta; CompleteTimer fires the callback, carries over the excess time and counts
 * repeats; CallBackTimer guards the callback against a destroyed owner and exceptions. The fields
 * are public so TimerCtrl can refill them when it reuses an instance.
 */
using UnityEngine;

namespace Dortario.Framework
{
    public class TimerEvent
    {
        public string m_key = "";
        public int m_repeatCount; //重复次数
        public string timeRateType; //时间速率设定
        public TimerCallBack m_callBack; //回调函数
        public TimerUpdateType m_updateType; //计时的Update方式

        public float m_interval; //计时间隔
        public float m_currentTime; //当前时间
        public bool m_hasAutoDestroyOwner; //有自动销毁者
        public GameObject m_autoDestroyOwner; //自动销毁的对象
        public bool m_isStop; //停止的标志
        public int m_currentRepeat; //已重复的次数
        public bool m_isComplete; //完成的标志

        public bool m_destroyOnSceneChange = true; //切换场景时是否自动移除计时器,默认移除

        #region 绑定

        /// <summary>
        /// 将计时器与一个可为null的GameObject绑定，当这个GameObject为Null时，计时器将会停止运行
        /// </summary>
        /// <param name="gameObject"></param>
        public TimerEvent AttachToGameObject(GameObject gameObject)
        {
            m_autoDestroyOwner = gameObject;
            // The flag tells a never-attached timer apart from one whose owner was later
            // destroyed, because both leave the owner reading null.
            m_hasAutoDestroyOwner = m_autoDestroyOwner != null;
            return this;
        }

        #endregion

        #region 计时器控制

        /// <summary>
        /// 获取计时进度
        /// </summary>
        /// <returns></returns>
        public float TimePercent()
        {
            if (m_interval != 0)
            {
                // Example: 1.5 of a 2 s interval gives 0.75. Overshoot clamps to 1, and a zero
                // interval gives 0.
                return Mathf.Clamp01(m_currentTime / m_interval);
            }

            return 0;
        }

        /// <summary>
        /// 获取总时间减去当前的时间，获取剩余时间
        /// </summary>
        /// <returns></returns>
        public float LeftTime()
        {
            // Not clamped, so the result is negative in the frame the time overshoots the
            // interval, before CompleteTimer subtracts it.
            return m_interval - m_currentTime;
        }

        /// <summary>
        /// 更改时间间隔，但是不重置计时器
        /// </summary>
        /// <param name="interval"></param>
        public void ResetInterval(float interval)
        {
            // Keeps the proportion of progress. Example: 1 of 4 is 25%, so with a new interval of
            // 8 the time becomes 2.
            m_currentTime = TimePercent() * interval;
            m_interval = interval;
        }

        #endregion

        #region 计时器运行

        /// <summary>
        /// 每帧计时器的更新
        /// </summary>
        public void UpdateTimer()
        {
            if (m_isStop)
            {
                return;
            }

            // The delta comes from the named timeline, so a stopped timer or a zero-scale timeline
            // freezes progress.
            m_currentTime += BaseEntity.TimeRateCtrl.DeltaTime(timeRateType);
        }

        /// <summary>
        /// 完成当前计时器的回调
        /// </summary>
        public void CompleteTimer()
        {
            CallBackTimer();
            // Subtracting the interval instead of zeroing keeps the overshoot, so intervals don't
            // drift.
            m_currentTime -= m_interval;
            if (m_repeatCount > 0)
            {
                m_currentRepeat++;
            }

            // Only positive counts increment. Example: repeatCount 3 completes after the third
            // fire; 0 completes after the first; a negative count never completes.
            if (m_currentRepeat == m_repeatCount)
            {
                m_isComplete = true;
            }
        }

        //给此类用的的回调函数
        //异常和回调回调保护，减少错误的传播，方便错误的发现和定位
        public void CallBackTimer()
        {
            // Unity's overloaded null check is true for a destroyed GameObject, so the callback is
            // skipped once an attached owner is gone.
            if (m_hasAutoDestroyOwner && m_autoDestroyOwner == null)
            {
                return;
            }

            if (m_callBack != null)
            {
                try
                {
                    m_callBack();
                }
                catch (System.Exception t)
                {
                    // A throwing callback is logged and its timer flagged complete, so it does not
                    // throw again every frame.
                    Debug.LogError(t.ToString());

                    //移除计时器
                    BaseEntity.TimerCtrl.RemoveTimer(this);
                }
            }
        }

        /// <summary>
        /// 重置所有计时器内存储的参数
        /// </summary>
        public void ResetTimer()
        {
            // Leaves key, callback, interval and completion flag alone; TimerCtrl sets those again
            // when the instance is reused.
            m_currentTime = 0;
            m_currentRepeat = 0;
            m_hasAutoDestroyOwner = false;
            m_autoDestroyOwner = null;
        }

        #endregion
    }
}
