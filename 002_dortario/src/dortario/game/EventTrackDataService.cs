/*
 * Wraps one EventTrackData record passed to the constructor and exposes it through small get and
 * set methods. Two string sets hold the event names already sent: one kept for all time and one
 * that ResetData_Adjust_Firebase_Daily empties. Each IsReported and Report pair lets a caller test
 * a name and then mark it, so a name can be sent once per set. The same record also stores a
 * hotfix version number and a GearIncomeAddition string.
 */
using Dortario.PB;

namespace Dortario.Game
{
    public class EventTrackDataService
    {
        /// <summary>
        /// Every property and method reads or writes this record. The constructor does not check it
        /// for null, so a null record fails on first use.
        /// </summary>
        private EventTrackData m_Data;

        private HashSetString ReportedEventSet
        {
            get
            {
                return m_Data.ReportedEventNameAdjustFireBase;
            }
        }

        private HashSetString ReportedEventDailySet
        {
            get
            {
                return m_Data.ReportedEventNameAdjustFireBaseDaily;
            }
        }


        public EventTrackDataService(EventTrackData data)
        {
            m_Data = data;
        }

        #region 事件上报

        public bool IsReported_Adjust_Firebase(string eventName)
        {
            return ReportedEventSet.Contains(eventName);
        }

        public void Report_Adjust_Firebase(string eventName)
        {
            ReportedEventSet.Add(eventName);
        }

        public bool IsReported_Adjust_Firebase_Daily(string eventName)
        {
            return ReportedEventDailySet.Contains(eventName);
        }

        public void Report_Adjust_Firebase_Daily(string eventName)
        {
            ReportedEventDailySet.Add(eventName);
        }

        /// <summary>
        /// 清理每日数据
        /// </summary>
        public void ResetData_Adjust_Firebase_Daily()
        {
            // Only the daily set is emptied, so daily names can be reported again while the
            // lifetime set keeps its entries.
            ReportedEventDailySet.Clear();
        }

        /// 查询当前热更新版本
        public int GetHotfixVersion()
        {
            return m_Data.HotFixVersion;
        }

        /// 修改当前热更新版本
        public void SetHotfixVersion(int version)
        {
            m_Data.HotFixVersion = version;
        }

        /// 查询记录的GearIncomeAddition
        public string GetGearIncomeAddition()
        {
            return m_Data.GearIncomeAddition;
        }
        
        /// 修改GearIncomeAddition
        public void SetGearIncomeAddition(string gearIncomeAdditon)
        {
            m_Data.GearIncomeAddition = gearIncomeAdditon;
        }


        #endregion
    }
}
