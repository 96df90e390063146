/*
 * Wraps a BasePlayerData with DateTime-typed accessors and the bookkeeping for login days, week
 * changes and offline time. Writes go straight into the wrapped message. NextDayCheckTag,
 * NextWeekCheckTag, OfflineSeconds and IsDayFirstLogin live only on the service and are not part
 * of the message.
 */
namespace Dortario.PB
{
    using Dortario.Framework;
    using System;

    public class BasePlayerDataService
    {
        private BasePlayerData data;
        /// <summary>
        /// Holds the DayOfYear of the last day counted by TryRecordLoginDays. The value -1 matches
        /// no real day, since DayOfYear runs from 1 to 366, so it never blocks the first check.
        /// </summary>
        public int NextDayCheckTag { get; set; } = -1;
        /// <summary>
        /// Holds the last newTime for which IsWeekChange returned true, so the same week change is
        /// not reported twice.
        /// </summary>
        public DateTime NextWeekCheckTag { get; set; } = DateTime.MinValue;
        /// <summary>
        /// Keeps the reference without copying, so the caller's message sees every change.
        /// </summary>
        public BasePlayerDataService(BasePlayerData d)
        {
            data = d;
        }

        public bool IsFirstLogin
        {
            get => data.IsFirstLogin;
            set => data.IsFirstLogin = value;
        }

        public DateTime FirstLoginTime
        {
            get => data.FirstLoginTime.ToLocalDateTime();
            set => data.FirstLoginTime = value.ToTimeStramp();
        }

        public DateTime ThisLoginTime
        {
            get => data.ThisLoginTime.ToLocalDateTime();
            set => data.ThisLoginTime = value.ToTimeStramp();
        }

        public DateTime LastLogoutTime
        {
            get => data.LastLogOutTime.ToLocalDateTime();
            set => data.LastLogOutTime = value.ToTimeStramp();
        }

        public int LoginDays
        {
            get => data.LoginDays;
            set => data.LoginDays = value;
        }

        public int ContinueLoginDays
        {
            get => data.ContinueLoginDays;
            set => data.ContinueLoginDays = value;
        }

        /// <summary>
        /// 离线时间
        /// </summary>
        public double OfflineSeconds { get; set; } = 0;

        /// <summary>
        /// 是否当天第一次登录
        /// </summary>
        public bool IsDayFirstLogin { get; set; } = false;
        
        public string AdjustAdid => data.AdjustAdid;

        /// <summary>
        /// 登录时间
        /// </summary>
        public void RecordThisLoginTime(DateTime time)
        {
            // Measures offline time against the stored logout time. A login earlier than the
            // logout clamps to 0. For example, logout at 10:00 and login at 10:05 give 300.
            OfflineSeconds = Math.Max(0, (time - LastLogoutTime).TotalSeconds);
            ThisLoginTime = time;
        }
        
        /// <summary>
        /// 记录登录天数
        /// </summary>
        public bool TryRecordLoginDays(DateTime oldTime, DateTime newTime,bool isDayFirstLogin=false)
        {
            // Days are compared by DayOfYear alone, and NextDayCheckTag stops a repeat call on the
            // same new day from counting twice. For example, old day 100 and new day 101 add one
            // to both LoginDays and ContinueLoginDays, while new day 103 resets ContinueLoginDays
            // to 1. The last day of one year followed by day 1 counts as consecutive, because
            // AddDays(1) wraps DayOfYear to 1.
            if (newTime.DayOfYear != oldTime.DayOfYear && newTime.DayOfYear!=NextDayCheckTag)
            {
                NextDayCheckTag = newTime.DayOfYear;
                LoginDays++;
                if (isDayFirstLogin)
                {
                    IsDayFirstLogin = true;
                }
                if (oldTime.AddDays(1).DayOfYear == newTime.DayOfYear)
                {
                    ContinueLoginDays++;
                }
                else
                {
                    ContinueLoginDays = 1;
                }

                return true;
            }

            // IsDayFirstLogin changes only when the caller passes true; otherwise it keeps its
            // previous value.
            if (isDayFirstLogin)
            {
                IsDayFirstLogin = false;
            }

            return false;
        }
        
        public bool IsWeekChange(DateTime oldTime, DateTime newTime)
        {
            // The IsInSameWeek extension decides week membership, and the second test suppresses a
            // repeat report for a week already flagged.
            if (!oldTime.IsInSameWeek(newTime) && newTime.IsInSameWeek(NextWeekCheckTag) == false)
            {
                NextWeekCheckTag = newTime;
                return true;
            }

            return false;
        }

        public void SetAdjustAdid(string adid)
        {
            // Goes through the message setter, which throws on null.
            data.AdjustAdid = adid;
        }
        
    }
}
