/*
 * Wraps the HallowmasData record with typed reads and writes for the end-of-activity reward
 * snapshot, lottery draw counts and cumulative claim flags, pack purchase counts, and the pass VIP
 * flag, level, exp and claim sets. Level and exp writes ignore amounts of 0 or less and clamp to
 * config limits. ClearData resets the pack, pass and lottery fields but leaves the end-reward
 * snapshot, so the snapshot survives the wipe that follows it. Some writes also raise events or
 * reset the Candies prop in the backpack.
 */
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;

namespace Dortario.Game
{
    public class HallowmasDataService
    {
        private HallowmasData data;

        public int GetCurrentBossRanking()
        {
            return 1;
        }
        
        public HallowmasDataService(HallowmasData data)
        {
            this.data = data;
        }
        
        /// <summary>
        /// 设置活动结束奖励
        /// </summary>
        /// <param name="rewardItems"></param>
        public void SetActivityEndRewardMap(IList<BaseRewardItem> rewardItems)
        {
            // Counts are cast to int, which drops fractions, so 2.7 stores 2. Repeated ids add
            // together.
            void AddInDic(int rewardId, double rewardNum)
            {
                if (!data.ActivityEndRewardMap.ContainsKey(rewardId))
                {
                    data.ActivityEndRewardMap.Add(rewardId, (int)rewardNum);
                }
                else
                {
                    data.ActivityEndRewardMap[rewardId] += (int)rewardNum;
                }
            }
            
            // Null or empty input clears the map. Any other input is added onto the existing
            // entries rather than replacing them, so two snapshots with no clear in between are
            // summed.
            if (rewardItems == null || rewardItems.Count <= 0)
            {
                data.ActivityEndRewardMap.Clear();
                return;
            }

            for (int i = 0; i < rewardItems.Count; i++)
            {
                BaseRewardItem item = rewardItems[i];
                AddInDic(item.RewardId, item.Count);
            }
        }
        
        public List<BaseRewardItem> GetActivityEndRewards()
        {
            // Builds a new list on each call from the stored map, so callers can keep it after the
            // map is cleared.
            List<BaseRewardItem> rewardItems = new();
            foreach (var kv in data.ActivityEndRewardMap)
            {
                BaseRewardItem item = BaseRewardItem.CreateByRewardId(kv.Key, kv.Value);
                // A pet reward gets its level from Pet.GetCurrentMaxLvPet(), as in
                // GetPassVipReward.
                if (item is PetRewardItem petRewardItem)
                {
                    petRewardItem.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
                }
                    
                rewardItems.Add(item);
            }

            return rewardItems;
        }

        /// <summary>
        /// 清理数据
        /// </summary>
        public void ClearData()
        {
            // ActivityEndRewardMap is left untouched, so rewards snapshotted just before this call
            // stay claimable.
            data.GiftBuyCountMap.Clear();
            ClearPassData();
            ClearLotteryData();
            GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Candies, 0);
        }
        #region 抽奖系统
        /// <summary>
        /// 总抽奖次数
        /// </summary>
        public int TotalDrawTimes
        {
            get => data.TotalDrawTimes;
            // Setting raises Hallowmas_LotteryDrawCountChanged, while ClearLotteryData writes the
            // field directly and raises no event.
            set
            {
                data.TotalDrawTimes = value;
                GameEntity.EventCtrl.TriggerEvent("Hallowmas_LotteryDrawCountChanged");
            }
        }
        
        /// <summary>
        /// 累积奖励领取状态
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool GetTotalRewardState(int id)
        {
            // Ids that were never written read as false.
            return data.TotalRewardReceivedMap.GetValueOrDefault(id);
        }

        /// <summary>
        /// 设置累积奖励领取状态
        /// </summary>
        public void SetTotalRewardState(int id, bool state)
        {
            data.TotalRewardReceivedMap[id] = state;
        }
        
        /// <summary>
        /// 清理抽奖数据
        /// </summary>
        public void ClearLotteryData()
        {
            data.TotalDrawTimes = 0;
            data.TotalRewardReceivedMap.Clear();
        }
        #endregion
        #region 活动礼包
        /// <summary>
        /// 已购买的该礼包次数
        /// </summary>
        public int GetPackBuyCount(int packId)
        {
            if (data.GiftBuyCountMap.TryGetValue(packId, out int count))
            {
                return count;
            }

            return 0;
        }

        public void AddGiftBuyCount(int packId, int addCount = 1)
        {
            // A first purchase creates the entry with addCount, and later purchases add to it.
            if (!data.GiftBuyCountMap.ContainsKey(packId))
            {
                 data.GiftBuyCountMap.Add(packId, addCount);
            }
            else
            {
                data.GiftBuyCountMap[packId] += addCount; 
            }
        }

        public void ResetFreeAndADPackBuyCount()
        {
            int freePackId = HallowmasCfgHelper.GetPackCfgByPaytag(StoreProductEnum.ws_hallowmas_freepack_1).Id;
            // The indexer creates missing entries, so both packs end at 0 whether or not they were
            // bought.
            data.GiftBuyCountMap[freePackId] = 0;

            int adPackId = HallowmasCfgHelper.GetPackCfgByPaytag(StoreProductEnum.ws_hallowmas_adpack_1).Id;
            data.GiftBuyCountMap[adPackId] = 0;
        }

        /// <summary>
        /// 该礼包是否仍有购买次数
        /// </summary>
        public bool HaveBuyTime(StoreProductEnum paytag)
        {
            int packId = HallowmasCfgHelper.GetPackCfgByPaytag(paytag).Id;
            
            int boughtCount = GetPackBuyCount(packId);
            int limitCount = HallowmasCfgHelper.GetPackLimitNum(packId);
            
            // A pack can be bought while the bought count is below the limit: with limit 1, 0
            // bought gives true and 1 bought gives false.
            return boughtCount < limitCount;
        }
        #endregion
        #region Pass
        /// <summary>
        /// 是否是VIP
        /// </summary>
        public bool IsVip
        {
            get => data.PassInfo.IsVip;
            set => data.PassInfo.IsVip = value;
        }

        /// <summary>
        /// 当前等级
        /// </summary>
        public int CurrentLevel => data.PassInfo.CurrentLevel;
        
        /// <summary>
        /// 累积的等级
        /// </summary>
        /// <param name="addLv"></param>
        public void AddCurrentLevel(int addLv)
        {
            if (addLv <= 0)
            {
                return;
            }
            
            int maxLv = HallowmasCfgHelper.GetPassMaxLevel();
            int curLv = data.PassInfo.CurrentLevel;

            // Clamped to the range 1 to max level, so at level 9 of 10, adding 3 stores 10.
            data.PassInfo.CurrentLevel = Mathf.Clamp(curLv + addLv, 1, maxLv);
        }

        /// <summary>
        /// 累积的经验
        /// </summary>
        public int AllExp => data.PassInfo.AllExp;

        /// <summary>
        /// 增加经验
        /// </summary>
        /// <param name="addExp"></param>
        public void AddExp(int addExp)
        {
            if (addExp <= 0)
            {
                return;
            }

            int maxExp = HallowmasCfgHelper.GetPassMaxExp();
            int curExp = data.PassInfo.AllExp;

            // Clamped to the range 0 to max exp. The level is not changed here;
            // HallowmasCtrl.CheckPassLevelChange does that after this call.
            data.PassInfo.AllExp = Mathf.Clamp(curExp + addExp, 0, maxExp);
        }

        /// <summary>
        /// 设置已获取的普通奖励
        /// </summary>
        /// <param name="passLevel"></param>
        public void AddInNormalRewardSet(int passLevel)
        {
            data.PassInfo.GetNormalRewardSet.Add(passLevel);
        }

        /// <summary>
        /// 某等级的该档位奖励是否已被领取
        /// </summary>
        /// <param name="passLevel"></param>
        /// <returns></returns>
        public bool IsNormalGetReward(int passLevel)
        {
            return data.PassInfo.GetNormalRewardSet.Contains(passLevel);
        }
        
        /// <summary>
        /// 设置已获取的VIP奖励
        /// </summary>
        /// <param name="passLevel"></param>
        public void AddInVipRewardSet(int passLevel)
        {
            data.PassInfo.GetVipRewardSet.Add(passLevel);
        }

        /// <summary>
        /// 某等级的该档位VIP奖励是否已被领取
        /// </summary>
        /// <param name="passLevel"></param>
        /// <returns></returns>
        public bool IsVipGetReward(int passLevel)
        {
            return data.PassInfo.GetVipRewardSet.Contains(passLevel);
        }
        
        /// <summary>
        /// 设置已获取的任务奖励
        /// </summary>
        /// <param name="taskId"></param>
        public void AddInTaskRewardSet(int taskId)
        {
            data.PassInfo.GetTaskRewardSet.Add(taskId);
        }

        /// <summary>
        /// 某个任务的奖励是否已领取
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public bool IsTaskGetReward(int taskId)
        {
            return data.PassInfo.GetTaskRewardSet.Contains(taskId);
        }
        
        /// <summary>
        /// 系统解锁首次初始化通行证
        /// </summary>
        public void SystemUnlockInitPassLv()
        {
            // Sets level 1 without touching exp or the claim sets.
            data.PassInfo.CurrentLevel = 1;
        }

        /// <summary>
        /// 清理通行证数据
        /// </summary>
        private void ClearPassData()
        {
            var passInfo = data.PassInfo;
            passInfo.IsVip = false;
            // Resets to level 1 rather than 0, which matches the lower bound of the clamp in
            // AddCurrentLevel.
            passInfo.CurrentLevel = 1;
            passInfo.AllExp = 0;
            
            passInfo.GetNormalRewardSet.Clear();
            passInfo.GetVipRewardSet.Clear();
            
            ClearPassTaskData();
        }

        /// <summary>
        /// 清理Pass任务数据
        /// </summary>
        public void ClearPassTaskData()
        {
            // Public so that HallowmasCtrl.ResetPassTaskData can clear task claims without
            // touching level, exp or the level claim sets.
            data.PassInfo.GetTaskRewardSet.Clear();
        }
        #endregion
    }
}
