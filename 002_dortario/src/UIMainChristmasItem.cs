/*
 * Main-screen entry for the Christmas activity. Its visibility, countdown and combined red dot
 * come from GameEntity.Christmas, and a tip bubble blinks on a 5-second timer. OnAwake wires the
 * button, runs each update once and starts the timer; event-bound handlers rerun the matching
 * update later. In Open or CloseAndShow, a click opens the activity window on its Pass page and
 * stops the tip. In other states, a click claims the end reward.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;

public class UIMainChristmasItem : UIElement
{
    [UIViewBinding]
    uiUIMainChristmasItem ui;
    /// <summary>
    /// Shared by AddTimer in OnAwake, the removal in onClickBtn, and OnDestroy.
    /// </summary>
    const string TimerKey = "UIMainChristmasItem_Tip";
    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(onClickBtn);
        updateSelfShow();
        updateCountdown();
        updateReddot();
        GameEntity.TimerCtrl.AddTimer(TimerKey, 5f, -1, () =>
        {
            // Flips the tip from its own activeSelf flag, so it is shown for 5 seconds, then
            // hidden for 5 seconds, and so on.
            ui.Tip.SetActive(!ui.Tip.gameObject.activeSelf);
        });
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    void updateSelfShow()
    {
        // 未解锁 
        if (!GameEntity.Christmas.IsSystemUnlock)
        {
            ui.SetActive(false);
            return;
        }

        // 活动信息没获取 
        if (!GameEntity.Activity.IsActivityInfoGetSuccess)
        {
            ui.SetActive(false);
            return;
        }

        switch (GameEntity.Christmas.State)
        {
            case ChristmasState.Open:
            case ChristmasState.CloseAndShow:
                ui.SetActive(true);
                break;

            // None and Close keep the widget only while a reward can still be claimed, which a
            // click then claims.
            case ChristmasState.None:
            case ChristmasState.Close:
                ui.SetActive(GameEntity.Christmas.HaveRewardCanGet);
                break;
        }
    }

    void updateCountdown()
    {
        if (GameEntity.Christmas.State == ChristmasState.None || GameEntity.Christmas.State == ChristmasState.Close)
        {
            ui.txtCountDown.SetTextID("ActRanking_6");
            return;
        }

        // Open counts down to ActivityEndTime and CloseAndShow to ActivityCloseTime. None and
        // Close have already returned with the fixed text ID.
        if (GameEntity.Christmas.State == ChristmasState.Open)
        {
            var str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Christmas.ActivityEndTime);
            ui.txtCountDown.SetText(str);
        }
        else if (GameEntity.Christmas.State == ChristmasState.CloseAndShow)
        {
            var str = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Christmas.ActivityCloseTime);
            ui.txtCountDown.SetText(str);
        }
    }

    void updateReddot()
    {
        // Any one of the four sources turns the dot on. Unlike visibility, no activity state is
        // checked here.
        bool haveRedDot = GameEntity.Christmas.IsShowPassRedDot() || GameEntity.Christmas.IsShowTaskRedDot()
                          || GameEntity.Christmas.IsShowLotteryRedDot() || GameEntity.Christmas.IsShowPackRedDot();
        ui.RedDot.SetActive(haveRedDot);
    }

    void onClickBtn()
    {
        if (GameEntity.Christmas.State == ChristmasState.Open || GameEntity.Christmas.State == ChristmasState.CloseAndShow)
        {
            GameEntity.UICtrl.OpenWindow<UIChristmasWindow>((win) =>
            {
                win.InitView(UIChristmasPageEnum.Pass);
            });
            // OnAwake is the only place shown that adds the timer, so after this removal the tip
            // stays hidden for the rest of this widget's life.
            ui.Tip.SetActive(false);
            GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
        }
        else
        {
            GameEntity.Christmas.GetActivityEndReward();
        }
    }

    /// <summary>
    /// AcitivityEndRewardGet is bound here so visibility is checked again after the end reward is
    /// claimed in None or Close.
    /// </summary>
    [EventBinding(GameEventDefines.Christmas_ActivityStateChange)]
    [EventBinding(GameEventDefines.Christmas_AcitivityEndRewardGet)]
    [SystemStatusEventBinding(SystemIDEnum.Christmas)]
    void onChristmasStateChange(BaseEventArgs arg)
    {
        updateSelfShow();
    }

    [EventBinding(GameEventDefines.Christmas_CountdownChange)]
    [EventBinding(GameEventDefines.Christmas_ActivityStateChange)]
    void onChristmasCountdown(BaseEventArgs arg)
    {
        updateCountdown();
    }

    [EventBinding(GameEventDefines.Christmas_BuyPackSuccess)]
    [EventBinding(GameEventDefines.Christmas_PassExp_Change)]
    [EventBinding(GameEventDefines.Christmas_GetPassReward)]
    [EventBinding(GameEventDefines.Christmas_BuyPassVip)]
    [EventBinding(GameEventDefines.Christmas_PassTask_Update)]
    [EventBinding(GameEventDefines.Christmas_PassTask_GetReward)]
    [EventBinding(GameEventDefines.Christmas_LotteryDrawCountChanged)]
    [EventBinding(GameEventDefines.Christmas_ReceiveTotalReward)]
    void onUpdateReddot(BaseEventArgs args)
    {
        updateReddot();
    }
}
