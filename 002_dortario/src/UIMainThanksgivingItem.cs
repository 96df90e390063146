/*
 * Main-screen entry for the Thanksgiving activity. It shows or hides itself by unlock and activity
 * state and shows either a countdown or a fixed text. It lights a red dot if any of four
 * sub-features needs attention and blinks a tip every 5 seconds. OnAwake sets all three views and
 * starts the tip timer, and separate event handlers refresh each view. A click opens the activity
 * window on the pass page while the activity is Open or CloseAndShow, and otherwise requests the
 * end-of-activity reward.
 */
using ET;
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class UIMainThanksgivingItem : UIElement
{
    [UIViewBinding] private uiUIMainThanksgivingItem ui;
    private const string TimerKey = "UIMainThanksgivingItem_Tip";

    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(onClickBtn);
        updateSelfShow();
        updateCountdown();
        updateReddot();
        GameEntity.TimerCtrl.AddTimer(TimerKey, 5, -1, () =>
        {
            ui.Tip.SetActive(!ui.Tip.gameObject.activeSelf);
        });
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    void updateSelfShow()
    {
        // While the system is locked the entry stays hidden, whatever the activity state.
        if (!GameEntity.Thanksgiving.IsSystemUnlock)
        {
            ui.SetActive(false);
            return;
        }

        switch (GameEntity.Thanksgiving.State)
        {
            case ThanksgivingState.None:
            case ThanksgivingState.Close:
            {
                // After the activity ends, the entry stays visible only while a reward is left to
                // collect. Any state outside the four listed leaves visibility unchanged.
                ui.SetActive(GameEntity.Thanksgiving.HaveRewardCanGet);
                return;
            }
            case ThanksgivingState.Open:
            case ThanksgivingState.CloseAndShow:
            {
                ui.SetActive(true);
                return;
            }
        }
    }

    void updateCountdown()
    {
        // The remaining time is formatted in the player's current language.
        var language = Language.Default;
        // Open counts down to ActivityEndTime, and CloseAndShow counts down to ActivityCloseTime.
        if (GameEntity.Thanksgiving.State == ThanksgivingState.None ||
            GameEntity.Thanksgiving.State == ThanksgivingState.Close)
        {
            ui.txtCountDown.SetTextID("ActRanking_6");
        }
        else if (GameEntity.Thanksgiving.State == ThanksgivingState.Open)
        {
            var countDownStr =
                GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Thanksgiving.ActivityEndTime, language);
            ui.txtCountDown.SetText(countDownStr);
        }
        else if (GameEntity.Thanksgiving.State == ThanksgivingState.CloseAndShow)
        {
            var countDownStr =
                GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Thanksgiving.ActivityCloseTime, language);
            ui.txtCountDown.SetText(countDownStr);
        }
    }

    private void updateReddot()
    {
        var isShowReddot = GameEntity.Thanksgiving.IsShowPassRedDot() || GameEntity.Thanksgiving.IsShowTaskRedDot() ||
                           GameEntity.Thanksgiving.IsShowLotteryRedDot() || GameEntity.Thanksgiving.IsShowPackRedDot();
        ui.RedDot.SetActive(isShowReddot);
    }

    void onClickBtn()
    {
        if (GameEntity.Thanksgiving.State == ThanksgivingState.Open ||
            GameEntity.Thanksgiving.State == ThanksgivingState.CloseAndShow)
        {
            GameEntity.UICtrl.OpenWindow<UIThanksgivingWindow>(win =>
            {
                win.InitView(UIThanksgivingPageEnum.Pass);
            });
            // Opening the window hides the tip and removes its blink timer. Nothing in this class
            // starts the timer again.
            ui.Tip.SetActive(false);
            GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
        }
        else
        {
            // In None or Close the entry is only visible while a reward can be collected, so a
            // click claims it.
            GameEntity.Thanksgiving.GetActivityEndReward();
        }
    }

    #region 监听

    [SystemStatusEventBinding(SystemIDEnum.Thanksgiving)]
    [EventBinding("Thanksgiving_ActivityStateChange")]
    [EventBinding("Thanksgiving_AcitivityEndRewardGet")]
    private void onThanksgivingStateChange(BaseEventArgs arg)
    {
        updateSelfShow();
    }
    
    [EventBinding("Thanksgiving_CountdownChange")]
    [EventBinding("Thanksgiving_ActivityStateChange")]
    private void onThanksgivingCountdown(BaseEventArgs arg)
    {
        updateCountdown();
    }
    
    [EventBinding("Thanksgiving_BuyPackSuccess")]
    [EventBinding("Thanksgiving_PassExp_Change")]
    [EventBinding("Thanksgiving_GetPassReward")]
    [EventBinding("Thanksgiving_BuyPassVip")]
    [EventBinding("Thanksgiving_PassTask_Update")]
    [EventBinding("Thanksgiving_PassTask_GetReward")]
    [EventBinding("Thanksgiving_LotteryDrawCountChanged")]
    [EventBinding("Thanksgiving_ReceiveTotalReward")]
    private void onUpdateReddot(BaseEventArgs args)
    {
        updateReddot();
    }

    #endregion
}
