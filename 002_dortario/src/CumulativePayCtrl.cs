/*
 * Runs the cumulative top-up activity on the client. It reads the server's activity time info,
 * keeps a two-state FSM (None/Open) in step with server time, and passes cash purchases into the
 * local and remote totals. InitCtrl builds the FSM from the saved state. GetActivityInfo then
 * resolves the server activity ID, resets local data when the season changes, pulls the server
 * total, and starts a repeating timer that moves the FSM by comparing server time with the start
 * and CD-end times. Entering None removes that timer and, unless unclaimed rewards remain,
 * re-fetches activity info after a delay, which starts the cycle again; leaving Open flags any
 * unclaimed rewards.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class CumulativePayCtrl : BaseCtrl
{
#region 常量

    /// <summary>
    /// 累充状态变化定时器Key
    /// </summary>
    private const string TK_CumulativePayStateChange = "CumulativePayStateChangeTimer";

#endregion

    #region 成员变量

    /// <summary>
    /// Only created by InitFsm, which InitCtrl skips when GameEntity.T3Region.IsT3 is true.
    /// </summary>
    private FSM<CumulativePayActivityState> m_fsm;

    #region 活动信息（服务器）

    /// <summary>
    /// Looked up again on every access, so it reflects the most recently fetched activity list;
    /// null means the server reported no such activity.
    /// </summary>
    public ActivityCommonTimeInfo ActivityInfo => GameEntity.Activity.GetActivityCommonTimeInfoByActivityIdEnum(ActivityIdEnum.CumulativePay);
    
    /// <summary>
    /// 累充赛季ID（服务器）Id从1开始，服务器回来-1为空。
    /// </summary>
    public int ServerSeasonId
    {
        get
        {
            if (ActivityInfo != null)
            {
                // Values of 0 or below become 1 while activity info exists, so a server SeasonId
                // of -1 yields 1 here; -1 is returned only when ActivityInfo is null.
                return Mathf.Max(1, ActivityInfo.SeasonId);
            }

            return -1;
        }
    }
    /// <summary>
    /// 累充活动ID（服务器）
    /// </summary>
    public int ServerActivityId { get; private set; } = -1;
    /// <summary>
    /// 累充活动结束时间（服务器）
    /// </summary>
    public long ActivityEndTime
    {
        get
        {
            if (ActivityInfo != null)
            {
                return ActivityInfo.KeepAt;
            }

            return 0;
        }

    }
    /// <summary>
    /// 累充活动CD结束时间（服务器）
    /// </summary>
    public long ActivityCDEndTime
    {
        get
        {
            if (ActivityInfo != null)
            {
                return ActivityInfo.CdEndAt;
            }

            return 0;
        }

    }

    /// <summary>
    /// 累充活动状态（服务器）
    /// </summary>
    public CumulativePayActivityState State
    {
        get
        {
            if (ActivityInfo != null)
            {
                // The FSM is consulted only while activity info exists; without it None is
                // reported whatever state the FSM holds, and SetState's equality check compares
                // against that None.
                return m_fsm.State;
            }

            return CumulativePayActivityState.None;
        }
    }

    #endregion

    #endregion

    #region 接口

    public override void InitCtrl()
    {
        // In T3 regions the whole feature is skipped: no FSM, no state timer and no fetch.
        if (GameEntity.T3Region.IsT3)
        {
            return;
        }
        // The FSM must exist first, because the timer started by GetActivityInfo calls SetState,
        // which uses m_fsm.
        InitFsm();
        GetActivityInfo();
    }

    #region 方法

    /// <summary>
    /// 主动发送请求获取累充活动信息
    /// </summary>
    private void GetActivityInfo()
    {
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            //这里是当活动结束后如果有礼包没有领取会发生次协议，服务器会直接返回结束了，就重复请求所以拦截一下
            return;
        }
        // Must run before UpdateDataInfo, which copies ServerActivityId into saved data, and
        // before the server refresh, which needs a positive ServerActivityId.
        UpdateServerInfo();
        UpdateDataInfo();
        // Not awaited, so the state timer is added straight away while the server total is still
        // loading.
        RefreshCumulativePayFromServer().Coroutine();
        //定时器用于检测已成功获取到活动信息后，累充状态的变化，需要自调计时器
        GameEntity.TimerCtrl.AddTimer(TK_CumulativePayStateChange, 1, -1, UpdateCumulativePayStateByServerInfo, destroyOnSceneChange: false);
    }

    public async ETTask RefreshCumulativePayFromServer()
    {
        // The change event fires only when the server total raised the local one; see
        // RefreshCumulativePayAsync.
        if (await GameEntity.DataCtrl.CumulativePay.RefreshCumulativePayAsync())
        {
            GameEntity.EventCtrl.TriggerEvent("CumulativePay_Pay_Change");
        }
    }

    /// <summary>
    /// 依据活动状态信息更新累充状态
    /// </summary>
    private void UpdateCumulativePayStateByServerInfo()
    {
        if (ActivityInfo != null)
        {
            long curTime = GameEntity.DateTimeServer.TimeStamp;
            // CD end is checked before start. Example with StartTime 100 and CdEndAt 500: at 50
            // nothing changes, at 200 the state becomes Open, and at 500 it becomes None, whose
            // OnEnter removes this timer. KeepAt is not checked, so time between it and CdEndAt
            // still counts as Open.
            if (curTime >= ActivityInfo.CdEndAt)//活动结束CD结束
            {
                SetState(CumulativePayActivityState.None);
            }
            else if (curTime >= ActivityInfo.StartTime)//活动开始
            {
                SetState(CumulativePayActivityState.Open);
                // Raised on every timer call while the time is in the open range, even when the
                // state did not change.
                GameEntity.EventCtrl.TriggerEvent("CumulativePay_TimerTick");
                return;
            }
        }
    }

    /// <summary>
    /// 更新服务器信息
    /// </summary>
    private void UpdateServerInfo()
    {
        // Reset first, so a missing ExtData or a failed parse leaves -1, which makes
        // RefreshCumulativePayAsync return false without sending a request.
        ServerActivityId = -1;
        if (ActivityInfo == null || string.IsNullOrWhiteSpace(ActivityInfo.ExtData))
        {
            Debug.LogWarning("获取服务器累充活动ID失败！活动附加参数为空，请检查后台配置");
            return;
        }
        if (ActivityInfo.GetCumulativePayId(out var serverActivityId))
        {
            ServerActivityId = serverActivityId;
        }
    }

    /// <summary>
    /// 更新数据信息
    /// </summary>
    public void UpdateDataInfo()
    {
        if (ActivityInfo == null)
        {
            return;
        }

        if (ServerSeasonId <= 0)
        {
            return;
        }

        // If the stored season matches the server season, the data already belongs to this season
        // and nothing is reset. Example: stored 2 and server 3 clears the totals and claimed
        // rewards, then stores 3 and the current ServerActivityId.
        if (GameEntity.DataCtrl.CumulativePay.CurSeasonId == ServerSeasonId)
        {
            return;
        }

        ActivityEnd();

        GameEntity.DataCtrl.CumulativePay.CurSeasonId = ServerSeasonId;
        GameEntity.DataCtrl.CumulativePay.CurActivityId = ServerActivityId;
    }

    /// <summary>
    /// 累充活动结束操作
    /// </summary>
    private void ActivityEnd()
    {
        // ClearCumulativePayData also resets IsAnyRewardCanGetAfterActivity, which is why this
        // event fires here.
        GameEntity.DataCtrl.CumulativePay.ClearCumulativePayData();
        GameEntity.EventCtrl.TriggerEvent("CumulativePay_AnyRewardCanGetAfterActivity_Change");
    }

    /// <summary>
    /// 增加累充
    /// </summary>
    /// <param name="pay"></param>
    public void AddPay(double pay)
    {
        // Purchases made while the system is locked or the state is not Open are not counted and
        // not kept for later.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.CumulativePay))
        {
            return;
        }

        if (State != CumulativePayActivityState.Open)
        {
            return;
        }
        // The local total goes up first, and the remote append is not awaited. A later
        // RefreshCumulativePayAsync keeps the larger of the server and local totals.
        GameEntity.DataCtrl.CumulativePay.AddCumulativePay(pay);
        GameEntity.WebRequest.RequestAppendCumulativePay(RankIdEnum.CumulativePay, pay, GameEntity.CumulativePay.ServerSeasonId, GameEntity.CumulativePay.ServerActivityId).Coroutine();
        GameEntity.EventCtrl.TriggerEvent("CumulativePay_Pay_Change");
    }

    /// <summary>
    /// 领取每日钻石
    /// </summary>
    public void GetDailyReward()
    {
        // Claimable once per day; ClearDailyData resets the flag.
        if (GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond)
        {
            return;
        }
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, InputUtility.PointerUIWorldPos, CumulativePayCfgHelper.Const.DailyDiamondRewardNum);
        GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond = true;
        GameEntity.EventCtrl.TriggerEvent("CumulativePay_DailyRewardGet_Change");
    }
    
    /// <summary>
    /// 领取奖励
    /// </summary>
    /// <param name="rewardID"></param>
    public void GetReward(int rewardID)
    {
        // Looked up by the saved CurActivityId rather than ServerActivityId. With a missing or
        // empty config, nothing is granted or recorded.
        var rewards = CumulativePayCfgHelper.GetRewards(GameEntity.DataCtrl.CumulativePay.CurActivityId, rewardID);
        if(rewards == null || rewards.Length==0)
        {
            return;
        }

        foreach (var item in rewards)
        {
            item.RewardGet(true);
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.cumulativepay, item);
            
        }
        // The reward ID is recorded only after every item in it has been granted.
        GameEntity.DataCtrl.CumulativePay.ClaimReward(rewardID);
        GameEntity.EventCtrl.TriggerEvent("CumulativePay_RewardGet_Change");
        // The second argument is 1 here and 2 for the bulk claim in GetActivityEndReward.
        GameEntity.EventTrackCtrl.Event_topup_reward_cliam(rewardID, 1);
    }

    /// <summary>
    /// 检测活动是否结束可领取所有奖励
    /// </summary>
    private void CheckActivityEndReward()
    {
        // Called when the FSM leaves Open. The flag it sets makes GetActivityInfo and OnEnter_None
        // skip refetching until GetActivityEndReward clears it.
        if (CumulativePayCfgHelper.IsAnyRewardCanGet(GameEntity.DataCtrl.CumulativePay.CurActivityId))
        {
            GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity = true;
            GameEntity.EventCtrl.TriggerEvent("CumulativePay_AnyRewardCanGetAfterActivity_Change");
        }
    }
    /// <summary>
    /// 活动结束后领取所有未领取的奖励
    /// </summary>
    public void GetActivityEndReward()
    {
        int curActivityId = GameEntity.DataCtrl.CumulativePay.CurActivityId;
        // rewardId is filled by the helper and is used only for the tracking event below.
        var rewardItems = CumulativePayCfgHelper.GetAllNotClaimedRewards(curActivityId, out int rewardId);
        if (rewardItems == null || rewardItems.Length == 0)
        {
            return;
        }

        foreach (var item in rewardItems)
        {
            item.RewardGet();
            GameEntity.EventTrackCtrl.Event_skin_get(ETGetSkinMethod.cumulativepay, item);
        }
        GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>((win) =>
        {
            win.InitView(rewardItems); 
        });

        // Clears claimed IDs and the after-activity flag, so the refetch below is no longer
        // blocked in GetActivityInfo.
        ActivityEnd();
        GameEntity.EventTrackCtrl.Event_topup_reward_cliam(rewardId, 2);
        // An interval of 0 refetches without waiting, unlike the default delay used from
        // OnEnter_None.
        RefreshActivityInfo(0).Coroutine();
    }
    #endregion

    #endregion

    #region 事件处理

    /// <summary>
    /// 每日0:0清零
    /// </summary>
    public void ClearDailyData()
    {
        //重置每日领取钻石状态
        GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond = false;
        GameEntity.EventCtrl.TriggerEvent("CumulativePay_DailyRewardGet_Change");
    }

    #endregion

    /// <summary>
    /// Waits, reloads all activity info, then runs GetActivityInfo again, which re-adds the state
    /// timer and may reset data for a new season.
    /// </summary>
    private async ETTask RefreshActivityInfo(int interval = 3)
    {
        await Awaiters.Seconds(interval);
        await GameEntity.Activity.GetAllActivityInfo();
        GetActivityInfo();
    }

    #region 状态机相关

    private void InitFsm()
    {
        m_fsm = GameEntity.FsmCtrl.CreateFSM<CumulativePayActivityState>("CumulativePayActivityState");
        // Only None and Open are registered; None carries an enter callback and Open a leave
        // callback.
        m_fsm.AddState(
            new FsmState<CumulativePayActivityState>(CumulativePayActivityState.None)
                .OnEnter(OnEnter_None)
            );
        m_fsm.AddState(
            new FsmState<CumulativePayActivityState>(CumulativePayActivityState.Open)
                .OnLeave(OnLeave_Open)
            );
        // Starts from the saved state, which SetState keeps in step with the FSM.
        m_fsm.StartFsm(GameEntity.DataCtrl.CumulativePay.State);
    }

    private void SetState(CumulativePayActivityState state)
    {
        // Skips unchanged states, so saving, the FSM switch and the change event happen only on
        // real transitions.
        if (State == state)
        {
            return;
        }
        // Saved before the FSM switch, so InitFsm can restore the same state on the next launch.
        GameEntity.DataCtrl.CumulativePay.SetState(state);
        m_fsm.SetState(state);
        
        GameEntity.EventCtrl.TriggerEvent("CumulativePay_State_Change");
    }

    private void OnEnter_None()
    {
        // The state timer is added back only by GetActivityInfo.
        GameEntity.TimerCtrl.RemoveTimerByKey(TK_CumulativePayStateChange);
        // While rewards are still unclaimed, the refetch is left to GetActivityEndReward.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            return;
        }
        RefreshActivityInfo().Coroutine();
    }

    private void OnLeave_Open()
    {
        CheckActivityEndReward();
    }
    #endregion
}
