/*
 * Shows a countdown bubble for one ad type. An "AD_BubbleAdTrigger" event carrying a type and a
 * duration in seconds records the start and end times. It then loads that type's skeleton icon and
 * reward text and registers a repeating timer under a fixed key. Each tick re-checks whether the
 * ad system is unlocked and sets the progress image's fill to the remaining fraction. Once the end
 * time passes, it removes the timer and hides the bubble. Clicking opens UIAdvertisementWindow for
 * the current type, and a watch-success event for the same type stops the timer and hides the
 * bubble.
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

public class UIAdBubbleItem : UIElement
{
    /* uiStart */
    [UIViewBinding]
    private uiUIAdBubbleItem ui;
    private ETVideoType currShowAdType;
    private DateTime startShowTime;
    private DateTime endTime;
    private int duration;
    /// <summary>
    /// The single timer key means only one countdown for this bubble can be registered at a time.
    /// </summary>
    private const string AdBubbleUpdateTimer = "AdBubbleUpdateTimer";
    
    protected override async ETTask OnAwake()
    {
        ui.BubbleBtn.onClick.AddListener(OnBubbleBtnClick);
        SetActivatedState(GameEntity.TimerCtrl.ExistTimer(AdBubbleUpdateTimer));
        SetActivatedState(false);
    }
    
    protected override void OnDestroy()
    {
        
    }
    
    private async ETTask RefreshBubbleInfo(ETVideoType currShowAdType)
    {
        this.currShowAdType = currShowAdType; 
        Data_Ads cfg = AdsCfgHelper.GetAdCfg(currShowAdType);
        // With no config for the type, the bubble stays hidden and no timer is started.
        if (cfg == null)
        {
            SetActivatedState(false);
            return;
        }
        // The skeleton asset must finish loading before Initialize and SetAnimation below, which
        // act on the newly set data.
        await ui.BubbleAnim.SetDataAssetAsync(cfg.IconSkeletonPath, "default");
        
        SetActivatedState(AdsCfgHelper.IsADSystemUnlock(currShowAdType));

        ui.BubbleAnim.Initialize(true);
        ui.BubbleAnim.AnimationState.SetAnimation(0, cfg.IconAnimName, true);
        // The count label is hidden for employee and speed ads, which UIAdvertisementWindow also
        // treats as time-based rewards instead of prop counts.
        ui.BubbleRewardCount.gameObject.SetActive(currShowAdType != ETVideoType.employee && currShowAdType != ETVideoType.speed);
        ui.BubbleRewardCount.SetText(AdsCfgHelper.GetAdRewardCountStr(currShowAdType));
        CheckShowTimer();
    }
    
    private void CheckShowTimer()
    {
        // Removing first means a new trigger replaces any running countdown instead of adding a
        // second handler under the same key.
        RemoveOldTimer();
        GameEntity.TimerCtrl.AddTimer(AdBubbleUpdateTimer, 1, -1, OnBubbleCountDownUpdate);
    }
    
    private void RemoveOldTimer()
    {
        var timerCtrl = GameEntity.TimerCtrl;
        if (timerCtrl.ExistTimer(AdBubbleUpdateTimer))
        {
            timerCtrl.RemoveTimerByKey(AdBubbleUpdateTimer);
        }
    }
    
    private void OnBubbleCountDownUpdate()
    {
        // Unlock state is re-evaluated on every tick, so the bubble can appear or vanish
        // mid-countdown as the unlock changes.
        SetActivatedState(AdsCfgHelper.IsADSystemUnlock(currShowAdType));
        if (GameEntity.DateTime.Now > endTime)
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(AdBubbleUpdateTimer);
            SetActivatedState(false);
            return;
        }
        RefreshProgress();
    }
    
    private void RefreshProgress()
    {
        float countDownTime = (float)(GameEntity.DateTime.Now - startShowTime).TotalSeconds;
        // Fill goes from 1 down toward 0. For example, with a duration of 30 and 12 seconds
        // elapsed, the fill is (30 - 12) / 30 = 0.6.
        ui.BubbleProgress.fillAmount = (duration - countDownTime) / duration;
    }

    [EventBinding("AD_BubbleAdTrigger")]
    private void OnBubbleAdTrigger(BaseEventArgs args)
    {
        // Only a two-int payload (ad type, seconds) is handled; any other argument shape is
        // ignored.
        if (args is EventArgsTwo<int, int> ewt)
        {
            Debug.Log("[UIAdBubbleItem] StartShowBubble");
            currShowAdType = (ETVideoType)ewt.param1;
            duration = ewt.param2;
            startShowTime = GameEntity.DateTime.Now;
            endTime = startShowTime.AddSeconds(duration);
            // Started as a detached task because the event handler cannot await the skeleton load.
            RefreshBubbleInfo(currShowAdType).Coroutine();
        }
    }

    private void OnBubbleBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UIAdvertisementWindow>((win) => win.RefreshUI(currShowAdType));
    }

    [EventBinding("AD_WatchBubbleAdCountAdd")]
    private void OnWatchAdSucc(BaseEventArgs args)
    {
        // Only a success for the type currently shown hides the bubble; other types leave it
        // running.
        if (args is EventArgsOne<int> er1 && er1.param1 == (int)currShowAdType)
        {
            RemoveOldTimer();
            SetActivatedState(false);
        }
    }

    /* uiEnd */
}
