/*
 * Main-screen entry for the cumulative pay activity with id 1. UpdateView sets visibility,
 * countdown and red dot together, and runs on awake and on state or end-reward events. Timer ticks
 * refresh only the countdown, and pay or daily-claim events refresh only the red dot. A click
 * claims the end reward while one is pending; otherwise it opens UICumulativePayWindow.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainCumulativePayItem : UIElement
{
    [UIViewBinding]
    uiUIMainCumulativePayItem ui;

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

    /// <summary>
    /// The checks run in order and the first match decides. A T3 region or a locked system hides
    /// the entry. A pending end reward shows the entry only for id 1, skipping the id and state
    /// checks. Otherwise the entry needs id 1 and a state other than None. Example: CurActivityId 4
    /// with no pending reward is hidden at the id check.
    /// </summary>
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

        int activityId = GameEntity.DataCtrl.CumulativePay.CurActivityId;

        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            this.SetActivatedState(activityId == 1);
            return;
        }

        if (activityId < 0)
        {
            this.SetActivatedState(false);
            return;
        }

        if (activityId != 1)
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

    /// <summary>
    /// Any state other than Open shows the fixed text ID instead of a countdown.
    /// </summary>
    private void UpdateTime()
    {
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
        // The dot shows when today's diamond is unclaimed or any reward of the current activity
        // can be claimed. Which activity id is current does not matter here.
        bool hasRedDot = !GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond
            || CumulativePayCfgHelper.IsAnyRewardCanGet(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        ui.RedDot.SetActive(hasRedDot);
    }

    private void OnClick()
    {
        // A pending end reward takes priority, so the click claims it and the window is not
        // opened.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            GameEntity.CumulativePay.GetActivityEndReward();
            return;
        }

        GameEntity.UICtrl.OpenWindow<UICumulativePayWindow>();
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

    [EventBinding(GameEventDefines.CumulativePay_Pay_Change)]
    [EventBinding(GameEventDefines.CumulativePay_DailyRewardGet_Change)]
    private void NeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }

}
