/*
 * Wraps the protobuf battle pass message and exposes its fields. Its methods reset the pass for a
 * new id, record claimed rewards per tier and update reward statuses. The message is held by
 * reference, so every setter writes straight into the object other code reads through DataCtrl.
 * Rewards sit in three level-keyed maps, one each for the normal, low-VIP and high-VIP tiers, plus
 * three lists of claimed levels. A BattlePassVIPEnum picks the map or list, and any value other
 * than LowVip or HighVip falls back to normal.
 */
using System;
using Google.Protobuf.WellKnownTypes;
using Dortario.PB;
namespace Dortario.Game
{
    /// <summary>
    /// 战斗通行证数据
    /// </summary>
    public class BattlePassDataService
    {
        /// <summary>
        /// Set once in the constructor; the getters read through it and its BattlePassInfo, so the
        /// argument is expected to carry both.
        /// </summary>
        private global::Dortario.PB.BattlePassData m_data;

        public BattlePassDataService(global::Dortario.PB.BattlePassData data)
        {
            m_data = data;
        }

        public global::Dortario.PB.BattlePassInfo BattlePassInfo
        {
            get
            {
                return m_data.BattlePassInfo;
            }
        }

        public bool IsOpen
        {
            get
            {
                return m_data.IsOpen;
            }
        }

        #region BattlePass

        public int curPassID
        {
            get
            {
                return m_data.BattlePassInfo.PassId;
            }
        }

        /// <summary>
        /// 当前通行证等级
        /// </summary>
        public int curPassLv
        {
            get
            {
                return m_data.BattlePassInfo.Level;
            }
        }

        public bool IsLowVip
        {
            get
            {
                return m_data.BattlePassInfo.IsLowVIP;
            }
        }

        public bool IsHighVip
        {
            get
            {
                return m_data.BattlePassInfo.IsHighVIP;
            }
        }

        /// <summary>
        /// 通行证本级经验
        /// </summary>
        public int ThisLvExp
        {
            get
            {
                return m_data.BattlePassInfo.ThisLvExp;
            }
        }

        /// <summary>
        /// A closed pass never reports max level, even when its stored level has reached MaxLevel.
        /// </summary>
        public bool IsBattlePassLvMax
        {
            get
            {
                if (!this.IsOpen)
                {
                    return false;
                }
                return this.BattlePassInfo.Level >= this.BattlePassInfo.MaxLevel;
            }
        }

        /// <summary>
        /// 通行证剩余时间
        /// </summary>
        public double BattlePassRemainingTime
        {
            // Seconds from now until expiry, in local time, clamped so a pass that expired 90
            // seconds ago reads 0 rather than -90.
            get
            {
                return Math.Max(0, (m_data.BattlePassInfo.ExpiredTime.ToLocalDateTime() - GameEntity.DateTime.Now).TotalSeconds);
            }
        }

        /// <summary>
        /// 通行证CD剩余时间
        /// </summary>
        public double BattlePassCDRemainingTime
        {
            // Same clamping as the remaining time, but measured up to the end of the cooldown.
            get
            {
                return Math.Max(0, (m_data.BattlePassInfo.CdOverTime.ToLocalDateTime() - GameEntity.DateTime.Now).TotalSeconds);
            }
        }

        /// <summary>
        /// 初始化通行证数据
        /// </summary>
        /// <param name="passId"></param>
        public void InitBattlePassInfo(int passId)
        {
            // The pass is marked open and the controller timer is started first. The fields below
            // then overwrite everything, so no state from an earlier pass carries over.
            SetBattlePassIsOpen(true);
            //开始计时
            GameEntity.BattlePassCtrl.StartTimer();
            //按passID刷通行证
            m_data.BattlePassInfo.PassId = passId;
            m_data.BattlePassInfo.IsLowVIP = false;
            m_data.BattlePassInfo.IsHighVIP = false;
            // Every new pass starts at level 1 with both VIP flags off; MaxLevel comes from the
            // config for this pass id.
            m_data.BattlePassInfo.Level = 1;
            m_data.BattlePassInfo.MaxLevel = BattlePassCfgHelper.GetBattlePassMaxLv(passId);
            //设置通行证为进行中
            GameEntity.BattlePassCtrl.SetBattlePassStatus(global::Dortario.PB.BattlePassStatus.InProgress);

            var battlePassCfg = BattlePassCfgHelper.GetBattlePassCfgById(passId);
            m_data.BattlePassInfo.StartTime = GameEntity.DateTime.Now.ToTimeStramp();
            // The duration is the config LastTime in hours, e.g. a LastTime of 72 puts expiry
            // three days after now.
            m_data.BattlePassInfo.ExpiredTime = GameEntity.DateTime.Now.AddHours(battlePassCfg.LastTime).ToTimeStramp();
            m_data.BattlePassInfo.CurExp = 0;
            // ThisLvExp holds the experience needed to reach the next level, which for a fresh
            // pass is level 2.
            m_data.BattlePassInfo.ThisLvExp = BattlePassCfgHelper.GetLevelNeedExpAmount(passId, m_data.BattlePassInfo.Level + 1);
            m_data.BattlePassInfo.AllExp = 0;
            var normalRewardDic = BattlePassCfgHelper.GetBattlePassRewardInfoDic(passId, BattlePassVIPEnum.Normal);
            var lowVipRewardDic = BattlePassCfgHelper.GetBattlePassRewardInfoDic(passId, BattlePassVIPEnum.LowVip);
            var highVipRewardDic = BattlePassCfgHelper.GetBattlePassRewardInfoDic(passId, BattlePassVIPEnum.HighVip);
            // Each map is cleared before the config entries are copied in, so rewards from an
            // earlier pass do not linger.
            m_data.BattlePassInfo.NormalRewardDic.Clear();
            m_data.BattlePassInfo.NormalRewardDic.AddRange(normalRewardDic);
            m_data.BattlePassInfo.LowVipRewardDic.Clear();
            m_data.BattlePassInfo.LowVipRewardDic.AddRange(lowVipRewardDic);
            m_data.BattlePassInfo.HighVipRewardDic.Clear();
            m_data.BattlePassInfo.HighVipRewardDic.AddRange(highVipRewardDic);
            m_data.BattlePassInfo.AlreadyGetNormalReward.Clear();
            m_data.BattlePassInfo.AlreadyGetLowVipReward.Clear();
            m_data.BattlePassInfo.AlreadyGetHighVipReward.Clear();
            // Only the level 1 normal reward starts claimable; this indexing needs the config map
            // to contain key 1.
            SetBattlePassRewardStatus(m_data.BattlePassInfo.NormalRewardDic[1], BattlePassRewardStatus.CanGet);
        }

        /// <summary>
        /// 增加通行证结束时间
        /// </summary>
        public void AddExpiredTime(double addHours)
        {
            // Adds the given hours to the stored expiry; a negative value brings it earlier.
            m_data.BattlePassInfo.ExpiredTime = m_data.BattlePassInfo.ExpiredTime.ToDateTime().AddHours(addHours).ToTimestamp();
        }

        public DateTime GetStartTime()
        {
            return m_data.BattlePassInfo.StartTime.ToLocalDateTime();
        }

        public DateTime GetEndTime()
        {
            return m_data.BattlePassInfo.ExpiredTime.ToLocalDateTime();
        }

        /// <summary>
        /// 设置是否开放
        /// </summary>
        public void SetBattlePassIsOpen(bool isOpen)
        {
            if (m_data.IsOpen != isOpen)
            {
                m_data.IsOpen = isOpen;
            }
        }

        /// <summary>
        /// 是否在奖励列表里
        /// </summary>
        /// <param name="rewardType"></param>
        /// <param name="passLv"></param>
        /// <returns></returns>
        public bool IsRewardAlreadyGet(BattlePassVIPEnum rewardType, int passLv)
        {
            var rewardList = m_data.BattlePassInfo.AlreadyGetNormalReward;
            if (rewardType == BattlePassVIPEnum.LowVip)
            {
                rewardList = m_data.BattlePassInfo.AlreadyGetLowVipReward;
            }
            else if (rewardType == BattlePassVIPEnum.HighVip)
            {
                rewardList = m_data.BattlePassInfo.AlreadyGetHighVipReward;
            }
            return rewardList.Contains(passLv);
        }

        /// <summary>
        /// 记录领取的通行证奖励
        /// </summary>
        /// <param name="rewardType"></param>
        /// <param name="rewardLv"></param>
        public void RecordAfterGetReward(BattlePassVIPEnum rewardType, int rewardLv)
        {
            var rewardList = m_data.BattlePassInfo.AlreadyGetNormalReward;
            if (rewardType == BattlePassVIPEnum.LowVip)
            {
                rewardList = m_data.BattlePassInfo.AlreadyGetLowVipReward;
            }
            else if (rewardType == BattlePassVIPEnum.HighVip)
            {
                rewardList = m_data.BattlePassInfo.AlreadyGetHighVipReward;
            }
            // A level already recorded is not added again, so repeated claims through this method
            // keep one entry per level.
            if (rewardList.Contains(rewardLv))
            {
                return;
            }

            rewardList.Add(rewardLv);
        }

        public global::Dortario.PB.BattlePassRewardInfo GetNormalRewardInfoByLv(int lv)
        {
            if (m_data.BattlePassInfo.NormalRewardDic.ContainsKey(lv))
            {
                return m_data.BattlePassInfo.NormalRewardDic[lv];
            }
            // A missing level is logged as an error and returns null rather than throwing.
            UnityEngine.Debug.LogError(string.Format("获取等级为{0}的通行证普通奖励为空！", lv));
            return null;
        }

        public global::Dortario.PB.BattlePassRewardInfo GetVIPRewardInfoByLv(int lv)
        {
            // Looks the level up in the low-VIP map only and logs an error when it is absent.
            if (m_data.BattlePassInfo.LowVipRewardDic.ContainsKey(lv))
            {
                return m_data.BattlePassInfo.LowVipRewardDic[lv];
            }
            UnityEngine.Debug.LogError(string.Format("获取等级为{0}的通行证高级奖励为空！", lv));
            return null;
        }

        /// <summary>
        /// 设置奖励 VIP奖励的状态
        /// </summary>
        /// <param name="battlePassRewardInfo"></param>
        /// <param name="status"></param>
        public void SetBattlePassRewardStatus(global::Dortario.PB.BattlePassRewardInfo battlePassRewardInfo, BattlePassRewardStatus status)
        {
            var passInfo = m_data.BattlePassInfo;
            // Does nothing when the message has no pass info.
            if (passInfo == null)
            {
                return;
            }

            var rewardDic = passInfo.NormalRewardDic;
            // The target map follows the reward's own RewardEnum, and the entry stored under its
            // Lv is the one changed. A level absent from that map is skipped without an error.
            if (battlePassRewardInfo.RewardEnum == BattlePassVIPEnum.LowVip)
            {
                rewardDic = passInfo.LowVipRewardDic;
            }
            else if (battlePassRewardInfo.RewardEnum == BattlePassVIPEnum.HighVip)
            {
                rewardDic = passInfo.HighVipRewardDic;
            }

            if (rewardDic.TryGetValue(battlePassRewardInfo.Lv, out var rewardInfo))
            {
                rewardInfo.Status = status;
            }
        }

        public void SetCDOverTime(DateTime time)
        {
            m_data.BattlePassInfo.CdOverTime = time.ToTimeStramp();
        }

        public void GMSetExpiredTime()
        {
            // The GM helpers clear these timestamps to null instead of setting a time.
            m_data.BattlePassInfo.ExpiredTime = null;
        }

        public void GMCdOverTime()
        {
            m_data.BattlePassInfo.CdOverTime = null;
        }

        public void GMSetBattleHighVip(bool isVip)
        {
            m_data.BattlePassInfo.IsHighVIP = isVip;
            // Granting high VIP turns only Lock entries into CanGet, and revoking turns only
            // CanGet entries back to Lock; every other status stays as it is.
            if (isVip)
            {
                foreach (var item in m_data.BattlePassInfo.HighVipRewardDic)
                {
                    if (item.Value.Status == global::Dortario.PB.BattlePassRewardStatus.Lock)
                    {
                        m_data.BattlePassInfo.HighVipRewardDic[item.Key].Status = BattlePassRewardStatus.CanGet;
                    }
                }
            }
            else
            {
                foreach (var item in m_data.BattlePassInfo.HighVipRewardDic)
                {
                    if (item.Value.Status == global::Dortario.PB.BattlePassRewardStatus.CanGet)
                    {
                        m_data.BattlePassInfo.HighVipRewardDic[item.Key].Status = BattlePassRewardStatus.Lock;
                    }
                }
            }
        }
        /// <summary>
        /// Only the flag changes; no low-VIP reward status is updated here.
        /// </summary>
        public void GMSetBattleVipLow(bool isVipLow)
        {
            m_data.BattlePassInfo.IsLowVIP = isVipLow;
        }
        #endregion
    }
}
