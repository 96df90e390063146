using ET;
using UnityEngine;

namespace Dortario.Framework
{
    // 定时器模块
    public partial class TimerCtrl
    {
        /// <summary>
        /// Timer group (time rate) for AddTimer: game time, scaled by Time.timeScale.
        /// </summary>
        public const string TG_Default = BaseTimeRateType.Default;

        /// <summary>
        /// Forwards to TimerMgr. The returned ID is what Kill takes.
        /// </summary>
        public long Add(long time, TimerCallBack action, TimeDefineType timeDefType, bool repeat,
                        TimerUpdateType updateType)
        {
            return TimerMgr.Instance.AddTimer(time, action, timeDefType, repeat, updateType);
        }

        public void Kill(long timerID)
        {
            TimerMgr.Instance.KillTimer(timerID);
        }

        /// <summary>
        /// Completes after the given milliseconds of game time. The timer survives scene loads, so
        /// the wait always ends.
        /// </summary>
        public ETTask WaitAsync(float milliseconds)
        {
            ETTask task = ETTask.Create(true);
            Delay(milliseconds / 1000f, task.SetResult, false);
            return task;
        }
    }
}
