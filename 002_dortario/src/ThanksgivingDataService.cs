/*
 * Wraps the protobuf ThanksgivingData message and changes it in place. It covers the event-end
 * reward map, the lottery draw count and milestone claims, pack buy counts, and pass progress.
 * Level and exp changes are clamped to limits from ThanksgivingCfgHelper. ClearData resets gift
 * counts, pass state and lottery state, and sets the Wheat prop to 0 when the event ends.
 */
using System.Collections.Generic;
using System.Linq;
using Google.Protobuf;
using Google.Protobuf.Collections;

public class ThanksgivingDataService
{
    /// <summary>
    /// The message is held by reference, so every setter writes directly into it.
    /// </summary>
    private Dortario.PB.ThanksgivingData data;

    public ThanksgivingDataService(Dortario.PB.ThanksgivingData data)
    {
        this.data = data;
    }
    #region 活动结束奖励
    public void SetActivityEndRewardMap(IList<BaseRewardItem> rewardItems)
    {
        void AddInDic(int rewardId, double rewardNum)
        {
            if (!data.ActivityEndRewardMap.ContainsKey(rewardId))
            {
                // Counts are cast to int, so fractions are dropped. For example, items (5, 2.7)
                // and (5, 3) leave map[5] at 2 + 3 = 5.
                data.ActivityEndRewardMap.Add(rewardId, (int)rewardNum);
            }
            else
            {
                data.ActivityEndRewardMap[rewardId] += (int)rewardNum;
            }
        }
        // A null or empty list clears the map. A non-empty list adds onto whatever is already
        // stored.
        if (rewardItems == null || rewardItems.Count <= 0)
        {
            data.ActivityEndRewardMap.Clear();
        }
        else
        {
            for (int i = 0; i < rewardItems.Count; i++)
            {
                var rewardItem = rewardItems[i];
                AddInDic(rewardItem.RewardId, rewardItem.Count);
            }
        }
    }
    public List<BaseRewardItem> GetActivityEndRewards()
    {
        // Builds a new list on each call, and pet rewards get the level of the current
        // highest-level pet.
        var rewardItems = new List<BaseRewardItem>();
        BaseRewardItem item = null;
        foreach (var reward in data.ActivityEndRewardMap)
        {
            item = BaseRewardItem.CreateByRewardId(reward.Key, reward.Value);
            if (item is PetRewardItem pri)
            {
                pri.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }
            rewardItems.Add(item);
        }
        return rewardItems;
    }
    #endregion
    /// 清除活动数据
    public void ClearData()
    {
        // Buy counts are cleared here and not in ClearPassData or ClearLotteryData, so only a full
        // clear resets them.
        data.GiftBuyCountMap.Clear();
        ClearPassData();
        ClearLotteryData();

        //自行处理掉小麦道具
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Wheat, 0);
    }

    #region 福袋
    public int TotalDrawTimes
    {
        get => data.TotalDrawTimes;
        set
        {
            data.TotalDrawTimes = value;
            // Every assignment raises the draw-count event, even when the value is unchanged.
            GameEntity.EventCtrl.TriggerEvent("Thanksgiving_LotteryDrawCountChanged");
        }
    }
    public bool GetTotalRewardState(int id)
    {
        // A milestone with no entry counts as not received.
        return data.TotalRewardReceivedMap.GetValueOrDefault(id, false);
    }
    public void SetTotalRewardState(int id, bool state)
    {
        data.TotalRewardReceivedMap[id] = state;
    }
    public void ClearLotteryData()
    {
        // Writes the field directly, so clearing raises no draw-count event.
        data.TotalDrawTimes = 0;
        data.TotalRewardReceivedMap.Clear();
    }
    #endregion

    #region 商店
    public int GetPackBuyCount(int packId)
    {
        // A pack never bought counts as 0.
        if (data.GiftBuyCountMap.TryGetValue(packId, out int value))
        {
            return value;
        }
        return 0;
    }
    public void AddGiftBuyCount(int packId, int addCount = 1)
    {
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
        int freePackId = ThanksgivingCfgHelper.GetPackCfgByPaytag(StoreProductEnum.ws_thanksgiving_freepack_1).Id;
        // Writes 0 entries instead of removing keys; GetPackBuyCount reads both cases as 0.
        data.GiftBuyCountMap[freePackId] = 0;
        int adPackId = ThanksgivingCfgHelper.GetPackCfgByPaytag(StoreProductEnum.ws_thanksgiving_adpack_1).Id;
        data.GiftBuyCountMap[adPackId] = 0;
    }

    public bool HaveBuyTime(StoreProductEnum paytag)
    {
        int id = ThanksgivingCfgHelper.GetPackCfgByPaytag(paytag).Id;
        int count = GetPackBuyCount(id);
        int limitNum = ThanksgivingCfgHelper.GetPackLimitNum(id);
        // With limit 1, the first purchase makes count 1 and this returns false.
        return count < limitNum;
    }
    #endregion

    #region 通行证
    public bool IsVip
    {
        get => data.PassInfo.IsVip;
        set => data.PassInfo.IsVip = value;
    }
    public int CurrentLevel
    {
        get => data.PassInfo.CurrentLevel;
    }
    // 增加等级，等级等于等级累加上加上增加的等级
    public void AddCurrentLevel(int addLv)
    {
        // Zero or negative amounts are ignored. Otherwise the sum is clamped to between 1 and the
        // pass maximum level.
        if (addLv <= 0)
        {
            return;
        }
        int passMaxLevel = ThanksgivingCfgHelper.GetPassMaxLevel();
        int currentLevel = data.PassInfo.CurrentLevel;
        data.PassInfo.CurrentLevel = UnityEngine.Mathf.Clamp(currentLevel + addLv, 1, passMaxLevel);
    }
    public int AllExp
    {
        get => data.PassInfo.AllExp;
    }
    public void AddExp(int addExp)
    {
        if (addExp <= 0)
        {
            return;
        }
        int passMaxExp = ThanksgivingCfgHelper.GetPassMaxExp();
        int allExp = data.PassInfo.AllExp;
        // The total exp is clamped to between 0 and the pass maximum exp, so extra exp past the
        // cap is lost.
        data.PassInfo.AllExp = UnityEngine.Mathf.Clamp(allExp + addExp, 0, passMaxExp);
    }
    public void AddInNormalRewardSet(int passLevel)
    {
        data.PassInfo.GetNormalRewardSet.Add(passLevel);
    }
    public bool IsNormalGetReward(int passLevel)
    {
        return data.PassInfo.GetNormalRewardSet.Contains(passLevel);
    }
    public void AddInVipRewardSet(int passLevel)
    {
        data.PassInfo.GetVipRewardSet.Add(passLevel);
    }
    public bool IsVipGetReward(int passLevel)
    {
        return data.PassInfo.GetVipRewardSet.Contains(passLevel);
    }
    // 添加任务奖励
    public void AddInTaskRewardSet(int taskId)
    {
        data.PassInfo.GetTaskRewardSet.Add(taskId);
    }
    // 任务奖励是否领取
    public bool IsTaskGetReward(int taskId)
    {
        return data.PassInfo.GetTaskRewardSet.Contains(taskId);
    }

    public void SystemUnlockInitPassLv()
    {
        data.PassInfo.CurrentLevel = 1;
    }

    // 清除通行证数据（活动结束）
    private void ClearPassData()
    {
        var passInfo = data.PassInfo;
        passInfo.IsVip = false;
        // The level goes back to 1, not 0, matching the lower bound used in AddCurrentLevel.
        passInfo.CurrentLevel = 1;
        passInfo.AllExp = 0;
        passInfo.GetNormalRewardSet.Clear();
        passInfo.GetVipRewardSet.Clear();

        // Task claims are also cleared here; ResetPassTaskData clears them again when it
        // re-registers the tasks.
        ClearPassTaskData();
    }

    public void ClearPassTaskData()
    {
        data.PassInfo.GetTaskRewardSet.Clear();
    }
    #endregion

}
