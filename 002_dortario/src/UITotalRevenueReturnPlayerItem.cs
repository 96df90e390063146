/*
 * Shows the time left until the returning-player reward ends. The time is the end time minus the
 * current game time, in seconds, formatted with a localized label. It is updated by RefreshUI,
 * which the window calls while the reward is open, and on each countdown event.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;
using Ctx = System.Threading.SynchronizationContext;

public class UITotalRevenueReturnPlayerItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenueReturnPlayerItem ui;

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {

    }

    public void RefreshUI()
    {
        updateCountDown();
    }

    private void updateCountDown()
    {
        var time = GameEntity.DataCtrl.ReturnReward.GetEndTime();
        var now = GameEntity.DateTime.Now;
        // Once the end time has passed, the span is negative and goes to the formatter as is.
        var leftTimeSpan = time - now;
        double leftTime = leftTimeSpan.TotalSeconds;
        ui.txtLeftTime.SetText(GameEntity.LanguageCtrl.GetById("Common_19")+"："+TimeFormatUtils.ToString(leftTime));
    }


    [EventBinding("Event_ReturnReward_CountDown")]
    void onReturnRewardCountDown(BaseEventArgs arg)
    {
        updateCountDown();
    }
 
}
