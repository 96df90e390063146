/*
 * Offers coins in three ways: watching an ad for the base amount, or spending diamonds for two
 * multiplied amounts taken from the coin ad-buy config. The config is loaded once on awake. Each
 * show rebuilds the amount and cost lists, refreshes the texts, button graying, round progress and
 * delayed close button, and starts a one-second countdown while the ad option is cooling down.
 * Hiding clears the video type and removes that countdown.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.Events;

[UIWindowConfigBinding((int)UIWindowEnum.UIGoldAdNewWindow)]
public class UIGoldAdNewWindow : UIWindow
{
    [UIViewBinding] uiUIGoldAdNewWindow ui;
    
    /// <summary>
    /// 此轮广告视频观看次数
    /// </summary>
    private const int RoundWatchAdNum = 5;

    /// <summary>
    /// 关闭按钮延迟出现的计时器Key
    /// </summary>
    private const string TK_GoldAdCloseBtn = "TK_GoldAdCloseBtn";
    
    /// <summary>
    /// 按钮出现相对于界面打开的时间延迟
    /// </summary>
    private const float BTN_SHOW_BIAS_SEC = 2.0f;

    /// <summary>
    /// 视频CD倒计时的计时器Key
    /// </summary>
    private const string TK_UIGoldAdNewWindow = "TK_UIGoldAdNewWindow_{0}";

    /// <summary>
    /// Activity terrain uses the invest_cash_1 video type, and any other terrain uses invest_cash.
    /// </summary>
    private ETVideoType ThisVideoType
    {
        get
        {
            if (GameEntity.Terrain.IsActivityTerrain)
            {
                return ETVideoType.invest_cash_1;
            }
            return ETVideoType.invest_cash;
        }
    }

    private Data_Ads_Buy cfg;

    /// <summary>
    /// Index 0 is the ad reward and indexes 1 and 2 are the diamond options. diamondCostList uses
    /// the same indexes, with a cost of 0 for the ad.
    /// </summary>
    private List<double> propCountList = new List<double>();
    private List<double> diamondCostList = new List<double>();
    private PropsIdEnum awardPropID;

    #region UI事件

    protected override async ETTask OnAwake()
    {
        ui.CloseBtn.onClick.AddListener(ToCloseWindow);
        ui.OptionOneButton.AddListener(OnGetRewardBtnClick);
        ui.OptionTwoButton.AddListener(() => { OnClickBuy(1); });
        ui.OptionThreeButton.AddListener(() => { OnClickBuy(2); });

        cfg = AdsCfgHelper.GetAdsBuyCfg(PropsIdEnum.Coin);
    }

    protected override void OnDestroy()
    {
    }
    #endregion

    #region 外部接口

    #endregion

    #region 更新UI
    /// <summary>
    /// 打开界面
    /// </summary>
    protected override async ETTask OnBeforeShow(object[] args)
    {
        ui.OptionOneButton.SetVideoType(ThisVideoType);
        SetData();
        RefreshUI();
        //开启CD计时器
        CheckTimer();
    }
    /// <summary>
    /// 关闭界面
    /// </summary>
    protected override async ETTask OnBeforeHide()
    {
        ui.OptionOneButton.SetVideoType(ETVideoType.None);
        GameEntity.ADReward.OnGoldBubbleShowTimeEnd();
        CloseTimer();
    }

    void SetData()
    {
        var basePropDetail = BasePropDetail.Create(cfg.ID, cfg.Count);
        awardPropID = (PropsIdEnum)basePropDetail.AwardPropID;
        var baseCoins = AdsCfgHelper.GetInvestCashCount();
        // Both lists are cleared first so that repeated shows keep exactly three entries. Both
        // config arrays must hold at least two entries. With a base of 1000 and multipliers 2 and
        // 5, the counts become 1000, 2000 and 5000.
        propCountList.Clear();
        propCountList.Add(baseCoins);
        propCountList.Add(baseCoins * cfg.OtherPurchaseItemsIncomeMultiplier[0]);
        propCountList.Add(baseCoins * cfg.OtherPurchaseItemsIncomeMultiplier[1]);
        diamondCostList.Clear();
        diamondCostList.Add(0);
        diamondCostList.Add(cfg.OtherPurchaseItemsCostDiamond[0]);
        diamondCostList.Add(cfg.OtherPurchaseItemsCostDiamond[1]);
    }

    void RefreshUI()
    {
        RefreshRewardCount();
        RefreshDiamondButton();
        RefreshAdIconGroupAndProgress();
        RefreshCloseBtn();
        UpdateVideoButton();
    }
    
    void RefreshRewardCount()
    {
        ui.OptionOneText.SetCurrencyCountText(propCountList[0]);
        ui.OptionTwoText.SetCurrencyCountText(propCountList[1]);
        ui.OptionThreeText.SetCurrencyCountText(propCountList[2]);
        ui.OptionTwoMarkText.SetText($"x{cfg.OtherPurchaseItemsIncomeMultiplier[0]}");
        ui.OptionThreeMarkText.SetText($"x{cfg.OtherPurchaseItemsIncomeMultiplier[1]}");
        ui.OptionTwoButtonText.SetCurrencyCountText(diamondCostList[1]);
        ui.OptionThreeButtonText.SetCurrencyCountText(diamondCostList[2]);
    }
    
    void RefreshDiamondButton()
    {
        // Each diamond option is grayed when the backpack can't cover its cost and restored
        // otherwise, and this is checked again on every show.
        if (GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, diamondCostList[1]))
        {
            UIHelper.ResetBtnAndText2DOutline(ui.OptionTwoButton, new Text2DOutline[] { ui.OptionTwoButtonText.GetComponent<Text2DOutline>() });
        }
        else
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.OptionTwoButton, new Text2DOutline[] { ui.OptionTwoButtonText.GetComponent<Text2DOutline>() });
        }
        if (GameEntity.BackpackCtrl.CheckCountIsEnough(PropsIdEnum.Diamond, diamondCostList[2]))
        {
            UIHelper.ResetBtnAndText2DOutline(ui.OptionThreeButton, new Text2DOutline[] { ui.OptionThreeButtonText.GetComponent<Text2DOutline>() });
        }
        else
        {
            UIHelper.SetBtnAndText2DOutlineGray(ui.OptionThreeButton, new Text2DOutline[] { ui.OptionThreeButtonText.GetComponent<Text2DOutline>() });
        }
    }
    /// <summary>
    /// 刷新轮次广告项
    /// </summary>
    void RefreshAdIconGroupAndProgress()
    {
        var watchedAdCount = GameEntity.DataCtrl.ADReward
            .GetThisRoundWatchGoldAdCount(GameEntity.Terrain.IsActivityTerrain);
        // The remaining count is the round size minus the ads watched in this round, counted for
        // normal or activity terrain as the current terrain decides.
        ui.GetGemDesc.SetTextID("UIGoldAdWindow_2", RoundWatchAdNum - watchedAdCount, 10);
        // The first watched ad counts as the start, and the result is divided by RoundWatchAdNum -
        // 1 = 4. So 0 or 1 watched gives 0, 3 watched gives 0.5, and 5 watched gives 1.
        ui.ProgressBar.SetValue((watchedAdCount > 0 ? watchedAdCount - 1 : 0) * 1f / (RoundWatchAdNum - 1));
        for (int i = 0; i < ui.AdIconGroup.childCount; i++)
        {
            // With 2 watched, children 0 and 1 show their masks.
            ui.AdIconGroup.GetChild(i).Find("Mask").gameObject.SetActive(i < watchedAdCount);
        }
        ui.GemCount.SetText($"x{AdsCfgHelper.GetWatchGoldAdCanReceiveGemCount()}");
    }
    /// <summary>
    /// 刷新关闭按钮
    /// </summary>
    void RefreshCloseBtn()
    {
        //关闭按钮延迟出现
        if (GameEntity.TimerCtrl.ExistTimer(TK_GoldAdCloseBtn)) return;
        // This is reached only when no close-button timer exists. The button is hidden, and the
        // callback shows it after BTN_SHOW_BIAS_SEC seconds. The callback also removes its own
        // key, so a later show starts a fresh delay.
        ui.CloseBtn.SetActive(false);
        GameEntity.TimerCtrl.AddTimer(TK_GoldAdCloseBtn, BTN_SHOW_BIAS_SEC, 1, () =>
        {
            ui.CloseBtn.SetActive(true);
            if (GameEntity.TimerCtrl.ExistTimer(TK_GoldAdCloseBtn))
                GameEntity.TimerCtrl.RemoveTimerByKey(TK_GoldAdCloseBtn);
        }, "Default", -1f);
    }
    /// <summary>
    /// 刷新视频按钮
    /// </summary>
    private void UpdateVideoButton()
    {
        // A remaining time of zero or less means the ad can be watched, so the ad button is shown.
        // Otherwise the cooldown button shows the formatted seconds left.
        var timeLeft = AdsCfgHelper.GetAdsBuyLeftSeconds(cfg.ID);
        if (timeLeft <= 0)
        {
            ui.OptionOneButton.SetActive(true);
            ui.OptionOneCDButton.SetActive(false);
            return;
        }
        ui.OptionOneButton.SetActive(false);
        ui.OptionOneCDButton.SetActive(true);
        ui.txtCDLeftTime.SetText(TimeFormatUtils.ToString(timeLeft, TimeUnit.Second));
    }

    /// <summary>
    /// 检查计时器 打开界面时调用
    /// </summary>
    private void CheckTimer()
    {
        //可购买不需要开启倒计时
        var timeLeft = AdsCfgHelper.GetAdsBuyLeftSeconds(cfg.ID);
        if (timeLeft <= 0)
        {
            return;
        }
        //开启CD计时器
        var tickID = string.Format(TK_UIGoldAdNewWindow, cfg.ID);
        if (!GameEntity.TimerCtrl.ExistTimer(tickID))
        {
            GameEntity.TimerCtrl.AddTimer(tickID, 1.0f, -1, TimerTick, "Default", 0f);
        }
    }

    /// <summary>
    /// 倒计时
    /// </summary>
    void TimerTick()
    {
        var timeLeft = AdsCfgHelper.GetAdsBuyLeftSeconds(cfg.ID);
        if (timeLeft <= 0)
        {
            // The countdown is removed once time runs out. The button update below still runs, so
            // this final tick swaps back to the ad button.
            CloseTimer();
        }
        UpdateVideoButton();
    }
    /// <summary>
    /// 关闭倒计时器
    /// </summary>
    public void CloseTimer()
    {
        var tickID = string.Format(TK_UIGoldAdNewWindow, cfg.ID);
        GameEntity.TimerCtrl.RemoveTimerByKey(tickID);
    }
    #endregion
    #region OnClick事件处理

    void OnGetRewardBtnClick()
    {
        GameEntity.ADReward.WatchAdAndGetReward(ThisVideoType, ui.OptionOneButton.transform.position);
        GameEntity.DataCtrl.ADReward.SetLastWatchADTime((int)awardPropID, GameEntity.DateTime.Now);
        ToCloseWindow();
    }

    void OnClickBuy(int index)
    {
        // Index is 1 or 2, coming from the option buttons. The coins fly and the window closes
        // only when CostProps reports that the diamonds were taken; otherwise nothing else
        // happens.
        if (GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, diamondCostList[index]))
        {
            GameEntity.FlyAnim.PlayPropFly(awardPropID, Vector3.zero, propCountList[index]);
            GameEntity.UICtrl.CloseWindow<UIGoldAdNewWindow>();
        }
    }
    #endregion

    #region 事件处理

    #endregion
}
