/*
 * Shows a countdown bubble for the gold ad (invest_cash). An "AD_GoldBubbleAdTrigger" event with a
 * duration in seconds records start and end times, shows the bubble with its icon and reward text,
 * and registers a per-update callback under a fixed key. Each update sets the slider to the
 * remaining fraction and, once the end time passes, removes the callback and hides the bubble. The
 * bubble is also hidden by an end event or by a watch-success event whose value is 1. The reward
 * text is recomputed whenever device, technology, profit or terrain-load events fire.
 */
using DG.Tweening;
using ET;
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Spine.Unity;
using Dortario.Framework;
using Dortario.Game;

public class UIGoldIBubbleItem : UIElement
{
    /* uiStart */
    [UIViewBinding]
    private uiUIGoldIBubbleItem ui;
    private DateTime startShowTime;
    private DateTime endTime;
    private int duration;
    private const string GoldAdBubbleUpdateTimer = "GoldAdBubbleUpdateTimer";

    protected override async ETTask OnAwake()
    {
        ui.GoldIBubbleBtn.onClick.AddListener(OnGoldBubbleBtnClick);
        ui.gameObject.SetActive(GameEntity.TimerCtrl.ExistTimer(GoldAdBubbleUpdateTimer));
        ui.gameObject.SetActive(false);
    }

    protected override void OnDestroy()
    {

    }

    private void RefreshBubbleInfo()
    {
        ui.gameObject.SetActive(true);
        var aDManager = GameEntity.ADReward;
        //目前只有金币广告
        ui.GoldIcon.SetSpritePath(AdsCfgHelper.GetBubbleIconPath(ETVideoType.invest_cash));
        RefreshGoldCount();
        CheckShowTimer();
    }

    private void RefreshGoldCount()
    {
        //目前只有金币广告
        ui.GoldCount.SetText(AdsCfgHelper.GetAdRewardCountStr(ETVideoType.invest_cash));
    }

    private void CheckShowTimer()
    {
        RemoveOldTimer();
        // Registered with AddUpdate rather than the interval timer UIAdBubbleItem uses; removing
        // the old entry first keeps one registration under the key.
        GameEntity.TimerCtrl.AddUpdate(GoldAdBubbleUpdateTimer, OnBubbleCountDownUpdate);
    }

    private void RemoveOldTimer()
    {
        var timerCtrl = GameEntity.TimerCtrl;
        if (timerCtrl.ExistTimer(GoldAdBubbleUpdateTimer))
        {
            timerCtrl.RemoveTimerByKey(GoldAdBubbleUpdateTimer);
        }
    }

    private void OnBubbleCountDownUpdate()
    {
        // Past the end time, the callback removes itself and hides the bubble, so RefreshProgress
        // never runs with a negative remainder.
        if (GameEntity.DateTime.Now > endTime)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(GoldAdBubbleUpdateTimer);
            ui.gameObject.SetActive(false);
            return;
        }
        RefreshProgress();
    }

    private void RefreshProgress()
    {
        float countDownTime = (float)(GameEntity.DateTime.Now - startShowTime).TotalSeconds;
        // For example, with a duration of 60 and 15 seconds elapsed, the slider value is (60 - 15)
        // / 60 = 0.75.
        ui.GoldProgress.SetValue((duration - countDownTime) / duration);
    }

    [EventBinding("AD_GoldBubbleAdTrigger")]
    private void OnBubbleAdTrigger(BaseEventArgs args)
    {
        // Only a single-int payload, read as the duration in seconds, starts the countdown.
        if (args is EventArgsOne<int> er1)
        {
            duration = er1.param1;
            startShowTime = GameEntity.DateTime.Now;
            endTime = startShowTime.AddSeconds(duration);
            RefreshBubbleInfo();
        }
    }

    private void OnGoldBubbleBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIGoldAdWindow>();
    }

    [EventBinding("AD_WatchBubbleAdCountAdd")]
    private void OnWatchAdSucc(BaseEventArgs args)
    {
        // Only a payload value of 1 hides this bubble; any other value is ignored here.
        if (args is EventArgsOne<int> er1 && er1.param1 == 1)
        {
            RemoveOldTimer();
            SetActivatedState(false);
        }
    }

    [EventBinding("AD_GoldBubbleTimeEnd")]
    private void OnGoldBubbleTimeEnd(BaseEventArgs args)
    {
        // Hides on the event regardless of the locally computed end time.
        RemoveOldTimer();
        ui.gameObject.SetActive(false);
    }

    [EventBinding("Event_OnDeviceBuild")]
    [EventBinding("Event_OnDeviceUpgradeLvl")]
    [EventBinding("Event_OnTechnologyUpgraded")]
    [EventBinding("Event_OnDeviceProfitUpdated")]
    [EventBinding("LoadTerrain_OnLoadDone")]
    private void OnTechnologyUpgraded(BaseEventArgs args)
    {
        // Only the reward text is recomputed; the countdown is left untouched.
        RefreshGoldCount();
    }

    /* uiEnd */
}
