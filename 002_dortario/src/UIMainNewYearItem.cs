/*
 * Drives the main-screen New Year entry, setting its visibility and countdown from
 * `GameEntity.NewYear.State` and its red dot from four separate checks. `OnAwake` wires the
 * button, runs the three update methods and starts a timer that toggles the `Tip` bubble. Separate
 * event groups refresh visibility, the countdown or the red dot. In Open and CloseAndShow a click
 * opens the window and stops the tip timer; in any other state it claims the end reward.
 */
using System;
using ET;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using UnityEngine;

public class UIMainNewYearItem : UIElement
{
    [UIViewBinding] private uiUIMainNewYearItem ui;

    /// <summary>
    /// The same key is used by `AddTimer` and both `RemoveTimerByKey` calls, so all three must keep
    /// matching or the timer is never removed.
    /// </summary>
    private const string TimerKey = "UIMainNewYearItem_Tip";
    
    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(OnClickBtn);
        UpdateSelfShow();
        UpdateCountdown();
        UpdateRedDot();
        GameEntity.TimerCtrl.AddTimer(TimerKey, 5, -1, () =>
        {
            // Each time the timer fires it flips `Tip` between shown and hidden.
            ui.Tip.SetActive(!ui.Tip.gameObject.activeSelf);
        });
    }

    protected override void OnDestroy()
    {
        // Removing by key here stops the toggle callback from touching `ui` after this element is
        // destroyed.
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    private void UpdateSelfShow()
    {
        if (!GameEntity.NewYear.IsSystemUnlock)
        {
            ui.SetActive(false);
            return;
        }

        // 活动信息没有请求到
        if (!GameEntity.Activity.IsActivityInfoGetSuccess)
        {
            ui.SetActive(false);
            return;
        }

        // The default branch throws for any state not listed, so a new `NewYearState` value needs
        // a case here and in `UpdateCountdown`.
        switch (GameEntity.NewYear.State)
        {
            case NewYearState.Open:
            case NewYearState.CloseAndShow:
                // 开启状态能看到活动入口
                ui.SetActive(true);
                break;
            case NewYearState.None:
            case NewYearState.Close:
                // 关闭状态结束页能看到入口
                ui.SetActive(GameEntity.NewYear.HaveRewardCanGet);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void UpdateCountdown()
    {
        NewYearState newYearState = GameEntity.NewYear.State;
        switch (newYearState)
        {
            case NewYearState.None:
            case NewYearState.Close:
                ui.txtCountDown.SetTextID("ActRanking_6");
                break;
            case NewYearState.Open:
                string strRemainTime =
                    GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.NewYear.EndTimestamp);
                ui.txtCountDown.SetText(strRemainTime);
                break;
            // During CloseAndShow the countdown targets `CloseTimestamp` instead of
            // `EndTimestamp`.
            case NewYearState.CloseAndShow:
                // 主界面看到的是奖励领取的倒计时
                string strRemainTime2 =
                    GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.NewYear.CloseTimestamp);
                ui.txtCountDown.SetText(strRemainTime2);
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void UpdateRedDot()
    {
        // The checks use `||`, so later checks are skipped once an earlier one is true.
        bool isShowRedDot = GameEntity.NewYear.IsShowPassRedDot() || GameEntity.NewYear.IsShowTaskRedDot() || GameEntity.NewYear.IsShowLotteryRedDot() || GameEntity.NewYear.IsShowPackRedDot();
        ui.RedDot.SetActive(isShowRedDot);
    }

    private void OnClickBtn()
    {
        switch (GameEntity.NewYear.State)
        {
            case NewYearState.Open:
            case NewYearState.CloseAndShow:
                GameEntity.UICtrl.OpenWindow<UINewYearWindow>();
                ui.Tip.SetActive(false);
                // After the window has been opened, removing the timer keeps `Tip` hidden from
                // then on.
                GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
                break;
            default:
                // This branch covers None and Close. Because `UpdateSelfShow` shows the entry in
                // those states only while `HaveRewardCanGet` holds, a click there claims the end
                // reward.
                GameEntity.NewYear.GetActivityEndReward();
                break;
        }
    }

    /// <summary>
    /// `NewYear_ActivityStateChange` is bound here and to `OnNewYearCountdown`, so one state change
    /// refreshes both visibility and countdown but not the red dot.
    /// </summary>
    [SystemStatusEventBinding(SystemIDEnum.NewYear)]
    [EventBinding("NewYear_ActivityStateChange")]
    [EventBinding("NewYear_AcitivityEndRewardGet")]
    private void OnNewYearStateChange(BaseEventArgs arg)
    {
        UpdateSelfShow();
    }

    [EventBinding("NewYear_ActivityStateChange")]
    [EventBinding("NewYear_CountdownChange")]
    private void OnNewYearCountdown(BaseEventArgs arg)
    {
        UpdateCountdown();
    }

    [EventBinding("NewYear_BuyPassVip")]
    [EventBinding("NewYear_PassExpChange")]
    [EventBinding("NewYear_GetPassReward")]
    [EventBinding("NewYear_TaskUpdate")]
    [EventBinding("NewYear_TaskGetReward")]
    [EventBinding("NewYear_ReceiveTotalReward")]
    [EventBinding("NewYear_LotteryDrawCountChanged")]
    [EventBinding("NewYear_BuyPackSuccess")]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
