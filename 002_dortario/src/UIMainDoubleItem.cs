/*
 * Drives the main-screen button for timed online revenue, backed by the ADReward data. UpdateUI
 * redraws everything, including node visibility by tab, button graying, the multiple and duration
 * labels, and the countdown; CD-update events redraw only the countdown. A click first switches to
 * the Terrain tab. On that tab, if an ad may be watched, the click either opens revenue directly
 * during the DoubleIncome guide or plays a rewarded ad whose success opens it. On success a
 * particle effect flies to a point supplied by the main window and then snaps back.
 */
using DG.Tweening;
using ET;
using System;
using UnityEngine;
using Dortario.Framework;
using UnityEngine.UI;
using dortario.game;


public class UIMainDoubleItem : UIElement
{

    [UIViewBinding]
    private uiUIMainDoubleItem ui;

    /// <summary>
    /// World position captured in OnAwake; the effect is moved back here after each flight so the
    /// next one starts from the button.
    /// </summary>
    private Vector3 fxStartPosition;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnClick);
        fxStartPosition = ui.Fx.transform.position;
        ui.TaskCompleteBubble.SetActive(false);
        UpdateUI();
    }

    protected override void OnDestroy()
    {
    }

    public void ShowTaskCompleteBubble(bool isShow)
    {
        ui.TaskCompleteBubble.SetActive(isShow);
    }

    // 刷新UI
    public void UpdateUI()
    {
        ui.txtLeftTime.SetActive(false);
        bool isOpen = GameEntity.DataCtrl.ADReward.IsOpenningOnlineRevenue();
        // Gray means no ad can be watched now; the button still receives clicks, and OnClick
        // itself rechecks the same condition.
        bool isGray = !GameEntity.DataCtrl.ADReward.IsCanWatchOnlineAd();
        ui.txtLeftTime.gameObject.SetActive(isOpen);
        ui.OpenNodeProgress_Slider.gameObject.SetActive(isOpen);
        ui.CloseNodeProgress.gameObject.SetActive(isOpen);
        ui.Btn.SetGray(isGray);
        RefreshMultiple();
        RefreshRevenueTime();
        // The open layout shows only while the Terrain tab is current, and the closed layout shows
        // on any other tab.
        RefreshAndResize(GameEntity.MainTab.CurrentTab == MainTabEnum.Terrain);
        UpdateCD();
    }

    private void RefreshMultiple()
    {
        float multiple = GameEntity.DataCtrl.ADReward.GetRevenueMultipleOnNotOpenDoubleRevenue();
        // A multiple of 0 falls back to the configured online-revenue multiple; the value is
        // rounded to one decimal, so 1.96 becomes 2.
        ui.txtMultiple.SetTextID("Common_69",
            Math.Round(multiple == 0f ? AdsCfgHelper.GetOnlineRevenueMultiple() : multiple, 1));
    }
    
    private void RefreshRevenueTime()
    {
        // The configured duration is in seconds and is divided as a float, so 1800 shows "+30m"
        // and 90 shows "+1.5m".
        ui.txtMinutes.SetText($"+{AdsCfgHelper.GetOnlineRevenueDuration() / 60f}m");
    }

    private void UpdateCD()
    {
        var ts = GameEntity.DataCtrl.ADReward.GetOnlineRevenueCountDownTimeSpan();
        var maxSeconds = AdsCfgHelper.GetOnlineRevenueDurationMaxSeconds();
        ui.txtLeftTime.SetText($"{TimeFormatUtils.ToString(ts.TotalSeconds)}");
        // The fraction of time left feeds both sliders; 900 seconds remaining out of a 3600-second
        // maximum gives 0.25.
        var value = (float)(ts.TotalSeconds / maxSeconds);
        ui.OpenNodeProgress_Slider.SetValue(value);
        ui.CloseNodeProgress.SetValue(value); 
    }

    private void OnClick()
    {
        // Off the Terrain tab, a click only switches tabs, and a second click is needed to start
        // revenue.
        if (GameEntity.MainTab.CurrentTab != MainTabEnum.Terrain)
        {
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        }
        else if (GameEntity.DataCtrl.ADReward.IsCanWatchOnlineAd())
        {
            // 引导中不播放广告
            if (GameEntity.GuideCtrl.IsInGuide(GuideGroupEnum.DoubleIncome))
            {
                GameEntity.ADReward.OpenOnlineRevenue();
            }
            else
            {
                GameEntity.AdsCtrl.ShowReward(ETVideoType.doublein,
                    new VideoCallBacks(new VideoCallBack(OnWatchAdSucc)));
            }
        }
    }

    private void OnWatchAdSucc()
    {
        GameEntity.ADReward.OpenOnlineRevenue();
        var window = GameEntity.UICtrl.GetOpenWindow<MainWindow>();
        if (window != null)
        {
            ui.Fx.Play();
            // The flight runs only while MainWindow is open and lasts 1.5 seconds; on completion
            // the effect stops and returns to its captured start.
            ui.Fx.transform.DOMove(window.GetDoubleRevenueParticleFlyTarget(), 1.5f).OnComplete(() =>
            {
                ui.Fx.Stop();
                ui.Fx.transform.position = fxStartPosition;
            });
        }
    }

    private void RefreshAndResize(bool isInMain)
    {
        // Exactly one of the two nodes is active at a time.
        ui.OpenNode.SetActive(isInMain);
        ui.CloseNode.SetActive(!isInMain);
    }

    [EventBinding("AD_OnlineRevenueCDUpdate")]
    private void OnlineRevenueCDUpdate(BaseEventArgs args)
    {
        UpdateCD();
    }

    [EventBinding("AD_OnlineRevenueOpen")]
    [EventBinding("AD_OnlineRevenueOver")]
    private void OnlineRevenueOver(BaseEventArgs args)
    {
        // Opening and ending revenue both need a full redraw, because visibility, graying and the
        // countdown all change.
        UpdateUI();
    }

    [EventBinding("Event_OnTechnologyUpgraded")]
    private void OnTechnologyUpgraded(BaseEventArgs args)
    {
        // Only the multiple and duration labels are refreshed, since a technology upgrade can
        // change both.
        RefreshMultiple();
        RefreshRevenueTime();
    }
    
    [EventBinding("Event_Change_Language")]
    private void OnLanguageChange(BaseEventArgs args)
    {
        // Redraws everything so the localized multiple text is set again.
        UpdateUI();
    }
}
