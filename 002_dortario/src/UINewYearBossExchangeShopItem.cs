/*
 * Shows one product of the world boss exchange shop. RefreshView stores the config and fills the
 * reward icon, name and price. It then applies the buy-limit and red-dot state. Both the sold-out
 * look and the red dot depend on the exchange count from the WorldBoss data service. The two event
 * listeners recheck them only when a change concerns this product or the shop coin prop. A click
 * passes the product id to GameEntity.WorldBoss.BuyProduct.
 */
using System;
using Dortario.Framework;
using Spine;
using Spine.Unity;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

using Debug = UnityEngine.Debug;

/// <summary>
/// 组件类
/// </summary>
public class UINewYearBossExchangeShopItem : UIElement
{
    [UIViewBinding] private uiUINewYearBossExchangeShopItem ui;

    /// <summary>
    /// Reward icon helper, bound to the AwardItem child in OnAwake and destroyed together with this
    /// element.
    /// </summary>
    private readonly UIArenaSeasonRewardIconItem uiAwardItem = new UIArenaSeasonRewardIconItem();
    private Data_WorldBoss_Store currentConfig;
    private BaseRewardItem rewardItem;

    /// <summary>
    /// Looked up on every access rather than cached.
    /// </summary>
    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;


    // 当界面对象被构建时执行
    // 只执行一次
    protected override async ETTask OnAwake()
    {
        ui.ExchangeButton_ButtonPress.AddListener(OnExchangeButtonClick);
        await uiAwardItem.Awake(ui.AwardItem.gameObject);
    }


    /// <summary>
    ///  界面被销毁时执行
    /// </summary>
    protected override void OnDestroy()
    {
        uiAwardItem.Destroy();
    }

    #region Public Methods

    public async ETTask RefreshView(Data_WorldBoss_Store config)
    {
        currentConfig = config;

        // currentConfig, set just above, is used by every later refresh, by the event handlers and
        // by the click handler.
        rewardItem = BaseRewardItem.CreateByRewardId(currentConfig.RewardID, currentConfig.RewardNum);
        uiAwardItem.InitView(rewardItem);
        ui.AwardName.SetText(rewardItem.Name);


        // The limit area is visible only for limited products, though its text is still updated
        // below.
        ui.LimitArea.SetActive(currentConfig.IsBuyLimit);

        ui.CurrencyNumber.SetText(currentConfig.Price.ToString());

        RefreshLimitInfo();
        RefreshRedDot();
    }

    #endregion


    #region Private Methods

    private void RefreshLimitInfo()
    {
        // Shows used over limit, e.g. 2/5 after two exchanges of a product limited to five.
        ui.LimitValue.SetText(dataService.GetExchangeTimesById(currentConfig.ProductID).ToString() + "/" +
                              currentConfig.BuyLimit.ToString());

        //达到最大兑换次数 要显示SoldOut
        if (dataService.IsReachMaxBuyCount(currentConfig.ProductID))
        {
            ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            // With raycastTarget off, the button gets no clicks while sold out; the else branch
            // turns it back on.
            ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = false;

            ui.CurrencyIcon_Image.SetActive(false);
            ui.CurrencyNumber.SetActive(false);

            ui.SoldOutText_MyText.SetActive(true);
            ui.SoldOutMask.SetActive(true);
        }
        else
        {
            ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = true;

            ui.CurrencyIcon_Image.SetActive(true);
            ui.CurrencyNumber.SetActive(true);

            ui.SoldOutText_MyText.SetActive(false);
            ui.SoldOutMask.SetActive(false);
        }
    }

    private void RefreshRedDot()
    {
        // The red dot needs the config flag, exchanges left and enough shop coins: at a price of
        // 100, holding 120 shows it and holding 80 hides it.
        if (currentConfig.IsShowRedDot &&
            !dataService.IsReachMaxBuyCount(currentConfig.ProductID) &&
            GameEntity.BackpackCtrl.GetPropsCount(
                WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId), true) >=
            currentConfig.Price)
        {
            ui.RedDot.SetActive(true);
        }
        else
        {
            ui.RedDot.SetActive(false);
        }
    }


    private void OnExchangeButtonClick()
    {
        GameEntity.WorldBoss.BuyProduct(currentConfig.ProductID);
    }

    #endregion

    #region Event Listener

    //兑换次数变了 刷新 兑换次数Text 和 兑换按钮是否开启
    [EventBinding(GameEventDefines.WorldBoss_Store_ExchangeTimesChanged)]
    private void OnExchangeTimesChanged(BaseEventArgs args)
    {
        // Ignores events with another argument shape or for other products.
        if (args is EventArgsOne<int> exchangeTimesChanged)
        {
            if (exchangeTimesChanged.param1 == currentConfig.ProductID)
            {
                RefreshLimitInfo();
            }
        }
    }

    //道具数量变化 刷新红点
    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnPropsNumChanged(BaseEventArgs args)
    {
        if (args is EventArgsThree<int, bool, double> funcArgsThree)
        {
            var propsId = funcArgsThree.param1;
            // Only the shop coin of the current server activity can change the red dot.
            if (propsId == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
            {
                RefreshRedDot();
            }
        }
    }

    #endregion
}
