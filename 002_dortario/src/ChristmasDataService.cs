/*
 * Keeps the Christmas event's saved state in one ChristmasData object passed to the constructor,
 * and spreads the getters and setters over partial sections for end-of-event rewards, lottery
 * draws, gift pack purchase counts, the pass (level, experience, claimed rewards) and the
 * personal, server and invite trees. Every section reads and writes that same object directly, and
 * limits such as the maximum pass level, maximum experience and pack purchase limits come from
 * ChristmasCfgHelper. ClearData is the full reset: it runs each section's clear method and zeroes
 * two backpack items. UserRedeemCodeInfo is a separate value type that holds one day's and the
 * previous day's invite counts and turns the pending counts into a reward amount.
 */
using System;
using System.Collections.Generic;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// A struct, so every assignment or pass-by-value makes a copy, and ClearWaitAwardCount only zeroes
/// the copy it is called on.
/// </summary>
public struct UserRedeemCodeInfo
{
    public bool InitSuccess;
    public int NewUserUseCount;

    public string TodayRedeemCode;
    public int TodayInviteCount;
    public int TodayInviteLimit;
    public int TodayWaitAwardCount;

    public string YesterdayRedeemCode;
    public int YesterdayInviteCount;
    public int YesterdayWaitAwardCount;

    /// <summary>
    /// Example: TodayWaitAwardCount 2 and YesterdayWaitAwardCount 1 with InviteRewardNum 50 gives
    /// (2 + 1) * 50 = 150.
    /// </summary>
    public double GetAwardCount()
    {
        //由于跨天在临晨几点，两天的奖励数量分别结算后累加
        return (TodayWaitAwardCount + YesterdayWaitAwardCount)
          * ChristmasCfgHelper.TreeConst.InviteRewardNum;
    }

    /// <summary>
    /// Zeroes both pending counts, so GetAwardCount returns 0 afterwards.
    /// </summary>
    public void ClearWaitAwardCount()
    {
        TodayWaitAwardCount = 0;
        YesterdayWaitAwardCount = 0;
    }
}

public partial class ChristmasDataService
{
    /// <summary>
    /// Shared by all partial sections; setters change this object in place, so callers holding the
    /// same ChristmasData see the change.
    /// </summary>
    private ChristmasData data;

    public ChristmasDataService(ChristmasData data)
    {
        this.data = data;
    }

    /// <summary>
    /// 设置 活动结束获得的奖励列表(时间极短内会做奖励补发，所以使用map格式).
    /// </summary>
    public void SetActivityEndRewardMap(IList<BaseRewardItem> rewardItems)
    {
        // Sums repeated reward ids rather than overwriting them, and casts the amount to int
        // first, so 2.7 is stored as 2.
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
                   
        // A null or empty list clears the map. A non-empty list is added onto any counts already
        // in the map and does not replace them.
        if (rewardItems == null || rewardItems.Count <= 0)
        {
            data.ActivityEndRewardMap.Clear();
            return;
        }
        
        for (int i = 0; i < rewardItems.Count; i++)
        {
            var rewardItem = rewardItems[i];
            AddInDic(rewardItem.RewardId, rewardItem.Count);
        }
    }

    /// <summary>
    /// Builds a new list on every call, in the dictionary's enumeration order.
    /// </summary>
    public List<BaseRewardItem> GetActivityEndRewards()
    {
        var rewardItems = new List<BaseRewardItem>();
        BaseRewardItem rewardItem;
        foreach (var one in data.ActivityEndRewardMap)
        {
            rewardItem = BaseRewardItem.CreateByRewardId(one.Key, one.Value);
            if (rewardItem is PetRewardItem pet)
            {
                // Pet rewards take the level of the player's current highest-level pet.
                pet.SetPetLv(GameEntity.DataCtrl.Pet.GetCurrentMaxLvPet());
            }

            rewardItems.Add(rewardItem);
        }
        return rewardItems;
    }

    /// <summary>
    /// Resets gift counts, pass, lottery and tree data, but leaves CurSeasonId unchanged.
    /// </summary>
    public void ClearData()
    {
        data.GiftBuyCountMap.Clear();
        ClearPassData();
        ClearLotteryData();
        ClearTreeData();

        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Sock, 0, true);
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.ChristmasCandies, 0, true);
    }
}

public partial class ChristmasDataService
{
    /// <summary>
    /// The setter fires "Christmas_LotteryDrawCountChanged" on every assignment, even when the
    /// value does not change.
    /// </summary>
    public int TotalDrawTimes
    {
        get => data.TotalDrawTimes;
        set
        {
            data.TotalDrawTimes = value;
            GameEntity.EventCtrl.TriggerEvent("Christmas_LotteryDrawCountChanged");
        }
    }

    public bool GetTotalRewardState(int id)
    {
        // An id that was never set reads as false.
        return data.TotalRewardReceivedMap.GetValueOrDefault(id);
    }

    public void SetTotalRewardState(int id, bool state)
    {
        // The indexer adds the id if missing and overwrites it otherwise.
        data.TotalRewardReceivedMap[id] = state;
    }

    public void ClearLotteryData()
    {
        // Writes the field directly instead of going through TotalDrawTimes, so a reset fires no
        // draw-count event.
        data.TotalDrawTimes = 0;
        data.TotalRewardReceivedMap.Clear();
    }
}

public partial class ChristmasDataService
{
    /// <summary>
    /// A pack that has never been bought reads as 0.
    /// </summary>
    public int GetPackBuyCount(int packId)
    {
        if (data.GiftBuyCountMap.TryGetValue(packId, out int count))
        {
            return count;
        }
        return 0;
    }

    /// <summary>
    /// The first purchase stores addCount as the count, and later purchases add to it.
    /// </summary>
    public void AddGiftBuyCount(int packId, int addCount = 1)
    {
        if (!data.GiftBuyCountMap.ContainsKey(packId))
        {
            data.GiftBuyCountMap.Add(packId, addCount);
            return;
        }
        
        data.GiftBuyCountMap[packId] += addCount;
    }

    /// <summary>
    /// Sets only the free and ad pack counts to 0, adding their entries if they are missing. Counts
    /// for paid packs are kept.
    /// </summary>
    public void ResetFreeAndADPackBuyCount()
    {
        //重置免费
        var freeId = ChristmasCfgHelper.GetPackCfgByPaytag(StoreProductEnum.ws_christmas_freepack_1).Id;
        data.GiftBuyCountMap[freeId] = 0;
        
        //重置广告
        var adId = ChristmasCfgHelper.GetPackCfgByPaytag(StoreProductEnum.ws_christmas_adpack_1).Id;
        data.GiftBuyCountMap[adId] = 0;
    }

    /// <summary>
    /// Example: a limit of 3 gives true at count 2 and false at count 3. An unbought pack counts as
    /// 0.
    /// </summary>
    public bool HaveBuyTime(StoreProductEnum paytag)
    {
        var packId = ChristmasCfgHelper.GetPackCfgByPaytag(paytag).Id;
        var count = GetPackBuyCount(packId);

        var limit = ChristmasCfgHelper.GetPackLimitNum(packId);
        return count < limit;
    }
}

public partial class ChristmasDataService
{
    //解锁vip
    public bool IsVip
    {
        get => data.PassInfo.IsVip;
        set => data.PassInfo.IsVip = value;
    }

    public int CurrentLevel => data.PassInfo.CurrentLevel;

    //赛季Id
    public int CurSeasonId
    {
        get => data.CurSeasonId;
        set => data.CurSeasonId = value;
    }

    /// <summary>
    /// Non-positive input is ignored. The result is clamped to [1, max level]: level 8 plus 5 with
    /// a maximum of 10 gives 10.
    /// </summary>
    public void AddCurrentLevel(int addLv)
    {
        if (addLv <= 0)
        {
            return;
        }
        var lvMax = ChristmasCfgHelper.GetPassMaxLevel();
        var lv = data.PassInfo.CurrentLevel;
        data.PassInfo.CurrentLevel = Mathf.Clamp(lv + addLv, 1, lvMax);
    }
    
    public int AllExp => data.PassInfo.AllExp;

    /// <summary>
    /// Non-positive input is ignored. The total is clamped to [0, max experience], so 950 plus 100
    /// with a maximum of 1000 stores 1000 and the extra 50 is lost.
    /// </summary>
    public void AddExp(int addExp)
    {
        if (addExp <= 0)
        {
            return;
        }
        var exp = ChristmasCfgHelper.GetPassMaxExp();
        var curExp = data.PassInfo.AllExp;
        data.PassInfo.AllExp = Mathf.Clamp(curExp + addExp, 0, exp);
    }
    
    //领取过的普通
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

    public void AddInTaskRewardSet(int taskId)
    {
        data.PassInfo.GetTaskRewardSet.Add(taskId);
    }

    public bool IsTaskGetReward(int taskId)
    {
        return data.PassInfo.GetTaskRewardSet.Contains(taskId);
    }

    /// <summary>
    /// Sets only the level to 1; experience and claimed rewards stay as they are.
    /// </summary>
    public void SystemUnlockInitPassLv()
    {
        data.PassInfo.CurrentLevel = 1;
    }

    /// <summary>
    /// Called only from ClearData. It resets VIP, level, experience and both level-reward sets,
    /// then task rewards through ClearPassTaskData, which can also be called on its own.
    /// </summary>
    private void ClearPassData()
    {
        var passInfo = data.PassInfo;
        
        passInfo.IsVip = false;

        passInfo.CurrentLevel = 1;
        passInfo.AllExp = 0;
        passInfo.GetNormalRewardSet.Clear();
        passInfo.GetVipRewardSet.Clear();
        
        ClearPassTaskData();
    }

    /// <summary>
    /// 清除pass任务领取数据, 任务数据每个赛季都需要重置
    /// </summary>
    public void ClearPassTaskData()
    {
        data.PassInfo.GetTaskRewardSet.Clear();
    }
}

public partial class ChristmasDataService
{
    //--------------------树--------------------
    public bool IsBoxClaimed
    {
        get => data.TreeInfo.IsBoxClaimed;
        set => data.TreeInfo.IsBoxClaimed = value;
    }
    
    #region Personal Tree
    //--------------------个人树--------------------
    public double PersonalCandiesNum => data.TreeInfo.PersonalCandiesNum;

    /// <summary>
    /// Has no positive-value check, unlike AddServerCandiesNum, so any value is added as given.
    /// </summary>
    public void AddPersonalCandies(double _addNum)
    {
        data.TreeInfo.PersonalCandiesNum += _addNum;
    }

    public bool IsPersonalTreeMaxLevel()
    {
        // Example: 500 candies against a maximum-level CandyCount of 500 returns true.
        return PersonalCandiesNum >= ChristmasCfgHelper.GetTreePersonalMaxCfg().CandyCount;
    }

    public int GetTreePersonalLevel()
    {
        var lvCfg = ChristmasCfgHelper.GetCurrentTreePersonalCfg();
        // Returns 0 when the config helper finds no matching level config.
        return lvCfg == null ? 0 : lvCfg.Lv;
    }

    public void AddPersonalRewardGet(int _rewardId)
    {
        // Adds without a duplicate check, unlike AddServerRewardGet.
        data.TreeInfo.PersonalRewardGetList.Add(_rewardId);
    }

    public bool IsPersonalRewardGet(int _rewardId)
    {
        return data.TreeInfo.PersonalRewardGetList.Contains(_rewardId);
    }
    #endregion Personal Tree

    #region Server Tree
    //--------------------服务器树--------------------
    public int ServerProgressType
    {
        get
        {
            // While unset (≤ 0), the getter draws a value from RandomUtils.GetRandom(1, 5) and
            // stores it, so later reads return the same value until ClearTreeData sets it back to
            // 0.
            if (data.TreeInfo.ServerProgressType <= 0)
            {
                data.TreeInfo.ServerProgressType = RandomUtils.GetRandom(1, 5);
            }
            return data.TreeInfo.ServerProgressType;
        }
    }

    public bool IsServerPassAwardClaimed
    {
        get => data.TreeInfo.IsServerPassAwardClaimed; 
        set => data.TreeInfo.IsServerPassAwardClaimed = value;
    }
    
    public double ServerCandiesNum => data.TreeInfo.ServerCandiesNum;

    public void AddServerCandiesNum(double _addNum)
    {
        // Zero or negative amounts are ignored.
        if (_addNum <= 0)
        {
            return;
        }
        data.TreeInfo.ServerCandiesNum += _addNum;
    }

    public int GetServerTreeLevel()
    {
        return ChristmasCfgHelper.GetCurrentTreeServerCfgOrDefault().Lv;
    }

    //将或已经达到最大等级
    public bool IsServerTreeMaxLevel()
    {
        // Compares against Item2 of the tuple returned for the maximum server level.
        return ServerCandiesNum >= ChristmasCfgHelper.GetTreeServerMaxLevel().Item2;
    }

    public void AddServerRewardGet(int _rewardId)
    {
        // Checks for the id first, so each reward id is recorded once.
        if (!data.TreeInfo.ServerRewardGetList.Contains(_rewardId))
        {
            data.TreeInfo.ServerRewardGetList.Add(_rewardId);
        }
    }

    public bool IsServerRewardGet(int _rewardId)
    {
        return data.TreeInfo.ServerRewardGetList.Contains(_rewardId);
    }
    #endregion Server Tree

    #region Invite Tree
    //--------------------邀请树--------------------
    public void AddInviteNewRewardGet(int _rewardId)
    {
        // Skips ids that are already recorded. IsInviteNewRewardGet checks the same list even
        // though its parameter is named lv.
        if (IsInviteNewRewardGet(_rewardId))
        {
            return;
        }
        data.TreeInfo.InviteNewRewardGetList.Add(_rewardId);
    }

    public bool IsInviteNewRewardGet(int lv)
    {
        return data.TreeInfo.InviteNewRewardGetList.Contains(lv);
    }
    
    /// <summary>
    /// An unknown code reads as 0.
    /// </summary>
    public int GetInviteCodeRewardGet(string code)
    {
        if (!data.TreeInfo.InviteCodeRewardGetList.ContainsKey(code))
        {
            return 0;
        }

        return data.TreeInfo.InviteCodeRewardGetList[code];
    }

    /// <summary>
    /// Repeated calls for the same code add to its count.
    /// </summary>
    public void AddInviteCodeRewardGet(string code, int count)
    {
        if (!data.TreeInfo.InviteCodeRewardGetList.ContainsKey(code))
        {
            data.TreeInfo.InviteCodeRewardGetList.Add(code, count);
            return;
        }
        
        data.TreeInfo.InviteCodeRewardGetList[code] += count;
    }
    #endregion Invite Tree

    #region AllLeftReward
    public bool IsAllLeftRewardClaimed
    {
        get => data.TreeInfo.IsAllLeftRewardClaimed;
        set => data.TreeInfo.IsAllLeftRewardClaimed = value;
    }
    #endregion AllLeftReward

    /// <summary>
    /// 清除树数据
    /// </summary>
    public void ClearTreeData()
    {
        // Resets every tree field, including InvitedNewNum, and sets ServerProgressType to 0 so
        // the next read of ServerProgressType draws a new value.
        var treeInfo = data.TreeInfo;

        treeInfo.IsBoxClaimed = false;
        
        treeInfo.PersonalCandiesNum = 0;
        treeInfo.PersonalRewardGetList.Clear();
        
        treeInfo.IsServerPassAwardClaimed = false;
        treeInfo.ServerCandiesNum = 0;
        treeInfo.ServerRewardGetList.Clear();
        
        treeInfo.InvitedNewNum = 0;

        treeInfo.InviteNewRewardGetList.Clear();
        treeInfo.InviteCodeRewardGetList.Clear();

        treeInfo.ServerProgressType = 0;
        
        treeInfo.IsAllLeftRewardClaimed = false;
    }
}
