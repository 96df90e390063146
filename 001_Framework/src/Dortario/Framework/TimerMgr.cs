namespace Dortario.Framework
{
    /// <summary>
    /// Timers by numeric ID, kept as keyed timers of BaseEntity.TimerCtrl. Times are in
    /// milliseconds.
    /// </summary>
    public class TimerMgr
    {
        private const string KEY_PREFIX = "TimerMgr.";

        public static TimerMgr Instance { get; } = new TimerMgr();

        private long m_LastID;

        /// <summary>
        /// A repeating timer fires every time milliseconds until killed; otherwise it fires once.
        /// </summary>
        public long AddTimer(long time, TimerCallBack action, TimeDefineType timeDefType, bool repeat, TimerUpdateType updateType)
        {
            long id = ++m_LastID;
            string timeRate = timeDefType == TimeDefineType.UnScaled ? BaseTimeRateType.DefaultUnscale : BaseTimeRateType.Default;
            BaseEntity.TimerCtrl.AddTimer(KEY_PREFIX + id, time / 1000f, repeat ? -1 : 0, action, timeRate, updateType: updateType);
            return id;
        }

        public void KillTimer(long timerID)
        {
            BaseEntity.TimerCtrl.RemoveTimerByKey(KEY_PREFIX + timerID);
        }
    }
}
