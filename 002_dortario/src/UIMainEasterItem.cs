/*
 * Main-screen entry for the Easter activity. It is shown while the system is unlocked and activity
 * info is loaded, and either the state is Open or Keep or a total reward is pending. OnAwake runs
 * the three updates, wires the button and starts a 5-second tip blink timer; events then rerun the
 * updates. A click claims the pending total reward, or else stops the tip and opens
 * UIEasterPassWindow.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainEasterItem : UIElement
{
    [UIViewBinding]
    uiUIMainEasterItem ui;
    const string TimerKey = "UIMainEasterItem_Tip";

    protected override async ETTask OnAwake()
    {
        UpdateSelfShow();
        UpdateRedDot();
        UpdateCountdown();
        ui.Button.AddListener(OnClickBtn);
        GameEntity.TimerCtrl.AddTimer(TimerKey, 5f, -1, () =>
        {
            // isActiveAndEnabled reads false whenever a parent is inactive. While the entry is
            // hidden, each tick therefore sets the tip active instead of flipping it.
            ui.Tip.SetActive(!ui.Tip.isActiveAndEnabled);
        });
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    void UpdateSelfShow()
    {
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Easter) || !GameEntity.Activity.IsActivityInfoGetSuccess)
        {
            ui.SetActive(false);
            return;
        }
        // A pending total reward keeps the entry visible in any state.
        ui.SetActive(GameEntity.Easter.State == EasterState.Open || GameEntity.Easter.State == EasterState.Keep || GameEntity.Easter.HasTotalReward);
    }

    void UpdateCountdown()
    {
        // A pending total reward wins: the fixed text ID shows even while the activity is Open.
        // Otherwise every state counts down to CloseTimestamp.
        if (GameEntity.Easter.HasTotalReward)
        {
            ui.CountDown.SetTextID("ActRanking_6");
        }
        else
        {
            var str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Easter.CloseTimestamp);
            ui.CountDown.SetText(str);
        }
    }

    void UpdateRedDot()
    {
        // Any one of the four sources turns the dot on, whatever the activity state.
        ui.RedDot.SetActive(GameEntity.Easter.IsShowPassRedDot() || GameEntity.Easter.IsShowTaskRedDot()
                          || GameEntity.Easter.IsShowLotteryRedDot() || GameEntity.Easter.IsShowPackRedDot());
    }

    private void OnClickBtn()
    {
        // Uses the same priority as the countdown, so while the fixed text shows, a click claims
        // the total reward.
        if (GameEntity.Easter.HasTotalReward)
        {
            GameEntity.Easter.ClaimTotalReward();
        }
        else
        {
            // The tip is hidden and its timer removed before opening the window. Nothing shown
            // adds the timer back, so the tip stops blinking for good.
            ui.Tip.SetActive(false);
            GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
            GameEntity.UICtrl.OpenWindow<UIEasterPassWindow>();
        }
    }

    [EventBinding(GameEventDefines.Easter_StateChanged)]
    [EventBinding(GameEventDefines.Easter_TotalRewardChanged)]
    [SystemStatusEventBinding(SystemIDEnum.Easter)]
    private void OnEasterStateChange(BaseEventArgs arg)
    {
        UpdateSelfShow();
    }

    [EventBinding(GameEventDefines.Easter_StateChanged)]
    [EventBinding(GameEventDefines.Easter_CountDownChanged)]
    private void OnEasterCountdown(BaseEventArgs arg)
    {
        UpdateCountdown();
    }

    [EventBinding(GameEventDefines.Easter_PassVipStateChanged)]
    [EventBinding(GameEventDefines.Easter_PassLevelChanged)]
    [EventBinding(GameEventDefines.Easter_PassExpChanged)]
    [EventBinding(GameEventDefines.Easter_PassRewardChanged)]
    [EventBinding(GameEventDefines.Easter_TaskStateChanged)]
    [EventBinding(GameEventDefines.Easter_TaskRewardChanged)]
    [EventBinding(GameEventDefines.Easter_LotteryDrawCountChanged)]
    [EventBinding(GameEventDefines.Easter_LotteryRewardChanged)]
    [EventBinding(GameEventDefines.Easter_BuyPackSuccess)]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        UpdateRedDot();
    }
}
