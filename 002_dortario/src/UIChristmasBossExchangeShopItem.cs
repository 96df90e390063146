/*
 * Draws one row of the world-boss exchange shop: the reward, its IceSnowCoin price, the purchase
 * count against the limit, and a red dot. RefreshView stores the row's config. The limit, red-dot,
 * click and event handlers all read that config, so RefreshView has to run before any of them. A
 * click asks GameEntity.WorldBoss to buy the product. The row redraws its limit state when the
 * exchange-times event names its product, and re-checks the red dot when the IceSnowCoin count
 * changes.
 */
using ET;
using Dortario.Framework;

public class UIChristmasBossExchangeShopItem : UIElement
{
    #region 模板方法
    [UIViewBinding] private uiUIChristmasBossExchangeShopItem ui;
    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;
    /// <summary>
    /// A nested reward-icon element that is created once, awakened in OnAwake, refilled by each
    /// RefreshView and destroyed in OnDestroy.
    /// </summary>
    private readonly UIArenaSeasonRewardIconItem uiAwardItem = new UIArenaSeasonRewardIconItem();
    private Data_WorldBoss_Store currentConfig;
    private BaseRewardItem rewardItem;
    
    protected override async ETTask OnAwake()
    {
        ui.ExchangeButton_ButtonPress.AddListener(OnExchangeButtonClick);
        await uiAwardItem.Awake(ui.AwardItem.gameObject);
    }
    
    protected override void OnDestroy()
    {
        uiAwardItem.Destroy();
    }
    #endregion

    public async ETTask RefreshView(Data_WorldBoss_Store config)
    {
        currentConfig = config;
        rewardItem = BaseRewardItem.CreateByRewardId(currentConfig.RewardID, currentConfig.RewardNum);
        uiAwardItem.InitView(rewardItem);
        ui.AwardName.SetText(rewardItem.Name);
        // The limit area is shown only for products with IsBuyLimit. The count text and sold-out
        // check below still run for the others.
        ui.LimitArea.SetActive(currentConfig.IsBuyLimit);
        ui.CurrencyNumber.SetText(currentConfig.Price.ToString());
        
        RefreshLimitInfo();
        RefreshRedDot();
    }

    private void RefreshLimitInfo()
    {
        //兑换次数
        ui.LimitValue.SetText(dataService.GetExchangeTimesById(currentConfig.ProductID) +"/"+ currentConfig.BuyLimit);

        // When sold out, the button gets the grey sprite, raycastTarget is turned off so it takes
        // no clicks, the price is hidden, and the sold-out text and mask are shown. The else
        // branch resets every one of these, because a row may be refilled with a different
        // product.
        if (dataService.IsReachMaxBuyCount(currentConfig.ProductID))
        {
            //已兑换至上限，按钮灰色不可点击，显示售罄
            ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = false;
            
            ui.CurrencyIcon_Image.SetActive(false);
            ui.CurrencyNumber.SetActive(false);
            ui.SoldOutText_MyText.SetActive(true);
            ui.SoldOutMask.SetActive(true);
        }
        else
        {
            //未兑换至上限
            ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn2.png");
            ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = true;
            
            ui.CurrencyIcon_Image.SetActive(true);
            ui.CurrencyNumber.SetActive(true);
            ui.SoldOutText_MyText.SetActive(false);
            ui.SoldOutMask.SetActive(false);
        }
    }

    private void RefreshRedDot()
    {
        // The dot shows only when the config asks for it, the limit is not reached and the player
        // holds at least Price coins. For example, Price 50 with 49 coins hides it and 50 coins
        // shows it.
        if (currentConfig.IsShowRedDot
            && !dataService.IsReachMaxBuyCount(currentConfig.ProductID)
            && GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.IceSnowCoin) >= currentConfig.Price)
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

    [EventBinding("WorldBoss_Store_ExchangeTimesChanged")]
    private void OnExchangeTimesChanged(BaseEventArgs args)
    {
        // param1 carries the product id whose count changed. Events for other products are
        // ignored.
        var eventArgs = args as EventArgsOne<int>;
        if (eventArgs != null
            && eventArgs.param1 == currentConfig.ProductID)
        {
            RefreshLimitInfo();
        }
    }
    
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnPropsNumChanged(BaseEventArgs args)
    {
        // param1 is the prop id. Only IceSnowCoin changes affect the red dot.
        var eventArgs = args as EventArgsThree<int, bool, double>;
        if (eventArgs != null
            && eventArgs.param1 == (int)PropsIdEnum.IceSnowCoin)
        {
            RefreshRedDot();
        }
    }
}
