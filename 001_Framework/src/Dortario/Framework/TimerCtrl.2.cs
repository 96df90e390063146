using ET;
using UnityEngine;

namespace Dortario.Framework
{
    // 定时器模块
    public partial class TimerCtrl
    {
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
    }
}
