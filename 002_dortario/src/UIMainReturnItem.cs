/*
 * Drives the main-screen returning-player entry from `ReturnRewardState`: Close hides it, Open
 * shows it with a countdown, and WaitReward shows it with an end label and a forced red dot. The
 * red dot otherwise comes from a chain of claimable-reward checks in `ReturnRewardCtrl`. A click
 * opens the reward window while the activity is open, or claims the end reward while it is
 * waiting. State, countdown and reward events each refresh only their own part.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;

public class UIMainReturnItem : UIElement
{
    [UIViewBinding] private uiUIMainReturnItem ui;

    protected override async ETTask OnAwake(){
        ui.btn.AddListener(onClickBtn);
        updateCountDown();
        updateSelfShow();
        updateRedDot();
    }

    protected override void OnDestroy()
    {
        
    }

    private void updateCountDown(){
        System.DateTime endTime = GameEntity.DataCtrl.ReturnReward.GetEndTime();
        System.DateTime now = GameEntity.DateTime.Now;
        double countDownTime = (endTime - now).TotalSeconds;
        ui.txtCountDown.SetText(TimeFormatUtils.ToString(countDownTime));
        // The formatted countdown is written first and then replaced by the text id in WaitReward,
        // so that state never shows a time.
        if (GameEntity.DataCtrl.ReturnReward.ReturnRewardState == ReturnRewardStateEnum.WaitReward) {
            ui.txtCountDown.SetTextID("ActRanking_6");
        }
    }

    private void updateSelfShow(){
        // WaitReward also forces the red dot on and sets the end label here, which overlaps what
        // `updateCountDown` and `updateRedDot` do. A state change runs only this method.
        switch (GameEntity.DataCtrl.ReturnReward.ReturnRewardState)
        {
            case ReturnRewardStateEnum.Close:
                ui.SetActive(false);
                break;
            case ReturnRewardStateEnum.Open:
                ui.SetActive(true);
                break;
            case ReturnRewardStateEnum.WaitReward:
                ui.SetActive(true);
                ui.RedDot.SetActive(true);
                ui.txtCountDown.SetTextID("ActRanking_6");
                break;
        }
        return;
    }

    private void onClickBtn(){
        // The Close state has no case, so a click does nothing then.
        switch (GameEntity.DataCtrl.ReturnReward.ReturnRewardState)
        {
            case ReturnRewardStateEnum.Open:
                GameEntity.UICtrl.OpenWindow<UIReturnRewardWindow>(win =>
                {
                    win.InitView();
                });
                break;
            case ReturnRewardStateEnum.WaitReward:
                GameEntity.ReturnRewardCtrl.OnActEndGetReward();
                break;
        }
        return;
    }

    private void updateRedDot() {
        // The waiting flag comes from `ReturnRewardCtrl` rather than from the `DataCtrl` state
        // used elsewhere. When it is set, the dot is lit without evaluating the reward checks.
        if (GameEntity.ReturnRewardCtrl.IsWaitReward) {
            ui.RedDot.SetActive(true);
        } else {
            bool redDotState = checkShowRedDot();
            ui.RedDot.SetActive(redDotState);
        }
        
    }

    /// <summary>
    /// The checks run in order and return on the first hit: a closed activity means no dot, and any
    /// claimable points, task or deposit-return reward lights it.
    /// </summary>
    private bool checkShowRedDot() {
        // 未开放，不显示红点
        if (!GameEntity.ReturnRewardCtrl.IsOpen)  return false;
        // 可以领取积分奖励
        if (GameEntity.ReturnRewardCtrl.IsCanGetPointsRewardCount() > 0)  return true;
        // 可以领取任务奖励
        if (GameEntity.ReturnRewardCtrl.IsCanGetTaskReward()) return true;
        // 可以领取押金返奖励
        if (GameEntity.ReturnRewardCtrl.HasReceiveState()) return true;
        return false;

    }

    #region Event
    
    [EventBinding("Event_ReturnReward_CountDown")]
    private void onReturnRewardCountDown(BaseEventArgs arg)
    {
        updateCountDown();
    }

    [EventBinding("Event_ReturnReward_StateChange")]
    private void onReturnRewardStateChange(BaseEventArgs arg)
    {
        updateSelfShow();
    }

    [EventBinding("Event_ReturnReward_OnGetPointsReward")]
    [EventBinding("Event_ReturnReward_OnGetTaskReward")]
    [EventBinding("Event_ReturnReward_OnTaskUpdate")]
    [EventBinding("Event_SignInData_Change")]
    private void onUpdateRedDot(BaseEventArgs arg)
    {
        updateRedDot();
    }


    #endregion


}
