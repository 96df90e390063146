/*
 * Drives the Valentine's Day activity for one player: its phase, personal rose progress, the
 * server-wide rose count, invite rewards and a final claim of everything left. InitCtrl reads the
 * activity times, clears saved data on a season change, sets the phase and, while Open, tops up
 * the server-wide count and fetches invite data. Phase changes go through the State setter, which
 * re-arms a one-second timer toward the next boundary and raises an event. Progress and claim
 * records live in the data service, while invite figures come from web requests and are cached
 * here. Each claim method checks, grants, records, then raises an event.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// Snapshot of invite data built by RequestRedeemCodeInfo. Counts are already capped by the daily
/// limit, and wait counts already exclude invites paid earlier. InitSuccess stays false until a
/// request succeeds.
/// </summary>
public struct ValentinesRedeemCodeInfo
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
    /// Pending invites from both days times the per-invite reward. For example, 2 today and 1
    /// yesterday with InviteRewardNum 50 gives 150.
    /// </summary>
    public double GetAwardCount()
    {
        return (TodayWaitAwardCount + YesterdayWaitAwardCount) * ValentinesDayCfgHelper.constConfig.InviteRewardNum;
    }

    /// <summary>
    /// This is called on the controller's field, so as a struct method it changes that cached value
    /// in place. The award total then reads 0 until the next successful request rebuilds the
    /// struct.
    /// </summary>
    public void ClearWaitAwardCount()
    {
        TodayWaitAwardCount = 0;
        YesterdayWaitAwardCount = 0;
    }
}

public class ValentinesDayCtrl : BaseCtrl
{
    /// <summary>
    /// Each boundary reads 0 when no activity info exists.
    /// </summary>
    public long StartTimestamp => activityInfo == null ? 0 : activityInfo.StartTime;
    public long KeepTimestamp => activityInfo == null ? 0 : activityInfo.KeepAt;
    public long EndTimestamp => activityInfo == null ? 0 : activityInfo.ShowEndAt;

    public ValentinesDayState State
    {
        get => activityState;
        private set
        {
            // Setting the same state again does nothing, so the timer is not re-armed and no event
            // fires.
            if (activityState == value) { return; }
            activityState = value;
            // Re-arms the timer for the new phase, or closes the window on Close, before listeners
            // hear of the change.
            OnActivityStateChange();
            GameEntity.EventCtrl.TriggerEvent("ValentinesDay_ActivityStateChange");
        }
    }

    private const string ValentinesDayActivityTimerKey = "ValentinesDayActivityTimerKey";
    
    private ActivityCommonTimeInfo activityInfo;
    private ValentinesDayDataService dataService;
    private ValentinesDayState activityState;

    /// <summary>
    /// Time of the last successful redeem-code request. It is 0 until one succeeds, so the first
    /// call goes to the server.
    /// </summary>
    private long lastReqTime;
    private ValentinesRedeemCodeInfo cacheUserRedeemCodeInfo;

    /// <summary>
    /// Use-count cache filled by RequestUseCodeInfo and valid until the server-given resetTime.
    /// </summary>
    private bool isInitUseCodeInfo;
    private int useCount;
    private int useCountLimit;
    private long resetTime;

    public override void InitCtrl()
    {
        // Without activity info the controller stays idle, with no phase set, no timer and no
        // requests.
        activityInfo = GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.ValentinesDay);
        dataService = GameEntity.DataCtrl.ValentinesDay;
        if (activityInfo == null) { return; }
        InitActivityInfoAndState();
        // Both calls act only in Open, so they must run after the phase is set.
        UpdateGlobalProgress();
        TryRequestAllInviteInfo();
    }

    private void InitActivityInfoAndState()
    {
        // A new season wipes the saved progress and claim records before the phase is worked out.
        if(activityInfo.SeasonId != dataService.CurrentSeasonId)
        {
            dataService.CurrentSeasonId = activityInfo.SeasonId;
            ClearData();
        }
        long timestamp = GameEntity.DateTimeServer.TimeStamp;
        // Checked from the latest boundary down, so a late login lands straight in Close or Keep.
        // Before StartTimestamp the state stays None until the timer opens it.
        if (timestamp >= EndTimestamp)
        {
            State = ValentinesDayState.Close;
            return;
        }
        if (timestamp >= KeepTimestamp)
        {
            State = ValentinesDayState.Keep;
            return;
        }
        if (timestamp >= StartTimestamp)
        {
            State = ValentinesDayState.Open;
            return;
        }
        // No boundary has passed, so State is left as it is and its setter would not fire. Calling
        // the handler directly arms the timer for the held state, which for None waits for
        // StartTime.
        OnActivityStateChange();
    }

    private void OnActivityStateChange()
    {
        // Close ends the cycle: the window is closed and no new timer is armed.
        if(State == ValentinesDayState.Close)
        {
            GameEntity.UICtrl.CloseWindow<UIValentinesDayWindow>();
            return;
        }
        // Each phase before Close arms a one-second polling timer toward the next boundary. None
        // goes to Open at StartTime, Open to Keep at KeepAt, and Keep to Close at ShowEndAt.
        long targetTime;
        ValentinesDayState nextState;
        switch (State)
        {
            case ValentinesDayState.Open:
                targetTime = activityInfo.KeepAt;
                nextState = ValentinesDayState.Keep;
                break;
            case ValentinesDayState.Keep:
                targetTime = activityInfo.ShowEndAt;
                nextState = ValentinesDayState.Close;
                break;
            case ValentinesDayState.None:
                targetTime = activityInfo.StartTime;
                nextState = ValentinesDayState.Open;
                break;
            case ValentinesDayState.Close:
                return;
            default:
                Debug.LogError($"圣诞节活动不存在状态：{State}");
                return;
        }
        // Removing by key first keeps a single timer for this activity across repeated state
        // changes.
        GameEntity.TimerCtrl.RemoveTimerByKey(ValentinesDayActivityTimerKey);
        GameEntity.TimerCtrl.AddTimer(ValentinesDayActivityTimerKey, 1f, -1, () =>
        {
            // The tick uses strictly later than the boundary, while init uses >=, so at the exact
            // boundary second init already picks the next phase. The timer is removed before State
            // is set because the setter re-enters this method and adds a fresh timer under the
            // same key.
            if (GameEntity.DateTimeServer.TimeStamp > targetTime)
            {
                GameEntity.TimerCtrl.RemoveTimerByKey(ValentinesDayActivityTimerKey);
                State = nextState;
            }
            else
            {
                // Until the boundary passes, each tick only raises the countdown event.
                GameEntity.EventCtrl.TriggerEvent("ValentinesDay_CountdownChange");
            }
        }, destroyOnSceneChange: false);
    }

    private void ClearData()
    {
        dataService.ClearData();
    }

    private void TryRequestAllInviteInfo()
    {
        if (activityState != ValentinesDayState.Open) { return; }
        // Both requests start without being awaited, and their results land in the cache fields.
        // Only the redeem-code request raises ValentinesDay_InviteInfoUpdate.
        RequestRedeemCodeInfo().Coroutine();
        RequestUseCodeInfo().Coroutine();
    }

    #region 活动邀请

    // 获取新手邀请奖励
    public void GetInviteNewReward(int _rewardId, Vector3 _startPos)
    {
        // _rewardId doubles as the invite Lv key. Checks run in this order: already claimed,
        // config present, invite data loaded (otherwise a tip is shown), then enough new users.
        ValentinesDayDataService dataService = GameEntity.DataCtrl.ValentinesDay;

        // 不能重复领取
        if (dataService.IsInviteNewRewardGet(_rewardId))
        {
            Debug.LogWarning($"邀请奖励{_rewardId}已经领取过了");
            return;
        }
        // 不存在配置不能领取
        Data_ValentinesDayInvite _config = ValentinesDayCfgHelper.GetInviteConfigByLevel(_rewardId);
        if (_config == null)
        {
            Debug.LogError($"找不到邀请奖励配置{_rewardId}");
            return;
        }
        if (!cacheUserRedeemCodeInfo.InitSuccess)
        {
            GameEntity.TipCtrl.Tip("UISetting_29");
            return;
        }
        // 检查邀请数量是否满足
        int inviteCount = cacheUserRedeemCodeInfo.NewUserUseCount;

        // NewUserUseCount comes from the last successful redeem-code request, so it can lag the
        // server by up to the 600-unit throttle in RequestRedeemCodeInfo.
        if (inviteCount < _config.InviteCount)
        {
            Debug.LogWarning($"邀请数量不足，当前数量{inviteCount}，需要数量{_config.InviteCount}");
            return;
        }

        // 发放奖励
        BaseRewardItem[] rewardItems = BaseRewardItem.CreateByRewardIds(_config.RewardIds, _config.RewardNums);
        for (int i = 0; i < rewardItems.Length; i++)
        {
            rewardItems[i].RewardGet(true, 1, _startPos);
        }
        // The claim is recorded only after every item is granted. IsShowInviteRewardRedDot reads
        // the same record.
        dataService.AddInviteNewRewardGet(_rewardId);
        GameEntity.EventCtrl.TriggerEvent("ValentinesDay_InviteNewRewardGet");
    }

    // 领取邀请奖励
    public void GetInviteAward(Vector3 _startPos)
    {
        // Returns silently when the data has not loaded or nothing is pending, whereas the tier
        // claims log a message.
        if (!cacheUserRedeemCodeInfo.InitSuccess)
        {
            return;
        }

        double totalReward = cacheUserRedeemCodeInfo.GetAwardCount();
        if(totalReward <= 0f)
        {
            return;
        }
        
        // 发放奖励
        BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(ValentinesDayCfgHelper.constConfig.InviteRewardID, totalReward);
        rewardItem.RewardGet(true, 1, _startPos);

        // Records how many invites each code has been paid for. RequestRedeemCodeInfo subtracts
        // these to get the next wait counts. With a single code, yesterday's entry is an empty
        // code with count 0.
        GameEntity.DataCtrl.ValentinesDay.AddInviteCodeRewardGet(cacheUserRedeemCodeInfo.TodayRedeemCode, cacheUserRedeemCodeInfo.TodayWaitAwardCount);
        GameEntity.DataCtrl.ValentinesDay.AddInviteCodeRewardGet(cacheUserRedeemCodeInfo.YesterdayRedeemCode, cacheUserRedeemCodeInfo.YesterdayWaitAwardCount);
        // Zeroes the cached wait counts, so a second call before the next refresh pays nothing.
        cacheUserRedeemCodeInfo.ClearWaitAwardCount();

        GameEntity.EventCtrl.TriggerEvent("ValentinesDay_InviteAwardGet");
    }

    // 是否显示邀请奖励红点
    public bool IsShowInviteRewardRedDot()
    {
        // 检查是否有未领取的奖励
        if (activityState != ValentinesDayState.Open) { return false; }
        
        // Along with the Open check above, the dot needs loaded invite data. It shows when any
        // tier's InviteCount is met and that Lv is unclaimed.
        if (!cacheUserRedeemCodeInfo.InitSuccess)
        {
            return false;
        }
        int inviteCount = cacheUserRedeemCodeInfo.NewUserUseCount;
        var allConfigs = ValentinesDayCfgHelper.GetAllInviteConfig();
        
        for (int i = 0; i < allConfigs.Count; i++)
        {
            var config = allConfigs[i];
            // 检查邀请数量是否满足且未领取
            if (inviteCount >= config.InviteCount && 
                !GameEntity.DataCtrl.ValentinesDay.IsInviteNewRewardGet(config.Lv))
            {
                return true;
            }
        }
        
        return false;
    }

    // 获取是邀请用户兑换码信息
    public async ETTask<ValentinesRedeemCodeInfo> RequestRedeemCodeInfo()
    {
        // Within 600 timestamp units of the last success, the cache is returned without a request.
        // A failed request leaves lastReqTime unchanged, so the next call retries.
        if (GameEntity.DateTimeServer.TimeStamp - lastReqTime < 600)
        {
            return cacheUserRedeemCodeInfo;
        }

        var (success, res, errorInfo) = await GameEntity.WebRequest.RequestGetShareRedeemCode(ShareType.Valentine);
        if (success)
        {
            lastReqTime = GameEntity.DateTimeServer.TimeStamp;

            string todayRedeemCode = "";
            string yesterdayRedeemCode = "";
            int todayInviteCount = 0;
            int yesterdayInviteCount = 0;
            int todayWaitAwardCount = 0;
            int yesterdayWaitAwardCount = 0;

            // TodayInviteLimit stays 0 when the server returns no codes.
            int todayInviteLimit = 0;
            if (res.RedeemCodes.Count > 0)
            {
                var redeems = new List<ShareRedeemCodeItem>(res.RedeemCodes);
                // The codes are sorted by CreateTime, newest first, on a copy. Index 0 is taken as
                // today's code and index 1 as yesterday's; older codes are ignored.
                redeems.Sort((a, b) => b.CreateTime.CompareTo(a.CreateTime));

                var newRedeem = redeems[0];
                todayRedeemCode = newRedeem.RedeemCode;
                todayInviteLimit = ValentinesDayCfgHelper.constConfig.InviteLimitDaily;
                // Both days cap invites at InviteLimitDaily and subtract invites already paid,
                // floored at 0. For example, 7 uses with a limit of 5 and 3 paid gives a count of
                // 5 and a wait of 2.
                todayInviteCount = Math.Min((int)newRedeem.UseCount, todayInviteLimit);
                int todayAwardedCount = GameEntity.DataCtrl.ValentinesDay.GetInviteCodeRewardGet(newRedeem.RedeemCode);
                todayWaitAwardCount = Math.Max(todayInviteCount - todayAwardedCount, 0);

                if (redeems.Count > 1)
                {
                    var oldRedeem = redeems[1];
                    yesterdayInviteCount = Math.Min((int)oldRedeem.UseCount, ValentinesDayCfgHelper.constConfig.InviteLimitDaily);
                    int yesterdayAwardedCount = GameEntity.DataCtrl.ValentinesDay.GetInviteCodeRewardGet(redeems[1].RedeemCode);
                    yesterdayWaitAwardCount = Math.Max(yesterdayInviteCount - yesterdayAwardedCount, 0);
                    yesterdayRedeemCode = redeems[1].RedeemCode;
                }
            }
            // The whole struct is replaced, so wait counts cleared by GetInviteAward are
            // recomputed from the paid records.
            cacheUserRedeemCodeInfo = new ValentinesRedeemCodeInfo
            {
                InitSuccess = true,
                NewUserUseCount = (int)res.NewUserUseCount,
                TodayRedeemCode = todayRedeemCode,
                TodayInviteCount = todayInviteCount,
                TodayInviteLimit = todayInviteLimit,
                TodayWaitAwardCount = todayWaitAwardCount,
                YesterdayRedeemCode = yesterdayRedeemCode,
                YesterdayInviteCount = yesterdayInviteCount,
                YesterdayWaitAwardCount = yesterdayWaitAwardCount
            };
            GameEntity.EventCtrl.TriggerEvent("ValentinesDay_InviteInfoUpdate");
        }
        else
        {
            Debug.LogError($"获取分享兑换码失败: {errorInfo}");
        }

        // On failure the previous cache is returned, which has InitSuccess false if no request has
        // succeeded yet.
        return cacheUserRedeemCodeInfo;
    }


    // 获取使用邀请码使用信息
    public async ETTask<(int usecount, int userCountLimit)> RequestUseCodeInfo()
    {
        // Served from cache until the server's resetTime passes.
        if (isInitUseCodeInfo && GameEntity.DateTimeServer.TimeStamp < resetTime)
        {
            return (useCount, useCountLimit);
        }
        
        var (success, res, errorInfo) = await GameEntity.WebRequest.RequestGetShareRedeemCodeUseCountPeriod(ShareType.Valentine);
        if (!success)
        {
            Debug.LogError($"获取分享兑换码使用次数失败: {errorInfo}");
            // A failure returns (0, 0) but leaves the earlier cached values and the init flag
            // unchanged.
            return (0, 0);
        }
        
        useCount = res.UseCount;
        useCountLimit = res.UseCountLimit;
        resetTime = res.ResetTime;
        isInitUseCodeInfo = true;
        return (useCount, useCountLimit);
    }
    #endregion
    #region 个人进度

    // 提交个人糖果
    public void CommitPersonalCandies(int _addNum)
    {
        // Non-positive amounts are ignored before any item is spent.
        if (_addNum <= 0) { return; }
        // 检查是否有足够的糖果
        if (!GameEntity.BackpackCtrl.CostProps(PropsIdEnum.ValentinesDayRose, _addNum))
        {
            Debug.LogWarning($"个人圣诞糖果数量不足，需要数量{_addNum}");
            return;
        }
        // 更新个人进度
        dataService.AddPersonalRoseCount(_addNum);

        // Progress is added only after CostProps succeeds. The same amount then raises the
        // server-wide count, which fires its own event.
        GameEntity.EventCtrl.TriggerEvent("ValentinesDay_PersonalRoseChanged");
        AddGlobalCandies(_addNum);
    }

    // 获取个人装饰奖励
    public void GetPersonalReward(int lv, Vector3 _startPos)
    {
        // 检查是否已经领取此奖励
        if (dataService.IsPersonalRewardGet(lv))
        {
            Debug.LogWarning($"个人装扮奖励{lv}已经领取过了");
            return;
        }
        // 获取等级配置
        Data_ValentinesDayPersonal _config = ValentinesDayCfgHelper.GetPersonalConfigByLevel(lv);
        if (_config == null)
        {
            Debug.LogError($"找不到个人装扮奖励配置{lv}");
            return;
        }
        // 检查糖果数量是否足够
        int currentRoseNum = dataService.PersonalRoseCount;
        // Personal tiers compare the rose count directly with the tier's CandyCount. The activity
        // phase is not checked here.
        if (currentRoseNum < _config.CandyCount)
        {
            Debug.LogWarning($"个人圣诞糖果数量不足，当前数量{currentRoseNum}，需要数量{_config.CandyCount}");
            return;
        }
        // 领取个人装饰奖励
        BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(_config.RewardId, _config.RewardNum);
        rewardItem.RewardGet(true, 1, _startPos);
        // Recorded after the grant. The red dot and the left-award lists skip recorded levels.
        dataService.AddPersonalRewardGet(lv);
        GameEntity.EventCtrl.TriggerEvent("ValentinesDay_PersonalRewardGet");
    }

    // 是否显示个人装饰奖励红点
    public bool IsShowPersonalRewardRedDot()
    {
        // Personal and global dots count in Keep as well as Open.
        if(State != ValentinesDayState.Open && State != ValentinesDayState.Keep) { return false; }
        // 检查个人是否有未领取的奖励
        int personalRoseCount = dataService.PersonalRoseCount;
        var allConfigs = ValentinesDayCfgHelper.GetAllPersonalConfig();

        for (int i = 0; i < allConfigs.Count; i++)
        {
            var config = allConfigs[i];
            // 检查糖果数量是否满足且未领取
            if (personalRoseCount >= config.CandyCount &&
                !dataService.IsPersonalRewardGet(config.Lv))
            {
                return true;
            }
        }
        return false;
    }

    // 获取当前个人装扮进度的道具id、数量
    public (List<int>, List<double>) GetAllPersonalLeftAward()
    {
        // ids and nums are parallel lists, where entry i of each describes one item.
        List<int> rewardIds = new List<int>();
        List<double> rewardNums = new List<double>();

        int personalRoseCount = dataService.PersonalRoseCount;
        var allConfigs = ValentinesDayCfgHelper.GetAllPersonalConfig();

        for (int i = 0; i < allConfigs.Count; i++)
        {
            var personalConfig = allConfigs[i];
            // Skips tiers not yet reached or already claimed. Nothing is marked claimed here.
            if (personalRoseCount < personalConfig.CandyCount || GameEntity.DataCtrl.ValentinesDay.IsPersonalRewardGet(personalConfig.Lv))
            {
                continue;
            }
            int rewardId = personalConfig.RewardId;
            double rewardNum = personalConfig.RewardNum;

            // 查找是否已经存在相同的道具ID
            int existingIndex = rewardIds.FindIndex(x => x == rewardId);
            // Entries with the same item id are merged by summing. For example, tiers paying
            // 101×10, 202×1 and 101×5 give ids [101, 202] and nums [15, 1].
            if (existingIndex >= 0)
            {
                // 累加到该道具上
                rewardNums[existingIndex] += rewardNum;
            }
            else
            {
                // 添加到列表中
                rewardIds.Add(rewardId);
                rewardNums.Add(rewardNum);
            }
        }
        return (rewardIds, rewardNums);
    }
    #endregion
    #region 全服进度
    // 更新全服进度
    public void UpdateGlobalProgress()
    {
        // Only Open adds growth. Within this class it runs once, from InitCtrl.
        if (activityState != ValentinesDayState.Open) { return; }
        int curNum = GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount;
        // The growth level is whole 30-minute steps since StartTimestamp in timestamp seconds, so
        // 95 minutes in gives 5700 / 1800 = 3. It is clamped to 0..GetGlobalGrowthMaxLevel, then
        // GetGlobalRoseCount reads that row's threshold for the current progress type.
        int targetNum = ValentinesDayCfgHelper.GetGlobalRoseCount(Math.Clamp((int)((GameEntity.DateTimeServer.TimeStamp - StartTimestamp) / (30 * 60L)), 0, ValentinesDayCfgHelper.GetGlobalGrowthMaxLevel()));
        // The count only rises: a target below the saved count leaves it unchanged.
        int resultNum = Math.Max(curNum, targetNum);
        AddGlobalCandiesToTarget(resultNum);
    }

    // 增加服务器糖果自然增长数
    public void AddGlobalCandies(int addCount)
    {
        if(addCount <= 0) { return; }
        GameEntity.DataCtrl.ValentinesDay.AddGlobalCandiesNum(addCount);
        GameEntity.EventCtrl.TriggerEvent("ValentinesDay_GlobalRoseChanged");
    }

    // 增加服务器糖果到某个数量
    public void AddGlobalCandiesToTarget(int targetNum)
    {
        int curNum = GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount;
        // Never lowers the count and adds just the gap. For example, a count of 80 with a target
        // of 120 adds 40.
        if (curNum >= targetNum) { return; }
        AddGlobalCandies(targetNum - curNum);
    }

    // 获取全服进度奖励
    public void GetGlobalReward(int _rewardId, Vector3 _startPos)
    {
        ValentinesDayDataService dataService = GameEntity.DataCtrl.ValentinesDay;

        // 检查是否已经领取此奖励
        if (dataService.IsGlobalRewardGet(_rewardId))
        {
            Debug.LogWarning($"服务器装扮奖励{_rewardId}已经领取过了");
            return;
        }

        // 获取装扮配置
        Data_ValentinesDayGlobal _config = ValentinesDayCfgHelper.GetGlobalConfigByLevel(_rewardId);
        if (_config == null)
        {
            Debug.LogError($"找不到服务器装扮奖励配置{_rewardId}");
            return;
        }


        // The reached level is the highest global row whose CandyCount the server-wide count
        // meets, or 0 when none is met. The claim needs that level to be at least the row's Lv.
        int curLv = ValentinesDayCfgHelper.GetCurrentGlobalCfg()?.Lv ?? 0;

        // 检查当前等级是否达到该礼包要求
        if (curLv < _config.Lv)
        {
            Debug.LogWarning($"服务器装扮等级不足，当前等级{curLv}，需要等级{_config.Lv}");
            return;
        }

        // 发放奖励
        BaseRewardItem rewardItem = BaseRewardItem.CreateByRewardId(_config.RewardId, _config.RewardNum);
        rewardItem.RewardGet(true, 1, _startPos);
        dataService.AddGlobalRewardGet(_rewardId);
        GameEntity.EventCtrl.TriggerEvent("ValentinesDay_GlobalRewardGet");
    }
    // 获取所有全服进度的道具id、数量
    public (List<int>, List<double>) GetAllGlobalLeftAward()
    {
        List<int> rewardIds = new List<int>();
        List<double> rewardNums = new List<double>();

        // Same filter and merge as GetAllPersonalLeftAward, but against the server-wide count.
        int roseNum = GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount;
        var allConfigs = ValentinesDayCfgHelper.GetAllGlobalConfig();
        
        for (int i = 0; i < allConfigs.Count; i++)
        {
            var config = allConfigs[i];
            // 检查是否已发放
            if(roseNum < config.CandyCount || GameEntity.DataCtrl.ValentinesDay.IsGlobalRewardGet(config.Lv))
            {
                continue;
            }

            int rewardId = config.RewardId;
            double rewardNum = config.RewardNum;
            // 查找是否已经存在相同的道具ID
            int existingIndex = rewardIds.FindIndex(x => x == rewardId);
            if (existingIndex >= 0)
            {
                // 累加到该道具上
                rewardNums[existingIndex] += rewardNum;
            }
            else
            {
                // 添加到列表中
                rewardIds.Add(rewardId);
                rewardNums.Add(rewardNum);
            }
        }
        return (rewardIds, rewardNums);
    }

    public bool IsShowGlobalRewardRedDot()
    {
        if (State != ValentinesDayState.Open && State != ValentinesDayState.Keep) { return false; }
        // 检查全服是否有未领取的奖励
        int globalRoseCount = GameEntity.DataCtrl.ValentinesDay.GlobalRoseCount;
        var allConfigs = ValentinesDayCfgHelper.GetAllGlobalConfig();

        for (int i = 0; i < allConfigs.Count; i++)
        {
            var config = allConfigs[i];
            // 检查糖果数量是否满足且未领取
            if (globalRoseCount >= config.CandyCount &&
                !GameEntity.DataCtrl.ValentinesDay.IsGlobalRewardGet(config.Lv))
            {
                return true;
            }
        }
        return false;
    }
    #endregion
    #region 一键领取
    public bool IsShowRedDot()
    {
        // Short-circuits, so later checks run only while earlier ones return false.
        return IsShowPersonalRewardRedDot() || IsShowGlobalRewardRedDot() || IsShowInviteRewardRedDot();
    }

    // 获取活动相关值
    public (List<int>, List<double>) GetValentinesDayLeftAwardInfo()
    {
        // Invite rewards are not part of this list.
        var (personalRewardIdList, personalRewardNumList) = GetAllPersonalLeftAward();
        var (globalRewardIdList, globalRewardNumList) = GetAllGlobalLeftAward();

        List<int> rewardIdList = new List<int>();
        List<double> rewardNumList = new List<double>();

        // Personal entries come first, and global ids already present are summed into them. For
        // example, personal [101:15] and global [101:5, 303:2] give [101:20, 303:2].
        rewardIdList.AddRange(personalRewardIdList);
        rewardNumList.AddRange(personalRewardNumList);

        for (int i = 0; i < globalRewardIdList.Count; i++)
        {
            int rewardIdG = globalRewardIdList[i];
            double rewardNumG = globalRewardNumList[i];

            int existingIndex = rewardIdList.FindIndex(x => x == rewardIdG);
            if (existingIndex >= 0)
            {
                // 累加到该道具上
                rewardNumList[existingIndex] += rewardNumG;
            }
            else
            {
                // 添加到列表中
                rewardIdList.Add(rewardIdG);
                rewardNumList.Add(rewardNumG);
            }
        }

        return (rewardIdList, rewardNumList);
    }

    // 是否有奖励可以领取
    public bool HasValentinesDayLeftAward()
    {
        // After the one-time claim below, this reports nothing left regardless of the lists.
        if(GameEntity.DataCtrl.ValentinesDay.IsAllLeftRewardClaimed)
        {
            return false;
        }
        var (rewardIdList, rewardNumList) = GetValentinesDayLeftAwardInfo();
        return rewardIdList != null && rewardIdList.Count > 0 && rewardNumList != null && rewardNumList.Count > 0;
    }

    // 领取所有未领取的奖励
    public void GetValentinesDayLeftAward()
    {
        if(GameEntity.DataCtrl.ValentinesDay.IsAllLeftRewardClaimed)
        {
            return;
        }
        // The flag is set before the grant, so this path runs once per saved data even if a later
        // step throws.
        GameEntity.DataCtrl.ValentinesDay.IsAllLeftRewardClaimed = true;
        var (rewardIdList, rewardNumList) = GetValentinesDayLeftAwardInfo();
        BaseRewardItem[] rewardItems = BaseRewardItem.CreateByRewardIds(rewardIdList, rewardNumList);
        for (int i = 0; i < rewardItems.Length; i++)
        {
            // Items are granted with false and Vector3.zero, unlike the single claims, and then
            // shown together in the common reward window.
            rewardItems[i].RewardGet(false, 1, Vector3.zero);
        }
        // 显示窗口
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
        {
            win.InitView(rewardItems);
        });
        GameEntity.EventCtrl.TriggerEvent("ValentinesDay_LeftAwardGet");
    }
    #endregion
}
