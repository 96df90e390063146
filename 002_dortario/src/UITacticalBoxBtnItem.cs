/*
 * Drives the tactical lottery's draw buttons: ten and twenty draws pay tactical tickets, and ad
 * draws are capped per day. Each click checks and sets drawMutex, awaits the onDraw hook the
 * owning window supplies, then asks the tactical module to draw, and Tactical_Draw_End releases
 * the mutex. A timer ticking each second redraws the countdown to the next day while the daily ad
 * cap is reached. Tactical events re-run the matching refresh methods so costs, red dots, gray
 * states and ad progress follow the data.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UITacticalBoxBtnItem : UIElement
{
    [UIViewBinding]
    private uiUITacticalBoxBtnItem ui;

    private Text2DOutline tenOutline;
    private Text2DOutline twentyOutline;
    /// <summary>
    /// Awaited before every draw request, so the draw is sent only after the window's chest
    /// animation has run.
    /// </summary>
    private Func<ETTask> onDraw;
    /// <summary>
    /// Set when a draw starts and cleared by Tactical_Draw_End (or while an ad waits for its reward),
    /// so a second click cannot start another draw while the chest animation or draw is running.
    /// </summary>
    private bool drawMutex;

    /// <summary>
    /// Key under which the repeating countdown timer is added here and removed in OnDestroy.
    /// </summary>
    private const string TimerKey = "UITacticalBoxBtnItem_AdLimitTimer";

    protected override async ETTask OnAwake()
    {
        ui.TenLotteryBtn.onClick.AddListener(OnTenLotteryBtnClick);
        ui.TwentyLotteryBtn.onClick.AddListener(OnTwentyLotteryBtnClick);
        ui.WatchAdBtn.OverrideListener(OnWatchAdBtnClick);
        ui.WatchAdCountTipBtn.onClick.AddListener(OnWatchAdCountTipBtnClick);
            
        tenOutline = ui.TenLotteryCostNum.GetComponent<Text2DOutline>();
        twentyOutline = ui.TwentyLotteryCostNum.GetComponent<Text2DOutline>();
            
        #region 广告抽卡计时器
        // Ticks each second, but only redraws while the countdown button is shown, which happens
        // when the daily ad cap is reached.
        GameEntity.TimerCtrl.AddTimer(TimerKey, 1f, -1, () =>
        {
            if (ui.CountdownButton.gameObject.activeSelf)
            {
                RefreshAdLimitButton();
            }
        });
        #endregion

        RefreshUI();
    }

    protected override void OnDestroy()
    {
        // Removing the timer by key stops ticks from touching this element's view after it is
        // destroyed.
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
    }

    /// <summary>
    /// The window passes its chest-opening animation here after awake, before any click can draw.
    /// </summary>
    public void SetOnDraw(Func<ETTask> onDraw)
    {
        this.onDraw = onDraw;
    }

    public void RefreshUI()
    {
        RefreshLotteryCost();
        RefreshWatchAdInfo();
        RefreshRedDot();
        RefreshButton();
    }

    private void RefreshLotteryCost()
    {
        #region 十次抽卡
        // One text ID is formatted with the draw count, 10 or 20, while the ticket cost comes from
        // config constants.
        ui.TenLotteryBtnTxt.SetTextID("UITacticalBoxLotteryWindow_3", 10);
        ui.TenLotteryCostNum.SetText(TacticalCfgHelper.Const.TickNeedDraw10.ToString());
        #endregion

        #region 二十次抽卡
        ui.TwentyLotteryBtnTxt.SetTextID("UITacticalBoxLotteryWindow_3", 20);
        ui.TwentyLotteryCostNum.SetText(TacticalCfgHelper.Const.TickNeedDraw20.ToString());
        #endregion
    }

    private void RefreshRedDot()
    {
        var backpackCtrl = GameEntity.BackpackCtrl;

        #region 十次抽卡
        // The red dot shows when the backpack holds at least the ticket cost of that draw.
        ui.TenLotteryRedDot.gameObject.SetActive(backpackCtrl.CheckCountIsEnough(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw10));
        #endregion

        #region 二十次抽卡
        ui.TwentyLotteryRedDot.gameObject.SetActive(backpackCtrl.CheckCountIsEnough(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw20));
        #endregion
    }

    private void RefreshWatchAdInfo()
    {
        var tacticalDataService = GameEntity.DataCtrl.Tactical;
        var watchCount = tacticalDataService.GetWatchedADCount();
        var lv = tacticalDataService.GetADLv();
        var cfg = TacticalCfgHelper.GetADCfg(lv);
        if (cfg == null)
        {
            Debug.LogError($"[{nameof(UITacticalBoxBtnItem)}] 没有等级为{lv}的广告抽卡配置");
            return;
        }

        // At max ad level the progress mask gets no padding, so the bar shows full.
        if (TacticalCfgHelper.IsADLvMax())
        {
            ui.WatchAdCount.SetTextID("Common_6");
            ui.WatchAdCountMask_RectMask2D.padding = new Vector4(0, 0, 0, 0);
        }
        else
        {
            ui.WatchAdCount.SetText($"{watchCount}/{cfg.UpgradeNeedWatchAdCount}");
            // Right padding hides the unearned part of the bar: 3 of 5 watches on a 200-wide image
            // gives (1 - 0.6) * 200 = 80 units masked on the right.
            ui.WatchAdCountMask_RectMask2D.padding = new Vector4(0, 0, (1 - watchCount * 1f / cfg.UpgradeNeedWatchAdCount) * ui.WatchAdCountMask_Image.rectTransform.rect.width, 0);
        }

        // The ad button label reuses the draw-count text with the DrawCount of the current ad
        // level.
        ui.WatchAdBtn.SetButtonText(GameEntity.LanguageCtrl.GetById("UITacticalBoxLotteryWindow_3", cfg.DrawCount));
    }

    private void RefreshButton()
    {
        // Reaching the daily cap swaps the ad button for the countdown button, which the
        // per-second timer keeps current.
        if (GameEntity.DataCtrl.Tactical.DailyWatchAdCount >= TacticalCfgHelper.Const.DailyWatchAdLimit)
        {
            ui.WatchAdBtn.SetActive(false);
            ui.CountdownButton.SetActive(true);
        }
        else
        {
            ui.WatchAdBtn.SetActive(true);
            ui.CountdownButton.SetActive(false);
        }

        RefreshAdButton();
        RefreshAdLimitButton();
    }

    private void RefreshAdLimitButton()
    {
        var curTime = GameEntity.DateTime.Now;
        // Midnight of today; one day later minus now gives the time to the next day, so at 22:30
        // this shows 5400 seconds.
        var zero = new DateTime(curTime.Year, curTime.Month, curTime.Day);
        var cha = zero.AddDays(1) - curTime;
        ui.CountDown.SetText(TimeFormatUtils.ToString(cha.TotalSeconds));
    }

    private void RefreshAdButton()
    {
        // Grays a draw button and its outline text when tickets fall short of its cost; the click
        // handler still relies on CostProps to refuse the draw.
        if (GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw10))
        {
            UIHelper.ResetBtnColor(ui.TenLotteryBtn);
            UIHelper.ResetText2DOutlineColor(tenOutline);
        }
        else
        {
            UIHelper.SetBtnToColor(ui.TenLotteryBtn, ButtonColor.Gray);
            UIHelper.SetText2DOutlineColorGray(tenOutline);
        }

        if (GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw20))
        {
            UIHelper.ResetBtnColor(ui.TwentyLotteryBtn);
            UIHelper.ResetText2DOutlineColor(twentyOutline);
        }
        else
        {
            UIHelper.SetBtnToColor(ui.TwentyLotteryBtn, ButtonColor.Gray);
            UIHelper.SetText2DOutlineColorGray(twentyOutline);
        }
    }

    private void OnTenLotteryBtnClick()
    {
        // Clicks are ignored while a draw is in progress.
        if(drawMutex)
        {
            return;
        }
        
        // Tickets are spent first, and the mutex is set only when CostProps succeeds, so a failed
        // payment leaves the buttons usable.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw10))
        {
            drawMutex = true;
            // Coroutine() starts the task without awaiting it, so the click handler returns at
            // once.
            LotteryTen().Coroutine();
        }
    }

    async ETTask LotteryTen()
    {
        // The window's chest animation ends before the draw request is sent.
        await onDraw?.Invoke();
        GameEntity.Tactical.Draw(10);
    }

    private void OnTwentyLotteryBtnClick()
    {
        if(drawMutex)
        {
            return;
        }
            
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.TacticalTicket, TacticalCfgHelper.Const.TickNeedDraw20))
        {
            drawMutex = true;
            LotteryTwenty().Coroutine();
        }
    }
        
    async ETTask LotteryTwenty()
    {
        // Notifies the guide system of the twenty-draw click before the animation starts.
        GameEntity.GuideCtrl.CheckGuide(GuideCheckType.OnClickTactical20Lottery);
        await onDraw?.Invoke();
        GameEntity.Tactical.Draw(20);
    }

    private void OnWatchAdBtnClick()
    {
        if(drawMutex)
        {
            return;
        }
        // Set before the animation, so no other draw can start while it plays.
        drawMutex = true;
        AwaitWatchAd().Coroutine();
    }

    async ETTask AwaitWatchAd()
    {
        await onDraw?.Invoke();

        // The reward callback sets the mutex again before ADDraw, so the ad draw stays guarded
        // until Tactical_Draw_End.
        drawMutex = false;
        GameEntity.AdsCtrl.ShowReward(ETVideoType.tactical_ad_draw, new VideoCallBacks(new VideoCallBack(() =>
        {
            drawMutex = true;
            GameEntity.Tactical.ADDraw();
        })));

        // The daily count is raised right after the ad request is made, not inside the reward
        // callback.
        GameEntity.DataCtrl.Tactical.DailyWatchAdCount += 1;
    }
        
    private void OnWatchAdCountTipBtnClick()
    {
        GameEntity.UICtrl.OpenWindow<UITacticalBoxAdLevelInfoWindow>();
    }

    /// <summary>
    /// A change in tickets affects cost texts, red dots and gray states, but not the ad progress.
    /// </summary>
    [EventBinding("Event_TacticalEquipTicket_Change")]
    private void OnTacticalEquipTicketChange(BaseEventArgs args)
    {
        RefreshLotteryCost();
        RefreshRedDot();
        RefreshButton();
    }

    [EventBinding("Tactical_Chest_ExpChange")]
    private void OnChestExpChange(BaseEventArgs args)
    {
        // A change in chest experience redraws every part of this element.
        RefreshUI();
    }

    [EventBinding("Tactical_AD_WatchedCountChange")]
    private void OnAdExpChange(BaseEventArgs args)
    {
        RefreshWatchAdInfo();
    }

    [EventBinding("Tactical_DailyWatchAdCountChanged")]
    private void OnDailyWatchAdCountChanged(BaseEventArgs args)
    {
        RefreshButton();
    }

    [EventBinding("Tactical_AD_LvChange")]
    private void OnAdLevelChange(BaseEventArgs args)
    {
        RefreshWatchAdInfo();
    }
        
    /// <summary>
    /// Draw end releases the mutex, so a draw that never ends keeps every draw button blocked.
    /// </summary>
    [EventBinding("Tactical_Draw_End")]
    private void OnDrawEnd(BaseEventArgs args)
    {
        drawMutex = false;
    }
}
