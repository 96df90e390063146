/*
 * Follows the same flow as the cumulative pay entry, with three differences. It is visible only
 * when CurActivityId equals activityId, it opens UIEasterCumulativePayWindow, and its red dot also
 * refreshes on RewardGet_Change events.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainEasterCumulativePayItem : UIElement
{
    [UIViewBinding]
    uiUIMainEasterCumulativePayItem ui;

    /// <summary>
    /// The single activity id this entry serves. UpdateShow compares CurActivityId with it in both
    /// the pending-end-reward branch and the normal branch.
    /// </summary>
    private readonly int activityId = 4;
    
    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);

        UpdateView();
    }

    protected override void OnDestroy()
    {
    }

    void UpdateView()
    {
        UpdateShow();
        UpdateTime();
        UpdateRedDot();
    }

    private void UpdateShow()
    {
        if (GameEntity.T3Region.IsT3)
        {
            this.SetActivatedState(false);
            return;
        }

        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.CumulativePay))
        {
            this.SetActivatedState(false);
            return;
        }

        int curActivityId = GameEntity.DataCtrl.CumulativePay.CurActivityId;

        // A pending end reward decides visibility on its own, before the negative-id and state
        // checks. With CurActivityId 4, the entry stays visible even if State is None.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            this.SetActivatedState(curActivityId == activityId);
            return;
        }

        // A negative id hides the entry. Any other id that differs from activityId is hidden by
        // the next check.
        if (curActivityId < 0)
        {
            this.SetActivatedState(false);
            return;
        }

        if (curActivityId != activityId)
        {
            this.SetActivatedState(false);
            return;
        }

        if (GameEntity.CumulativePay.State == CumulativePayActivityState.None)
        {
            this.SetActivatedState(false);
            return;
        }

        this.SetActivatedState(true);
    }

    private void UpdateTime()
    {
        // Any state other than Open shows the fixed text ID instead of a countdown.
        if (GameEntity.CumulativePay.State == CumulativePayActivityState.Open)
        {
            string str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.CumulativePay.ActivityEndTime);
            ui.txtCountDown.SetText(str);
        }
        else
        {
            ui.txtCountDown.SetTextID("ActRanking_6"); // 已结束
        }
    }

    private void UpdateRedDot()
    {
        // The dot checks today's diamond claim and any claimable reward of the current activity,
        // whether or not that activity is activityId.
        bool hasRedDot = !GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond
            || CumulativePayCfgHelper.IsAnyRewardCanGet(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        ui.RedDot.SetActive(hasRedDot);
    }

    private void OnClick()
    {
        // A pending end reward takes priority over opening the window.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            GameEntity.CumulativePay.GetActivityEndReward();
            return;
        }

        GameEntity.UICtrl.OpenWindow<UIEasterCumulativePayWindow>();
    }

    [SystemStatusEventBinding(SystemIDEnum.CumulativePay)]
    [EventBinding(GameEventDefines.CumulativePay_State_Change)]
    [EventBinding(GameEventDefines.CumulativePay_AnyRewardCanGetAfterActivity_Change)]
    private void OnShowStatusChange(BaseEventArgs args)
    {
        UpdateView();
    }

    [EventBinding(GameEventDefines.CumulativePay_TimerTick)]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    [EventBinding(GameEventDefines.CumulativePay_RewardGet_Change)]
    [EventBinding(GameEventDefines.CumulativePay_Pay_Change)]
    [EventBinding(GameEventDefines.CumulativePay_DailyRewardGet_Change)]
    private void NeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }

}
