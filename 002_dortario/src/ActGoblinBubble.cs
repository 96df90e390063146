/*
 * Runs one bubble button in one of two modes, chosen by the caller through bubbleType. In mode 1,
 * OnGoblinShow shows the icon of the current upgrade prop and counts down to a cooldown end time,
 * then shows the reward count once that time has passed. In mode 2, OnInvestorShow shows a coin
 * icon with the investor ad reward text. Ad events recompute or redraw the countdown, and device
 * or manager events re-read the investor text. A click only invokes clickCallback, which the
 * caller supplies.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using System;
using UnityEngine;

public class ActGoblinBubble : UIElement
{
    private string TK_Investor = "TK_Investor";
    [UIViewBinding]
    private uiActGoblinBubble ui;
    private const float GOBLIN_WIDTH = 128f;
    private const float INVESTOR_WIDTH = 200f;

    public Action clickCallback;

    public int bubbleType;
    private DateTime targetLocalTime;
    /// <summary>
    /// Looked up again on every access, so the reward count follows the current ad level at the
    /// moment of display.
    /// </summary>
    private Data_Ads_UpgradeProp cfg
    {
        get { return AdsCfgHelper.GetUpgradePropCfg(GameEntity.DataCtrl.AdData.CurUpgradePropAdLv); }
    }

    protected override async ETTask OnAwake()
    {
        ui.BtnBubble.AddListener(() => { clickCallback?.Invoke(); });
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// Does not set bubbleType; the countdown only draws if the caller has already set it to 1.
    /// </summary>
    public void OnGoblinShow()
    {
        var cfgId = ActivityTerrainCfgHelper.GetCurUpgradePropId();
        ui.icon.SetSpritePath(GamePropCfgHelper.GetPropsIconPath(cfgId));
        // The goblin mode uses a 128-unit-wide bubble and the investor mode a 200-unit one.
        SetBubbleWidth(GOBLIN_WIDTH);
        SetData();
        GoblinTimerRefresh();
    }

    public void OnInvestorShow()
    {
        RefreshInvestorUI();
    }

    public void GoblinTimerRefresh()
    {
        // Countdown events also reach investor bubbles, and this guard keeps them from overwriting
        // the coin text.
        if (bubbleType != 1)
            return;
        // For example, with the target 90 seconds away, span is 90 and the remaining time is drawn
        // through TimeFormatUtils; at 0 or below, the text becomes "+N" using the current config's
        // reward count.
        var span = (targetLocalTime - GameEntity.DateTime.Now).TotalSeconds;
        if (span <= 0)
        {
            ui.num.SetText($"+{cfg.CurRewardNum}");
        }
        else
        {
            var str = TimeFormatUtils.ToString(span);
            ui.num.SetText(str);
        }
    }

    public void RefreshInvestorUI()
    {
        ui.icon.SetSpritePath($"Assets/GameMain/ArmyRes/UISpritesInAtlas/Props/Icon_Coin.png");
        ui.num.SetText(AdsCfgHelper.GetAdRewardCountStr(ETVideoType.invest_cash));
        SetBubbleWidth(INVESTOR_WIDTH);
    }

    void TryRemoveTimer(string timerKey)
    {
        if (GameEntity.TimerCtrl.ExistTimer(timerKey))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(timerKey, false);
        }
    }

    public void OnClickGoblinBubble()
    {
        if (GameEntity.AdsCtrl.CanClickActGoblin())
        {
            GameEntity.UICtrl.OpenWindow<UIActAD1Window>();
        }
    }

    private void SetBubbleWidth(float width)
    {
        // Only the width of sizeDelta changes, and the height is kept.
        var rect = ui.BtnBubble.GetComponent<RectTransform>();
        var size = rect.sizeDelta;
        size.x = width;
        rect.sizeDelta = size;
    }

    private void SetData()
    {
        // End of the cooldown in local time; for example, a last watch at 12:00:00 with AdGoblinCD
        // of 300 gives 12:05:00.
        targetLocalTime = GameEntity.DataCtrl.AdData.LastWatchUpgradePropTime.ToLocalDateTime()
            .AddSeconds(AdsCfgHelper.Const.AdGoblinCD);
    }

    [EventBinding("AD_ActGoblinCDStart")]
    private void OnCDStart(BaseEventArgs args)
    {
        // The start event re-reads the last watch time, so the new cooldown replaces the stored
        // end time before the redraw.
        SetData();
        GoblinTimerRefresh();
    }
    
    [EventBinding("AD_ActGoblinRefresher")]
    [EventBinding("AD_ActGoblinCDEnd")]
    private void OnActGoblinRefresh(BaseEventArgs args)
    {
        GoblinTimerRefresh();
    }

    [EventBinding("Event_OnDeviceBuild")]
    [EventBinding("Event_OnDeviceUpgradeLvl")]
    [EventBinding("Event_OnDeviceProfitUpdated")]
    [EventBinding("Manager_ActiveAutomatic")]
    private void OnDeviceUpgradeLvl(BaseEventArgs args)
    {
        // Only investor bubbles react, because their reward text depends on device and manager
        // state.
        if (bubbleType == 2)
        {
            RefreshInvestorUI();
        }
    }
}
