/*
 * Wraps one BirthdayOneData object and exposes its fields by feature: total draws, lottery, packs,
 * pass, sign-in, submitted items and tasks. Members read or write the held object directly and do
 * no validation beyond a few guards. Each feature has a Clear method that resets only its own
 * fields, so a full reset means calling all of them.
 */
using System.Collections.Generic;
using Dortario.PB;

public class BirthdayOneDataService
{
    /// <summary>
    /// Given once in the constructor; every member reads and writes this object.
    /// </summary>
    private readonly BirthdayOneData data;

    public BirthdayOneDataService(BirthdayOneData data)
    {
        this.data = data;
    }
    #region 公用
    public int CurrentSeasonId
    {
        get => data.CurrentSeasonId;
        set => data.CurrentSeasonId = value;
    }
    #endregion

    #region 累抽数据
    public int GetTotalRewardIdCount()
        => data.TotalRewardMap.Count;

    public IEnumerable<int> GetAllTotalRewardId() 
        => data.TotalRewardMap.Keys;

    /// <summary>
    /// Returns 0 for a reward id that was never recorded.
    /// </summary>
    public int GetTotalRewardCountById(int rewardId)
        => data.TotalRewardMap.GetValueOrDefault(rewardId);

    /// <summary>
    /// 设置累抽奖励次数（应该是在抽奖时进行记录）
    /// </summary>
    /// <param name="rewardId"></param>
    /// <param name="count">.累抽奖励次数</param>
    public void SetTotalReward(int rewardId, int count)
        => this.data.TotalRewardMap[rewardId] = count;

    /// <summary>
    /// Only clears the total-reward map; DrawCount and claimed draw rewards are reset by
    /// ClearLotteryData.
    /// </summary>
    public void ClearTotalRewardData()
        => data.TotalRewardMap.Clear();
    #endregion

    #region 抽奖数据

    public int DrawCount
    {
        get => data.DrawCount;
        set => data.DrawCount = value;
    }

    /// <summary>
    /// 是否已领取抽奖奖励
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool HasClaimedDrawReward(int rewardId)
        => data.ClaimedDrawRewardIdSet.Contains(rewardId);

    /// <summary>
    /// Called after a draw reward is granted, so HasClaimedDrawReward reports it from then on.
    /// </summary>
    public void AddClaimedDrawRewardId(int rewardId)
        => data.ClaimedDrawRewardIdSet.Add(rewardId);


    public void ClearLotteryData()
    {
        this.data.DrawCount = 0;
        this.data.ClaimedDrawRewardIdSet.Clear();
    }
    #endregion

    #region 礼包数据
    /// <summary>
    /// Returns 0 for a pack never bought.
    /// </summary>
    public int GetPackBuyCountById(int packId)
        => data.PackBuyCountMap.GetValueOrDefault(packId);

    /// <summary>
    /// Stores the absolute count, not an increment, so the caller computes the new total.
    /// </summary>
    public void SetPackBuyCount(int packId, int count)
        => data.PackBuyCountMap[packId] = count;

    public void ClearPackData()
    {
        this.data.PackBuyCountMap.Clear();
    }
    #endregion

    #region 通行证数据
    /// <summary>
    /// Pass state: IsVip gates the VIP reward track that HasClaimedVipReward checks.
    /// </summary>
    public bool IsVip
    {
        get => data.IsVip;
        set => data.IsVip = value;
    }

    public int AllExp
    {
        get => data.AllExp;
        set => data.AllExp = value;
    }

    public int CurrentLevel
    {
        get => data.CurrentLevel;
        set => data.CurrentLevel = value;
    }

    /// <summary>
    /// 是否已领取普通奖励
    /// </summary>
    public bool HasClaimedCommonReward(int rewardId)
        => data.ClaimedCommonRewardIdList.Contains(rewardId);

    /// <summary>
    /// Appends without checking, so the same id can appear more than once.
    /// </summary>
    public void AddClaimedCommonRewardId(int rewardId)
        => data.ClaimedCommonRewardIdList.Add(rewardId);
    
    /// <summary>
    /// 是否已领取VIP奖励
    /// </summary>
    /// <param name="rewardId"></param>
    /// <returns></returns>
    public bool HasClaimedVipReward(int rewardId)
        => data.ClaimedVipRewardIdSet.Contains(rewardId);

    public void AddClaimedVipRewardId(int rewardId)
        => data.ClaimedVipRewardIdSet.Add(rewardId);

    /// <summary>
    /// The level resets to 1, not 0, while experience resets to 0.
    /// </summary>
    public void ClearPassData()
    {
        this.data.IsVip = false;
        this.data.AllExp = 0;
        this.data.CurrentLevel = 1;
        this.data.ClaimedCommonRewardIdList.Clear();
        this.data.ClaimedVipRewardIdSet.Clear();
    }
    #endregion

    #region 签到数据
    public int SignInDays
    {
        get => this.data.SignInDays;
        set => this.data.SignInDays = value;
    }
    
    public bool TodayIsSignIn
    {
        get => this.data.TodayIsSignIn;
        set => this.data.TodayIsSignIn = value;
    }
    
    public long LastLoginTime
    {
        get => this.data.LastLoginTime;
        set => this.data.LastLoginTime = value;
    }
    
    /// <summary>
    /// Counts a sign-in and marks today done; a second call the same day increments again, so
    /// callers check TodayIsSignIn first.
    /// </summary>
    public void RecordSignInDay()
    {
        this.data.SignInDays++;
        this.data.TodayIsSignIn = true;
    }

    /// <summary>
    /// Starts a new day by clearing today's flag and stamping LastLoginTime with the current time,
    /// leaving the day count as it is.
    /// </summary>
    public void EnterNewDay()
    {
        this.data.TodayIsSignIn = false;
        this.data.LastLoginTime = TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
    }
    
    /// <summary>
    /// The only Clear method here that raises an event, so sign-in UI can refresh after a reset.
    /// </summary>
    public void CleanSignInData()
    {
        data.SignInDays = 0;
        data.TodayIsSignIn = false;
        data.LastLoginTime = TimeUtils.GetLongTimeStamp(GameEntity.DateTime.Now);
        GameEntity.EventCtrl.TriggerEvent("BirthdayOne_SignInStatusChanged");
    }
    #endregion

    #region 提交道具数据
    public int PersonalRoseCount => data.PersonalRoseCount;
    /// <summary>
    /// No guard, so a negative addCount lowers the count.
    /// </summary>
    public void AddPersonalRoseCount(int addCount)
    {
        data.PersonalRoseCount += addCount;
    }

    /// <summary>
    /// Appends without a duplicate check, unlike AddGlobalRewardGet.
    /// </summary>
    public void AddPersonalRewardGet(int level)
    {
        data.PersonalRewardGetList.Add(level);
    }

    public bool IsPersonalRewardGet(int level)
    {
        return data.PersonalRewardGetList.Contains(level);
    }

    /// <summary>
    /// Getter with a side effect: a stored value of 0 or less is replaced by
    /// RandomUtils.GetRandom(1, 5) and saved.
    /// </summary>
    public int GlobalProgressType
    {
        get
        {
            // The value then stays fixed until ClearSubmitData sets it back to 0, so the next read
            // picks a new one.
            if (data.GlobalGrowthType <= 0)
            {
                data.GlobalGrowthType = RandomUtils.GetRandom(1, 5);
            }

            return data.GlobalGrowthType;
        }
    }

    public int GlobalRoseCount => data.GlobalRoseCount;
    /// <summary>
    /// Ignores zero and negative amounts.
    /// </summary>
    public void AddGlobalCandiesNum(int addCount)
    {
        if (addCount <= 0)
        {
            return;
        }

        data.GlobalRoseCount += addCount;
    }

    /// <summary>
    /// Records each level at most once.
    /// </summary>
    public void AddGlobalRewardGet(int level)
    {
        if (!data.GlobalRewardGetList.Contains(level))
        {
            data.GlobalRewardGetList.Add(level);
        }
    }

    public bool IsGlobalRewardGet(int level)
    {
        return data.GlobalRewardGetList.Contains(level);
    }
    
    /// <summary>
    /// 是否已经领取了全部后续全服奖励
    /// </summary>
    public bool IsAllLeftRewardClaimed
    {
        get => data.IsAllLeftRewardClaimed;
        set => data.IsAllLeftRewardClaimed = value;
    }
    
    /// <summary>
    /// Returns 0 for a token pack never bought.
    /// </summary>
    public int GetTokenPackBuyCountById(int packId)
        => data.TokenPackBuyCountMap.GetValueOrDefault(packId);

    /// <summary>
    /// Stores the absolute count, like SetPackBuyCount.
    /// </summary>
    public void SetTokenPackBuyCount(int packId, int count)
        => data.TokenPackBuyCountMap[packId] = count;

    /// <summary>
    /// Resets all submit state, including the progress type, so the next GlobalProgressType read
    /// picks a new one.
    /// </summary>
    public void ClearSubmitData()
    {
        data.PersonalRoseCount = 0;
        data.GlobalRoseCount = 0;
        data.GlobalGrowthType = 0;
        data.IsAllLeftRewardClaimed = false;
        data.PersonalRewardGetList.Clear();
        data.GlobalRewardGetList.Clear();
        data.TokenPackBuyCountMap.Clear();
    }
    #endregion

    #region 任务数据
    /// <summary>
    /// Task rewards are tracked by task id only; ClearTaskData resets them.
    /// </summary>
    public bool HasClaimedTaskReward(int taskId)
        => data.ClaimedTaskIdSet.Contains(taskId);

    public void AddClaimedTaskRewardId(int taskId)
        => data.ClaimedTaskIdSet.Add(taskId);
    
    public void ClearTaskData()
        => data.ClaimedTaskIdSet.Clear();
    #endregion
}
