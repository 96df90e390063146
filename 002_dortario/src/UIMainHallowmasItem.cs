/*
 * Main-screen entry for the Hallowmas activity. Its visibility, countdown label and red dot each
 * follow the activity's state and are refreshed by their own event groups. While the activity is
 * Open or CloseAndShow, the button opens the activity window on its pass page; otherwise it
 * requests the end-of-activity reward. A timer blinks a tip bubble until the window is opened or
 * the item is destroyed.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Dortario.PB;
using Object = UnityEngine.Object;
using UnityEngine.Events;

public class UIMainHallowmasItem : UIElement
{
    [UIViewBinding]
    private uiUIMainHallowmasItem ui;
    
    /// <summary>
    /// Key for the tip timer, so the timer can be removed both on click and on destroy.
    /// </summary>
    private const string TimerKey = "UIMainHallowmasItem_Tip";

    protected override async ETTask OnAwake()
    {
        ui.btn.AddListener(onClickBtn);
        
        updateSelfShow();
        updateCountdown();
        updateReddot();
        // Registers a timer callback that inverts the tip's active state each time it fires, so
        // the tip blinks.
        GameEntity.TimerCtrl.AddTimer(TimerKey, 5, -1, () =>
        {
            ui.Tip.SetActive(!ui.Tip.gameObject.activeSelf);
        });
    }

    protected override void OnDestroy()
    {
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    private void updateSelfShow()
    {
        // A locked system hides the entry whatever the activity state is.
        if (!GameEntity.Hallowmas.IsSystemUnlock)
        {
            ui.SetActive(false);
            return;
        }
        if (GameEntity.Hallowmas.State == HallowmasState.Open || 
            GameEntity.Hallowmas.State == HallowmasState.CloseAndShow)
        {
            ui.SetActive(true);
        }
        else if (GameEntity.Hallowmas.State == HallowmasState.None ||
                 GameEntity.Hallowmas.State == HallowmasState.Close)
        {
            // After the activity has ended, the entry stays only while a reward is still waiting
            // to be collected.
            ui.SetActive(GameEntity.Hallowmas.HaveRewardCanGet);
        }
    }

    private void updateCountdown()
    {
        // With no running activity the label shows a fixed text ID. Otherwise it counts down to
        // the end time while Open, or to the close time during CloseAndShow.
        if (GameEntity.Hallowmas.State == HallowmasState.None || 
            GameEntity.Hallowmas.State == HallowmasState.Close)
        {
            ui.txtCountDown.SetTextID("ActRanking_6");
        }
        else if (GameEntity.Hallowmas.State == HallowmasState.Open)
        {
            var remainingTimeString = GameEntity.DateTimeServer.GetRemainingTimeString(
                GameEntity.Hallowmas.ActivityEndTime, Language.ChineseSimplified);
            ui.txtCountDown.SetText(remainingTimeString);
        }
        else if(GameEntity.Hallowmas.State == HallowmasState.CloseAndShow)
        {
            var remainingTimeString = GameEntity.DateTimeServer.GetRemainingTimeString(
                GameEntity.Hallowmas.ActivityCloseTime, Language.ChineseSimplified);
            ui.txtCountDown.SetText(remainingTimeString);
        }
    }

    private void updateReddot()
    {
        var show = GameEntity.Hallowmas.IsShowPassRedDot() || GameEntity.Hallowmas.IsShowTaskRedDot() ||
                   GameEntity.Hallowmas.IsShowLotteryRedDot() || GameEntity.Hallowmas.IsShowPackRedDot();
        
        ui.RedDot.SetActive(show);
    }

    private void onClickBtn()
    {
        if (GameEntity.Hallowmas.State == HallowmasState.Open ||
            GameEntity.Hallowmas.State == HallowmasState.CloseAndShow)
        {
            GameEntity.UICtrl.OpenWindow<UIHallowmasWindow>(win =>
            {
                win.InitView(UIHallowmasPageEnum.Pass);
            });
            // Opening the window ends the tip blinking for the rest of this item's life.
            ui.Tip.SetActive(false);
            GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
        }
        else
        {
            // In the None or Close state, a click collects the end reward instead of opening the
            // window; visibility then updates through the reward-get event.
            GameEntity.Hallowmas.GetActivityEndReward();
        }
    }

    #region 事件回调

    [SystemStatusEventBinding(SystemIDEnum.Hallowmas)]
    [EventBinding("Hallowmas_ActivityStateChange")]
    [EventBinding("Hallowmas_AcitivityEndRewardGet")]
    private void onHallowmasStateChange(BaseEventArgs arg)
    {
        updateSelfShow();
    }
    
    [EventBinding("Hallowmas_CountdownChange")]
    [EventBinding("Hallowmas_ActivityStateChange")]
    private void onHallowmasCountdown(BaseEventArgs arg)
    {
        updateCountdown();
    }
    
    [EventBinding("Hallowmas_BuyPackSuccess")]
    [EventBinding("Hallowmas_PassExp_Change")]
    [EventBinding("Hallowmas_GetPassReward")]
    [EventBinding("Hallowmas_BuyPassVip")]
    [EventBinding("Hallowmas_PassTask_Update")]
    [EventBinding("Hallowmas_PassTask_GetReward")]
    [EventBinding("Hallowmas_LotteryDrawCountChanged")]
    [EventBinding("Hallowmas_ReceiveTotalReward")]
    private void onUpdateReddot(BaseEventArgs args)
    {
        updateReddot();
    }

    #endregion
}
