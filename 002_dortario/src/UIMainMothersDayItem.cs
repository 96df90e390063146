/*
 * Main-screen entry for the MothersDay activity. It shows only when the system is unlocked and
 * activity info was fetched, and then only while the state is Open or Keep or a total reward waits
 * to be collected. A click collects that total reward if there is one; otherwise it stops the
 * blinking tip and opens the activity window. Separate event groups refresh visibility, countdown
 * and red dot.
 */
using System;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using Object = UnityEngine.Object;
using UnityEngine.Events;

public class UIMainMothersDayItem : UIElement
{
    [UIViewBinding]
    private uiUIMainMothersDayItem ui;
    
    /// <summary>
    /// Timer key shared by the blink registration, the click handler and OnDestroy.
    /// </summary>
    private const string TimerKey = "UIMainMothersDayItem_Tip";

    protected override async ETTask OnAwake()
    {
        UpdateSelfShow();
        UpdateRedDot();
        UpdateCountdown();
        ui.Button.AddListener(OnClickBtn);
        GameEntity.TimerCtrl.AddTimer(TimerKey, 5, -1, () =>
        {
            // Uses isActiveAndEnabled, so a tip under an inactive parent reads as off and gets set
            // active.
            ui.Tip.SetActive(!ui.Tip.isActiveAndEnabled);
        });
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    private void UpdateSelfShow()
    {
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.MothersDay) ||
            !GameEntity.Activity.IsActivityInfoGetSuccess)
        {
            ui.SetActive(false);
            return;
        }
        
        ui.SetActive(GameEntity.MothersDay.State == MothersDayState.Open 
                     || GameEntity.MothersDay.State == MothersDayState.Keep
                     || GameEntity.MothersDay.HasTotalReward);
    }

    private void UpdateCountdown()
    {
        // A pending total reward takes priority over the time left until CloseTimestamp.
        if (GameEntity.MothersDay.HasTotalReward)
        {
            ui.CountDown.SetTextID("ActRanking_6");
        }
        else
        {
            var remainingTimeString = GameEntity.DateTimeServer.GetRemainingTimeString(
                GameEntity.MothersDay.CloseTimestamp, Language.ChineseSimplified);
            ui.CountDown.SetText(remainingTimeString);
        }
    }

    private void UpdateRedDot()
    {
        // Any one of the four activity sections needing attention is enough to light the dot.
        ui.RedDot.SetActive(GameEntity.MothersDay.IsShowPassRedDot() 
                            || GameEntity.MothersDay.IsShowTaskRedDot() 
                            || GameEntity.MothersDay.IsShowLotteryRedDot() 
                            || GameEntity.MothersDay.IsShowPackRedDot()
        );
    }

    private void OnClickBtn()
    {
        if (GameEntity.MothersDay.HasTotalReward)
        {
            GameEntity.MothersDay.ClaimTotalReward();
        }
        else
        {
            ui.Tip.SetActive(false);
            GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
            GameEntity.UICtrl.OpenWindow<UIMothersDayWindow>();
        }
    }

    #region 事件回调

    [SystemStatusEventBinding(SystemIDEnum.MothersDay)]
    [EventBinding("MothersDay_StateChanged")]
    [EventBinding("MothersDay_TotalRewardChanged")]
    private void OnMothersDayStateChange(BaseEventArgs arg)
    {
        UpdateSelfShow();
    }
    
    /// <summary>
    /// MothersDay_StateChanged is also bound to the visibility handler, so one state change
    /// refreshes both.
    /// </summary>
    [EventBinding("MothersDay_StateChanged")]
    [EventBinding("MothersDay_CountDownChanged")]
    private void OnMothersDayCountdown(BaseEventArgs arg)
    {
        UpdateCountdown();
    }

    [EventBinding("MothersDay_PassVipStateChanged")]
    [EventBinding("MothersDay_PassLevelChanged")]
    [EventBinding("MothersDay_PassExpChanged")]
    [EventBinding("MothersDay_PassRewardChanged")]
    [EventBinding("MothersDay_TaskStateChanged")]
    [EventBinding("MothersDay_TaskRewardChanged")]
    [EventBinding("MothersDay_LotteryDrawCountChanged")]
    [EventBinding("MothersDay_LotteryRewardChanged")]
    [EventBinding("MothersDay_BuyPackSuccess")]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }

    #endregion
}
