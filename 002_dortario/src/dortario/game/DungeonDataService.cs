/*
 * Keeps per-dungeon ticket, progress and red-dot state in the DungeonData object passed in at
 * construction. Most accessors add a DungeonTicketData entry, keyed by dungeon ID, when they see
 * an unknown ID. A dungeon's usable tickets are the daily count stored here plus the count of its
 * ticket prop in the backpack. ConsumeTicket drains the daily count first and charges the backpack
 * for the rest. TryFillDailyTicket2Uplimit raises the daily count to the configured cap but never
 * lowers it, and RestockTicketData gates that fill by comparing the entry's LastModifyTime with
 * server time. Ticket recovery, ticket consumption and entry-flag changes are announced through
 * GameEntity.EventCtrl by event name.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf.WellKnownTypes;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    /// <summary>
    /// 副本数据服务类
    /// </summary>
    public class DungeonDataService
    {
        /// <summary>
        /// Every method reads and writes this caller-supplied object directly, so changes are
        /// visible to anyone holding the same DungeonData.
        /// </summary>
        private DungeonData m_data;

        #region  构造函数

        /// <summary>
        /// 副本相关数据服务构造函数
        /// </summary>
        public DungeonDataService(DungeonData data)
        {
            m_data = data;
        }

        #endregion

        #region 门票相关

        // 立即填充新一天的副本门票
        // 初始化副本相关数据，跨天 用于刷新跨天数据，本日新增副本数据
        /// <summary>
        /// 刷新副本门票信息
        /// </summary>
        /// <param name="dungeonID">副本ID</param>
        public void RestockTicketData(int dungeonID)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonID))
            {
                m_data.DungeonsTicketData.Add(dungeonID, new DungeonTicketData());
            }

            // Returns early when the last modification falls on today's server date, so further
            // calls on the same day change nothing; once the time is stamped below, the rest of
            // the day is skipped.
            if (IsSameDayWithToday(m_data.DungeonsTicketData[dungeonID].LastModifyTime))
                return;

            // The fill runs before the timestamp is written; the stamp afterwards is what marks
            // today as handled for the check above.
            TryFillDailyTicket2Uplimit(dungeonID);
            // 刷新LastModifyTime、TodayWatchAdTimes等和本日相关的数据
            m_data.DungeonsTicketData[dungeonID].LastModifyTime = GameEntity.DateTimeServer.Now.ToTimeStramp();

            m_data.DungeonsTicketData[dungeonID].TodayWatchAdTimes = 0;
        }

        /// <summary>
        /// 自然恢复
        /// </summary>
        /// <param name="dungeonID">副本ID</param>
        public void NaturalRecoverTicket(int dungeonID)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonID))
            {
                m_data.DungeonsTicketData.Add(dungeonID, new DungeonTicketData());
            }

            // Unlike RestockTicketData, this has no same-day check: each call fills to the cap,
            // counts one recovery and restamps the time, which also restarts the span
            // IsTimeMeetTarget measures.
            TryFillDailyTicket2Uplimit(dungeonID);
            m_data.DungeonsTicketData[dungeonID].TodayRecoverTimes += 1;
            m_data.DungeonsTicketData[dungeonID].LastModifyTime = GameEntity.DateTimeServer.Now.ToTimeStramp();

            // This event fires even when the fill changed nothing; when the fill did raise the
            // count, TryFillDailyTicket2Uplimit has already fired the same event once.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("DungeonTicketRecover", dungeonID));
        }

        // 获取当前数量 和关卡内剩余等级无关 和DungeonLevel无关
        /// <summary>
        /// 获取门票数
        /// </summary>
        public int GetTicketNum(int dungeonID)
        {
            // Example: a daily count of 3 and 2 ticket props in the backpack give 5; the total
            // does not depend on the dungeon level.
            int dailyNum = GetDailyTicketNum(dungeonID);
            int propID = DungeonCfgHelper.GetTicketPropID(dungeonID);
            var propNum = (int)GameEntity.BackpackCtrl.GetPropsCount(propID);
            return dailyNum + propNum;
        }

        /// <summary>
        /// 获取每日门票数
        /// </summary>
        public int GetDailyTicketNum(int dungeonID)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonID))
            {
                // The entry must exist before TryFillDailyTicket2Uplimit runs, because that method
                // calls back into this one. The nested call then finds the key and returns the
                // stored count instead of recursing again.
                m_data.DungeonsTicketData.Add(dungeonID, new DungeonTicketData());
                // 立即填充
                TryFillDailyTicket2Uplimit(dungeonID);
            }

            return m_data.DungeonsTicketData[dungeonID].DailyTicketNums;
        }

        /// <summary>
        /// 添加门票
        /// 目前没有使用门票道具，所以直接加到道具上吧
        /// </summary>
        /// <param name="dungeonID">副本ID</param>
        /// <param name="num">数量</param>
        public void AddTicketNum(int dungeonID, uint num = 1)
        {
            // Tickets added here go to the backpack prop, not the daily count, so the daily cap
            // does not limit them, and ConsumeTicket spends them only after the daily count runs
            // out.
            int ticketID = DungeonCfgHelper.GetTicketPropID(dungeonID);
            GameEntity.BackpackCtrl.AddProps(ticketID, num);
        }

        /// <summary>
        /// 尝试填充体力值（领取主动奖励、完成跨天刷新数据）
        /// </summary>
        public void TryFillDailyTicket2Uplimit(int dungeonID)
        {
            int uplimit = DungeonCfgHelper.GetDailyNaturalTicketUplimit(dungeonID);
            // This only raises the count. With a cap of 5, a stored 2 becomes 5 and fires the
            // recovery event; a stored count of 5 or more is left as it is, and no event fires.
            if (GetDailyTicketNum(dungeonID) < uplimit)
            {
                m_data.DungeonsTicketData[dungeonID].DailyTicketNums = uplimit;
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("DungeonTicketRecover", dungeonID));
            }
        }

        /// <summary>
        /// 消耗门票
        /// </summary>
        public void ConsumeTicket(int dungeonID, uint num = 1)
        {
            int consumeNum = (int)num;
            int dailyNum = GetDailyTicketNum(dungeonID);
            // Example: with a daily count of 2 and num 5, the daily count becomes 0, consumeNum
            // becomes 3, and 3 props are taken from the backpack. With a daily count of 5 and num
            // 2, the daily count drops to 3 and no props are touched.
            if (dailyNum > 0)
            {
                if (dailyNum >= consumeNum)
                {
                    m_data.DungeonsTicketData[dungeonID].DailyTicketNums -= consumeNum;
                    consumeNum = 0;
                }
                else
                {
                    consumeNum -= dailyNum;
                    m_data.DungeonsTicketData[dungeonID].DailyTicketNums = 0;
                }

                // The timestamp moves only when daily tickets were spent; a cost paid wholly from
                // props leaves it unchanged.
                m_data.DungeonsTicketData[dungeonID].LastModifyTime = GameEntity.DateTimeServer.Now.ToTimeStramp();
            }

            if (consumeNum > 0)
            {
                int propID = DungeonCfgHelper.GetTicketPropID(dungeonID);
                GameEntity.BackpackCtrl.CostProps(propID, consumeNum);
            }

            // Fired after the counts are updated. DungeonEventCenter reacts by asking
            // GameEntity.Dungeon to check ticket recovery for this ID.
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("DungeonTicketConsume", dungeonID));
        }


        // 获取观看广告额外次数
        public int GetAdTimes(int dungeonID)
        {
            // Unlike most accessors here, this one does not create a missing entry; it logs an
            // error and reports 0.
            if (m_data.DungeonsTicketData.TryGetValue(dungeonID, out var ticketData))
            {
                return ticketData.TodayWatchAdTimes;
            }

            Debug.LogError($"广告次数不在字典中！dungeonID：{dungeonID}");
            return 0;
        }

        /// <summary>
        /// 增加广告观看后获得的门票次数
        /// </summary>
        public void AddAdTimes(int dungeonID, int addNum = 1)
        {
            // Zero and negative amounts are ignored, so this method never lowers the counter.
            if (addNum <= 0)
            {
                return;
            }

            if (!m_data.DungeonsTicketData.ContainsKey(dungeonID))
            {
                m_data.DungeonsTicketData.Add(dungeonID, new DungeonTicketData());
            }

            m_data.DungeonsTicketData[dungeonID].TodayWatchAdTimes += addNum;
        }

        #endregion

        #region 关卡最近可挑战上限相关


        public int GetDungeon1Lv()
        {
            return m_data.Dungeon1Lv;
        }

        public int GetDungeon2Lv()
        {
            return m_data.Dungeon2Lv;
        }

        public void SetDungeon1Lv(int lv)
        {
            // Keeps the highest level seen: after 5, a call with 3 leaves 5, while a call with 7
            // raises it to 7. SetDungeon2Lv follows the same rule.
            if (lv > m_data.Dungeon1Lv)
            {
                m_data.Dungeon1Lv = lv;
            }
        }

        public void SetDungeon2Lv(int lv)
        {
            if (lv > m_data.Dungeon2Lv)
            {
                m_data.Dungeon2Lv = lv;
            }
        }

        /// <summary>
        /// 设置 1号副本伤害统计
        /// </summary>
        public void SetDungeon1MaxDamage(double damage)
        {
            // Equal or lower damage is ignored, so the stored value is the best damage seen so
            // far.
            if (damage > m_data.Dungeon1MaxDamage)
            {
                m_data.Dungeon1MaxDamage = damage;
            }
        }

        public double GetDungeon1MaxDamage()
        {
            return m_data.Dungeon1MaxDamage;
        }

        public void SaveDungeon1LastReceiveReward(BaseRewardItem[] rewards)
        {
            // The previous set is cleared first, so the map holds only this batch. Duplicate
            // reward IDs are summed: two items with ID 5 and counts 10 and 20 are stored as one
            // entry, 5 → 30.
            m_data.Dungeon1LastReceiveRewards.Clear();
            foreach (var reward in rewards)
            {
                var id = reward.RewardId;
                var num = reward.Count;
                if (!m_data.Dungeon1LastReceiveRewards.ContainsKey(id))
                {
                    m_data.Dungeon1LastReceiveRewards.Add(id, 0d);
                }

                m_data.Dungeon1LastReceiveRewards[id] += num;
            }
        }

        public bool IsExistDungeon1LastReceiveReward()
        {
            return m_data.Dungeon1LastReceiveRewards.Count > 0;
        }

        public BaseRewardItem[] GetDungeon1LastReceiveReward()
        {
            // Keys and values are passed as two separate sequences, so rebuilding relies on both
            // enumerating the map in the same order.
            return BaseRewardItem.CreateByRewardIds(m_data.Dungeon1LastReceiveRewards.Keys, m_data.Dungeon1LastReceiveRewards.Values);
        }

        /// <summary>
        /// 判断当前时间戳转换为当地时间后是否与今日为同一天
        /// </summary>
        /// <param name="timestamp"> 一个int64类型的当前时间戳 </param>
        /// <returns></returns>
        public bool IsSameDayWithToday(Timestamp timestamp)
        {
            var date = GameEntity.DateTimeServer.Now; // 使用这个服务器时间确保所有运行端是一致的
            // The stored timestamp is converted to local time before IsSameDay compares it with
            // server Now, so both sides are compared as local dates.
            var timestampDate = timestamp.ToLocalDateTime();
            return date.IsSameDay(timestampDate);
        }

        #endregion

        // 副本恢复时间判断
        public bool IsTimeMeetTarget(int dungeonID)
        {
            var nowTimeStamp = GameEntity.DateTimeServer.TimeStamp;
            var lastTimeStamp = m_data.DungeonsTicketData[dungeonID].LastModifyTime.Seconds;

            // Both sides are in seconds, and recovery is due only once strictly more than the CD
            // has passed. Example: with a CD of 3600 and a last modification at 1000, now = 4601
            // gives true and now = 4600 gives false. The indexer above does not create an entry,
            // so the dungeon must already have one.
            return (nowTimeStamp - lastTimeStamp) > DungeonCfgHelper.GetDailyTicketRecoverCD(dungeonID);
        }

        // 核验
        public bool IsTicketCanRecover(int dungeonID)
        {
            return false;
        }

        

        #region GM相关

        private int GetDungeonLv(int dungeonID)
        {
            // Only dungeons 1 and 2 have stored levels; any other ID shows -1 in the GM log.
            switch (dungeonID)
            {
                case 1:
                    return GetDungeon1Lv();
                case 2:
                    return GetDungeon2Lv();
                default:
                    return -1;
            }
        }

        /// <summary>
        /// 输出所有副本状态
        /// </summary>
        public void GMLogDungeonState()
        {
            // Arguments are evaluated left to right, so GetTicketNum(id) creates a missing entry
            // before the later DungeonsTicketData[id] reads in the same call.
            Func<int, string> generateLog = (id) => string.Format("副本【{0}】\n当前挑战等级：{1}   门票数：{2}\n上次修改时间：{3}  本日广告次数{4}  本日恢复次数{5}\n", id, GetDungeonLv(id), GetTicketNum(id), m_data.DungeonsTicketData[id].LastModifyTime.ToLocalDateTime(), m_data.DungeonsTicketData[id].TodayWatchAdTimes, m_data.DungeonsTicketData[id].TodayRecoverTimes);
            Func<int, string> generateRecoverTimerLog = (id) =>
            {
                // Dungeons without a running TK_DungeonRecover timer add nothing to the log.
                if (!GameEntity.TimerCtrl.ExistTimer($"TK_DungeonRecover{id}"))
                    return string.Empty;

                var modifyTimestamp = m_data.DungeonsTicketData[id].LastModifyTime;
                var recoverCD = DungeonCfgHelper.GetDailyTicketRecoverCD(id);
                // Remaining time is the last modification plus the CD minus server now, as a
                // TimeSpan. Example: modified at 10:00 with a CD of 1800 s and now at 10:20 gives
                // 00:10:00.
                var time = modifyTimestamp.ToDateTime().AddSeconds(recoverCD) - GameEntity.DateTimeServer.Now;
                return $"副本{id}计时器，剩余时间{time}s\n";
            };
            IReadOnlyList<int> dungeonIDs = DungeonCfgHelper.GetAllDungeonIDs();
            var logAll = $"已存在的副本种类数目：{dungeonIDs.Count}\n";
            foreach (var id in dungeonIDs)
            {
                logAll += generateLog(id);
            }

            // The timer pass runs after the state pass, whose GetTicketNum calls have created
            // entries for every configured ID that the timer lambda indexes.
            logAll += "已存在的recover计时器";
            foreach (var id in dungeonIDs)
            {
                logAll += generateRecoverTimerLog(id);
            }

            Debug.LogError(logAll);
        }

        /// <summary>
        /// GM清空了主动信息表，导致得跨天刷新门票失效
        /// </summary>
        public void GMClearDungonData()
        {
            // The reset is left entirely to the data object's OnCreate.
            m_data.OnCreate();
        }

        /// <summary>
        /// GM测试门票最终获取数量不对的问题
        /// </summary>
        public string GM_LogTicketInfo()
        {
            var log = "";
            // Only dungeons that already have an entry are listed, one line each with the daily
            // count and the backpack prop count.
            foreach (var sameTicket in m_data.DungeonsTicketData)
            {
                var itemID = DungeonCfgHelper.GetTicketPropID(sameTicket.Key);
                var itemCount = GameEntity.BackpackCtrl.GetPropsCount(itemID);
                log += $"副本ID {sameTicket.Key}|次数门票数 {sameTicket.Value.DailyTicketNums}|道具门票数 {itemCount}\n";
            }

            return log;
        }

        /// <summary>
        /// GM强制填充每日门票
        /// </summary>
        public void GM_FillDailyTicket()
        {
            foreach (var sameTicket in m_data.DungeonsTicketData)
            {
                // Sets each existing entry straight to the cap. Unlike TryFillDailyTicket2Uplimit,
                // this also lowers counts above the cap and fires no recovery event.
                var defaultTicket = DungeonCfgHelper.GetDailyNaturalTicketUplimit(sameTicket.Key);
                sameTicket.Value.DailyTicketNums = defaultTicket;
            }
        }

        #endregion

        #region 副本入口红点管理和副本说明红点管理

        /// <summary>
        /// 获取副本入口红点标志
        /// </summary>
        public bool GetOpenedDungeonFlag(int dungeonId)
        {
            // Reading a flag creates the entry for an unknown ID, so these getters can also grow
            // the map.
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            return m_data.DungeonsTicketData[dungeonId].HasOpenedDungeon;
        }

        /// <summary>
        /// 设置副本入口红点标志
        /// </summary>
        public void SetOpenedDungeonFlag(int dungeonId, bool flag)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            m_data.DungeonsTicketData[dungeonId].HasOpenedDungeon = flag;
            // The event fires even when the value is unchanged; ClearOpenedDungeonFlag below does
            // not fire it.
            GameEntity.EventCtrl.TriggerEvent("OpenedDungeonFlagChanged");
        }

        /// <summary>
        /// 把管理的所有副本入口红点改为 false
        /// </summary>
        public void ClearOpenedDungeonFlag()
        {
            // Touches only entries that already exist and raises no event.
            foreach (var element in m_data.DungeonsTicketData)
            {
                element.Value.HasOpenedDungeon = false;
            }
        }

        #endregion

        #region 副本说明的红点管理

        /// <summary>
        /// 获取副本说明红点标志
        /// </summary>
        public bool GetOpenedInstructionFlag(int dungeonId)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            return m_data.DungeonsTicketData[dungeonId].HasOpenedInstruction;
        }

        /// <summary>
        /// 设置副本说明红点标志
        /// </summary>
        public void SetOpenedInstructionFlag(int dungeonId, bool flag)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            m_data.DungeonsTicketData[dungeonId].HasOpenedInstruction = flag;
        }

        /// <summary>
        /// 把管理的所有的副本说明红点改为 true 或 false
        /// </summary>
        public void SetAllOpenedInstructionFlag(bool flag)
        {
            // Walks the configured dungeon list rather than the map, so every configured dungeon
            // gets an entry and the flag, including dungeons never visited.
            foreach (var element in DungeonCfgHelper.GetDungeonConfigList())
            {
                if (!m_data.DungeonsTicketData.ContainsKey(element.DungeonID))
                {
                    m_data.DungeonsTicketData.Add(element.DungeonID, new DungeonTicketData());
                }

                m_data.DungeonsTicketData[element.DungeonID].HasOpenedInstruction = flag;
            }
        }

        /// <summary>
        /// 获取关卡计数
        /// </summary>
        public int GetLevelCount(int dungeonId)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            return m_data.DungeonsTicketData[dungeonId].LevelCount;
        }

        /// <summary>
        /// 设置关卡计数
        /// </summary>
        public void SetLevelCount(int dungeonId, int levelCount)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            m_data.DungeonsTicketData[dungeonId].LevelCount = levelCount;
        }

        // 获取是否已领取过通关奖励
        public bool GetReceivedReward(int dungeonId, int levelId)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            // A level with no record reads as false, the bool default.
            return m_data.DungeonsTicketData[dungeonId].HasReceivedRewardMap.GetValueOrDefault(levelId);
        }

        // 设置是否已领取过通关奖励
        public void SetReceivedReward(int dungeonId, int levelId, bool received = true)
        {
            if (!m_data.DungeonsTicketData.ContainsKey(dungeonId))
            {
                m_data.DungeonsTicketData.Add(dungeonId, new DungeonTicketData());
            }

            // Assigning through the indexer adds the level's flag or overwrites an existing one.
            m_data.DungeonsTicketData[dungeonId].HasReceivedRewardMap[levelId] = received;
        }

        #endregion
    }
}
