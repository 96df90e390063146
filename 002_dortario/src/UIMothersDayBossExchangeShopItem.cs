/*
 * Drives one cell of the boss exchange shop. RefreshView binds a store config to the reward icon,
 * name, price and purchase-limit display, and the button sends a buy request for that product.
 * Limit and red-dot state are recomputed from WorldBossDataService and the backpack coin count,
 * both on RefreshView and when the bound events report new exchange times or a new store coin
 * amount. The handlers read currentConfig, so RefreshView must run first.
 */
using ET;
using Dortario.Framework;

public class UIMothersDayBossExchangeShopItem : UIElement
{
    [UIViewBinding]
    private uiUIMothersDayBossExchangeShopItem ui;
    
    private Data_WorldBoss_Store currentConfig;

    private BaseRewardItem rewardItem;
    private static WorldBossDataService dataService => GameEntity.DataCtrl.WorldBoss;

    /// <summary>
    /// Child element that draws the reward icon; it is awakened on the AwardItem object in OnAwake
    /// and destroyed with this cell.
    /// </summary>
    private readonly UIArenaSeasonRewardIconItem uiAwardItem = new UIArenaSeasonRewardIconItem();

    protected override async ETTask OnAwake()
    {
        ui.ExchangeButton_ButtonPress.AddListener(OnExchangeButtonClick);
        await uiAwardItem.Awake(ui.AwardItem.gameObject);
    }

    protected override void OnDestroy()
    {
        uiAwardItem.Destroy();
    }

    public async ETTask RefreshView(Data_WorldBoss_Store config)
    {
        currentConfig = config;
        // Rebuilt on every refresh, so a reused cell never keeps the previous row's reward.
        rewardItem = BaseRewardItem.CreateByRewardId(currentConfig.RewardID, currentConfig.RewardNum);
        uiAwardItem.InitView(rewardItem);
        ui.AwardName.SetText(rewardItem.Name);

        ui.LimitArea.SetActive(currentConfig.IsBuyLimit);
        ui.CurrencyNumber.SetText(currentConfig.Price.ToString());

        RefreshLimitInfo();
        RefreshRedDot();
    }

    private void RefreshLimitInfo()
    {
        // Shows the bought count over the limit: 3 exchanges against BuyLimit 5 gives "3/5".
        ui.LimitValue.SetText(dataService.GetExchangeTimesById(currentConfig.ProductID) + "/" +
                              currentConfig.BuyLimit);

        // The sold-out branch swaps the sprite, turns off raycasts so the button takes no clicks,
        // hides the price and shows the sold-out text and mask. The else branch restores each of
        // these, which matters because cells are reused.
        if (dataService.IsReachMaxBuyCount(currentConfig.ProductID))
        {
            ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn5.png");
            ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = false;
            ui.CurrencyIcon_Image.SetActive(false);
            ui.CurrencyNumber.SetActive(false);

            ui.SoldOutText_MyText.SetActive();
            ui.SoldOutMask.SetActive();
        }
        else
        {
            ui.ExchangeButton_ButtonPress.image.SetSpritePath("Assets/GameMain/ArmyRes/UISpritesInAtlas/Common/Btn1.png");
            ui.ExchangeButton_ButtonPress.targetGraphic.raycastTarget = true;
            ui.CurrencyIcon_Image.SetActive();
            ui.CurrencyNumber.SetActive();

            ui.SoldOutText_MyText.SetActive(false);
            ui.SoldOutMask.SetActive(false);
        }
    }

    private void RefreshRedDot()
    {
        // All three conditions must hold: the flag is set, the limit is not reached, and coins
        // cover the price. With a price of 100, holding 120 shows the dot and holding 80 hides it.
        if (currentConfig.IsShowRedDot && !dataService.IsReachMaxBuyCount(currentConfig.ProductID) &&
            GameEntity.BackpackCtrl.GetPropsCount(WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId)) >=
            currentConfig.Price)
            ui.RedDot.SetActive();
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
        // Only the cell whose ProductID matches the event's id updates its limit display.
        if (args is EventArgsOne<int> eventArgsOne && eventArgsOne.param1 == currentConfig.ProductID)
        {
            RefreshLimitInfo();
        }
    }

    [EventBinding("Event_GamePropsNumChanged")]
    private void OnPropsNumChanged(BaseEventArgs args)
    {
        if (args is EventArgsThree<int, bool, double> agrgsThree &&
            agrgsThree.param1 == WorldBossCfgHelper.GetActivityStoreCoinPropID(GameEntity.WorldBoss.ServerActivityId))
        {
            RefreshRedDot();
        }
    }
}
