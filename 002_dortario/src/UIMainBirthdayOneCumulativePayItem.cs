/*
 * Shows the main-screen entry for cumulative pay activity id 3, with its countdown and red dot.
 * OnAwake binds the button and runs UpdateView, which refreshes visibility, time text and red dot
 * together. Bound events later rerun all three, only the time text, or only the red dot. A click
 * either claims the post-activity reward or opens the activity window.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainBirthdayOneCumulativePayItem : UIElement
{
    [UIViewBinding] private uiUIMainBirthdayOneCumulativePayItem ui;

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

        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.CumulativePay))
        {
            SetActivatedState(false);
            return;
        }

        var curActivityId = GameEntity.DataCtrl.CumulativePay.CurActivityId;
        // A pending post-activity reward is checked before the negative-id and State checks, so
        // with id 3 the entry stays visible even when State is None.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            SetActivatedState(curActivityId == 3);
            return;
        }

        if (curActivityId < 0)
        {
            SetActivatedState(false);
            return;
        }

        if (curActivityId != 3)
        {
            SetActivatedState(false);
            return;
        }

        if (GameEntity.CumulativePay.State == CumulativePayActivityState.None)
        {
            SetActivatedState(false);
            return;
        }

        SetActivatedState(true);
    }

    private void UpdateTime()
    {
        // Only the Open state shows the remaining time; every other state shows the ActRanking_6
        // text.
        if (GameEntity.CumulativePay.State == CumulativePayActivityState.Open)
        {
            var timeStr = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.CumulativePay.ActivityEndTime);
            ui.txtCountDown.SetText(timeStr);
        }
        else
        {
            ui.txtCountDown.SetTextID("ActRanking_6");
        }
    }

    private void UpdateRedDot()
    {
        // The red dot shows while today's diamond is unclaimed or any reward of the current
        // activity can be claimed.
        var has = !GameEntity.DataCtrl.CumulativePay.IsClaimedTodayDiamond ||
                  CumulativePayCfgHelper.IsAnyRewardCanGet(GameEntity.DataCtrl.CumulativePay.CurActivityId);
        ui.RedDot.SetActive(has);
    }

    private void OnClick()
    {
        // With a post-activity reward pending, the click claims it directly instead of opening the
        // window.
        if (GameEntity.DataCtrl.CumulativePay.IsAnyRewardCanGetAfterActivity)
        {
            GameEntity.CumulativePay.GetActivityEndReward();
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIBirthdayOneCumulativePayWindow>();
        }
    }

    [SystemStatusEventBinding(SystemIDEnum.CumulativePay)]
    [EventBinding("CumulativePay_State_Change")]
    [EventBinding("CumulativePay_AnyRewardCanGetAfterActivity_Change")]
    private void OnShowStatusChange(BaseEventArgs args)
    {
        UpdateView();
    }

    [EventBinding("CumulativePay_TimerTick")]
    private void OnTimerTick(BaseEventArgs args)
    {
        UpdateTime();
    }

    [EventBinding("CumulativePay_Pay_Change")]
    [EventBinding("CumulativePay_DailyRewardGet_Change")]
    private void NeedUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
