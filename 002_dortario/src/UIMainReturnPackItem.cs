/*
 * Drives the main-screen returning-player pack entry. It is shown while `ReturnRewardCtrl.IsOpen`
 * holds, counts down to the return-reward end time, and shows a red dot until the free pack has
 * been bought. A click opens the pack window. Countdown, state and store-purchase events each
 * refresh one part.
 */
using ET;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;

public class UIMainReturnPackItem : UIElement
{
    [UIViewBinding] private uiUIMainReturnPackItem ui;

    protected override async ETTask OnAwake(){
        ui.btn.AddListener(onClickBtn);
        updateCountDown();
        updateSelfShow();
        updateReddot();
    }

    protected override void OnDestroy()
    {
        
    }

     private void onClickBtn(){
        GameEntity.UICtrl.OpenWindow<UIReturnRewardPackWindow>(win =>
        {
            win.InitView();
        });
    }

    private void updateCountDown(){
        System.DateTime endTime = GameEntity.DataCtrl.ReturnReward.GetEndTime();
        System.DateTime now = GameEntity.DateTime.Now;
        double countDownTime = (endTime - now).TotalSeconds;
        ui.txtCountDown.SetText(TimeFormatUtils.ToString(countDownTime));
    }
    private void updateSelfShow(){
        bool b  = GameEntity.ReturnRewardCtrl.IsOpen;
        ui.SetActive(b);
    }

    private void updateReddot(){
        // The pay tag here must match the one filtered on in `onStoreBuySuccess`, so that buying
        // this pack clears the dot.
        Data_ReturnRewardPack giftCfg = ReturnRewardCfgHelper.GetGiftCfgByPaytag("ws_return_freepack_1");
        int num = GameEntity.DataCtrl.ReturnReward.GetPackBuyCount(giftCfg.Id);
        // The red dot shows only while the purchase count for the free pack is zero.
        ui.RedDot.SetActive(num == 0);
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

    [EventBinding("Event_Store_Buy_Success")]
    private void onStoreBuySuccess(BaseEventArgs arg){
        // The pattern match skips events whose args are not `EventArgsOne<string>`, and only this
        // free pack's purchase triggers a refresh.
        if(arg is EventArgsOne<string> eventArgs && eventArgs.param1 == "ws_return_freepack_1"){
            updateReddot();
        }
    }

    #endregion

}
