/*
 * Shows the main-screen entry for the BirthdayOne event, with a looping spine, a countdown, a red
 * dot and a tip that toggles every five seconds. OnAwake refreshes visibility, the red dot and the
 * countdown, binds the button, starts the "start" animation and registers the tip timer; OnDestroy
 * removes that timer by its key. Bound events refresh only the affected part: visibility, the
 * countdown or the red dot.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine;
using Spine.Unity;
using UnityEngine;

public class UIMainBirthdayOneItem : UIElement
{
    [UIViewBinding] private uiUIMainBirthdayOneItem ui;

    /// <summary>
    /// The key is built from the class name, so AddTimer, the removal on click and OnDestroy all
    /// target the same timer.
    /// </summary>
    private const string TimerKey = nameof(UIMainBirthdayOneItem) + "_Tip";

    protected override async ETTask OnAwake()
    {
        UpdateSelfShow();
        UpdateRedDot();
        UpdateCountdown();
        ui.Button.AddListener(OnClickBtn);

        ui.Spine.Play("start", 0, true);

        // Repeats every 5 seconds with no end (count -1), using the DefaultUnscale rate type.
        GameEntity.TimerCtrl.AddTimer(TimerKey, 5, -1, () =>
        {
            // The tip reads its own isActiveAndEnabled, so each tick flips it from its current
            // visibility.
            ui.Tip.SetActive(!ui.Tip.isActiveAndEnabled);
        }, timeRateType: BaseTimeRateType.DefaultUnscale);
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    private void UpdateSelfShow()
    {
        // The entry needs both the system unlock and loaded activity info before the event state
        // is consulted.
        var has = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.BirthdayOne) && GameEntity.Activity.IsActivityInfoGetSuccess;
        if (!has)
        {
            ui.SetActive(false);
            return;
        }

        // The entry is visible in Open or Keep, or in any state while a total reward is pending.
        ui.SetActive(GameEntity.BirthdayOne.State == BirthdayOneState.Open ||
                     GameEntity.BirthdayOne.State == BirthdayOneState.Keep ||
                     GameEntity.BirthdayOne.HasTotalReward);
    }

    private void UpdateCountdown()
    {
        // A pending total reward replaces the countdown with the ActRanking_6 text.
        if (GameEntity.BirthdayOne.HasTotalReward)
        {
            ui.CountDown.SetTextID("ActRanking_6");
            return;
        }
        var timeStr = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.BirthdayOne.CloseTimestamp);
        ui.CountDown.SetText(timeStr);
    }

    private void UpdateRedDot()
    {
        // The red dot shows if any of the pass, task, lottery or pack features reports one.
        var has = GameEntity.BirthdayOne.IsShowPassRedDot() || GameEntity.BirthdayOne.IsShowTaskRedDot() || GameEntity.BirthdayOne.IsShowLotteryRedDot() || GameEntity.BirthdayOne.IsShowPackRedDot();
        ui.RedDot.SetActive(has);
    }

    private void OnClickBtn()
    {
        // With a total reward pending, the click claims it and leaves the tip and its timer
        // running.
        if (GameEntity.BirthdayOne.HasTotalReward)
        {
            GameEntity.BirthdayOne.ClaimTotalReward();
            return;
        }
        ui.Tip.SetActive(false);
        // Removing the timer stops the tip toggling for the rest of this item's life, since
        // nothing here re-adds it.
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);

        GameEntity.UICtrl.OpenWindow<UIBirthdayOneWindow>();
    }

    [SystemStatusEventBinding(SystemIDEnum.BirthdayOne)]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_StateChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_TotalRewardChanged))]
    private void OnBirthdayOneStateChange(BaseEventArgs arg)
    {
        UpdateSelfShow();
    }

    /// <summary>
    /// BirthdayOne_StateChanged is bound here and to OnBirthdayOneStateChange, so a state change
    /// refreshes both visibility and the countdown.
    /// </summary>
    [EventBinding(nameof(GameEventDefines.BirthdayOne_StateChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_CountDownChanged))]
    private void OnBirthdayOneCountdown(BaseEventArgs arg)
    {
        UpdateCountdown();
    }

    [EventBinding(nameof(GameEventDefines.BirthdayOne_PassVipStateChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_PassLevelChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_PassExpChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_PassRewardChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_TaskStateChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_TaskRewardChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_LotteryDrawCountChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_LotteryRewardChanged))]
    [EventBinding(nameof(GameEventDefines.BirthdayOne_BuyPackSuccess))]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
