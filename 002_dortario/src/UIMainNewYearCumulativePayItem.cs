/*
 * Drives the main-screen entry for the cumulative pay activity by setting its visibility,
 * countdown text and red dot from `GameEntity` activity data. `OnAwake` wires the button and runs
 * `UpdateView`, which calls `UpdateShow`, `UpdateTime` and `UpdateRedDot` in turn. The event
 * handlers later rerun either the whole set or only the time or red-dot part. A click claims the
 * post-activity reward while one is pending, and otherwise opens the activity window.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIMainNewYearCumulativePayItem : UIElement
{
    [UIViewBinding]
    private uiUIMainNewYearCumulativePayItem ui;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        UpdateView();
    }

    protected override void OnDestroy()
    {
    }

    private void UpdateView()
    {
        UpdateShow();
        UpdateTime();
        UpdateRedDot();
    }

    private void UpdateShow()
    {
        if (GameEntity.T3Region.IsT3)
        {
            SetActivatedState(false);
            return;
        }
        if (!GameEntity.SystemCtrl.IsSystemUnlock(Dortario.PB.SystemIDEnum.CumulativePay))
        {
            SetActivatedState(false);
            return;
        }
        // 活动没开始的情况下不显示
        int activityIndex = GameEntity.DataCtrl.CumulativePay.CurActivityId;
        // While rewards are still claimable after the activity, visibility depends only on whether
        // the activity index is 2, and the negative-index and server-state checks below are
        // skipped.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            // 活动结束后领取奖励的阶段保留入口，但仅继续显示红包活动
            SetActivatedState(activityIndex == 2);
            return;
        }

        // Together with the next check, only index 2 goes on to the state test; for example -1, 0
        // or 1 all hide the entry.
        if (activityIndex < 0)
        {
            SetActivatedState(false);
            return;
        }

        if (activityIndex != 2)
        {
            SetActivatedState(false);
            return;
        }

        // 活动没结束，服务器同步的活动状态未结束情况下需要显示入口
        if (GameEntity.CumulativePay.State == CumulativePayActivityState.None)
        {
            SetActivatedState(false);
            return;
        }

        SetActivatedState(true);
    }

    private void UpdateTime()
    {
        // Only the Open state shows a live countdown to `ActivityEndTime`; every other state shows
        // the fixed text id instead.
        if (GameEntity.CumulativePay.State == CumulativePayActivityState.Open)
        {
            string strRemainTime =
                GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.CumulativePay.ActivityEndTime);
            ui.txtCountDown.SetText(strRemainTime);
        }
        else
        {
            ui.txtCountDown.SetTextID("ActRanking_6");
        }
    }

    private void UpdateRedDot()
    {
        // 1.当天的钻石礼包没领取
        // 2.任意奖励可领取
        bool showRedDot = !GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond ||
                         CumulativePayCfgHelper.IsAnyRewardCanGet(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        // Either condition alone lights the dot, and this runs whether or not `UpdateShow` has
        // hidden the entry.
        ui.RedDot.SetActive(showRedDot);
    }

    private void OnClick()
    {
        // This uses the same flag as the first branch of `UpdateShow`, so while it is set a click
        // claims rewards instead of opening the window.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            GameEntity.CumulativePay.GetActivityEndReward();
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UINewYearCumulativePayWindow>();
        }
    }

    /// <summary>
    /// An unlock change, a state change or a change to the post-activity reward flag can each alter
    /// visibility, so the full `UpdateView` is rerun.
    /// </summary>
    [SystemStatusEventBinding(Dortario.PB.SystemIDEnum.CumulativePay)]
    [EventBinding("CumulativePay_State_Change")]
    [EventBinding("CumulativePay_AnyRewardCanGetAfterActivity_Change")]
    private void OnShowStatusChange(BaseEventArgs args)
    {
        UpdateView();
    }

    /// <summary>
    /// Timer ticks only refresh the countdown text, which leaves visibility and the red dot
    /// untouched.
    /// </summary>
    [EventBinding("CumulativePay_TimerTick")]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    /// <summary>
    /// Payments and daily claims affect only the red-dot inputs, so only `UpdateRedDot` reruns.
    /// </summary>
    [EventBinding("CumulativePay_Pay_Change")]
    [EventBinding("CumulativePay_DailyRewardGet_Change")]
    private void NeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
