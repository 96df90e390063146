/*
 * Shows the ad-based double income row when the DoubleIncome system is unlocked. It shows either
 * the watch button or a limit notice, depending on whether another online ad can be watched. It
 * also shows the countdown, the multiplier and the bonus duration. Watching an ad runs
 * OpenOnlineRevenue through the reward callback. The open and over events rerun the full refresh,
 * countdown events refresh only the countdown, and technology upgrades refresh the multiplier and
 * the duration.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UITotalRevenueDoubleRevenueByAdItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenueDoubleRevenueByAdItem ui;

    protected override async ETTask OnAwake()
    {
        this.ui.WatchAdBtn.AddListener(this.OnWatchAdBtnClick);
    }

    protected override void OnDestroy()
    {
        
    }

    public void RefreshUI()
    {
        var isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.DoubleIncome);
        this.ui.gameObject.SetActive(isSystemUnlock);
        if (!isSystemUnlock) { return; }

        var isMaxAdCount = !GameEntity.DataCtrl.ADReward.IsCanWatchOnlineAd();
        // Both objects are driven by the same flag, so the watch button and the limit label are
        // never shown together.
        this.ui.WatchAdBtn.gameObject.SetActive(!isMaxAdCount);
        this.ui.ArriveLimit.gameObject.SetActive(isMaxAdCount);

        this.UpdateCD();
        this.RefreshMultiple();
        this.RefreshRevenueTime();
    }

    private void UpdateCD()
    {
        var countDownSpan = GameEntity.DataCtrl.ADReward.GetOnlineRevenueCountDownTimeSpan();

        string strCountDown = "";
        // Only the span's Minutes and Seconds components are read. For example, 2m 5s shows "2m
        // 5s", 45s shows "45s", and zero or negative spans show "0s".
        if (countDownSpan.Minutes > 0)
        {
            strCountDown = $"{countDownSpan.Minutes}m {countDownSpan.Seconds}s";
        }
        else if (countDownSpan.Seconds > 0)
        {
            strCountDown = $"{countDownSpan.Seconds}s";
        }
        else
        {
            strCountDown = "0s";
        }
        // The localized label and the time are joined with a full-width colon.
        this.ui.txtLeftTime.SetText(GameEntity.LanguageCtrl.GetById("Common_19") + "："+strCountDown);
    }

    private void RefreshMultiple()
    {
        var multiple = GameEntity.DataCtrl.ADReward.GetRevenueMultipleOnNotOpenDoubleRevenue();
        // A zero multiple falls back to the configured online multiple, and the result is rounded
        // to one decimal; for example, 1.96 becomes 2.0.
        var multipleNum = Math.Round(multiple == 0 ? AdsCfgHelper.GetOnlineRevenueMultiple() : multiple, 1);
        this.ui.txtTitleRevenue.SetTextID("Common_69", multipleNum);
        this.ui.txtMultiple.SetTextID("Common_70", multipleNum);
    }

    private void RefreshRevenueTime()
    {
        // The configured duration is divided by 60 and rounded to one decimal; for example, 90
        // becomes 1.5 and shows "+1.5m".
        float min = AdsCfgHelper.GetOnlineRevenueDuration()/60f;
        this.ui.Duration1.SetText($"+{Math.Round(min, 1)}m");
        this.ui.Duration2.SetText($"+{Math.Round(min, 1)}m");
    }

    private void OnWatchAdBtnClick()
    {
        // The reward callback opens online revenue, and that raises the open event handled below.
        GameEntity.AdsCtrl.ShowReward(ETVideoType.doublein, new VideoCallBacks(GameEntity.ADReward.OpenOnlineRevenue));
    }

    [EventBinding("AD_OnlineRevenueOpen")]
    [EventBinding("AD_OnlineRevenueOver")]
    private void OnOpenOnlineRevenue(BaseEventArgs args)
    {
        this.RefreshUI();
    }

    [EventBinding("AD_OnlineRevenueCDUpdate")]
    private void OnlineRevenueCDUpdate(BaseEventArgs args)
    {
        this.UpdateCD();
    }

    [EventBinding("Event_OnTechnologyUpgraded")]
    private void OnTechnologyUpgraded(BaseEventArgs args)
    {
        this.RefreshMultiple();
        this.RefreshRevenueTime();
    }
}
