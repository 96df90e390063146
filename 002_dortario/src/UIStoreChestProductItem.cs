/*
 * Displays one diamond-priced chest product: its name, icon, diamond cost, and a cost color and
 * button style that show whether the player holds enough diamonds. Init must store the config
 * before RefreshUI, since every refresh reads it. All three bound buttons open the product detail
 * window.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIStoreChestProductItem : UIElement
{
    [UIViewBinding]
    uiUIStoreChestProductItem ui;
    /// <summary>
    /// The outline on the cost text is fetched once in OnAwake and restyled together with the buy
    /// button.
    /// </summary>
    Text2DOutline outline;

    Data_StoreChest productCfg;

    string normalColor = "#FFFFFF";
    /// <summary>
    /// Both colors are valid hex strings, so TryParseHtmlString below always succeeds: white when
    /// affordable, red otherwise.
    /// </summary>
    string notEnoughColor = "#D73E3E";

    protected override async ETTask OnAwake()
    {
        outline = ui.CostCount.GetComponent<Text2DOutline>();
        ui.Btn.onClick.AddListener(OnTipBtnClick);
        ui.TipBtn.onClick.AddListener(OnTipBtnClick);
        ui.BuyBtn.onClick.AddListener(OnTipBtnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void Init(Data_StoreChest productCfg)
    {
        this.productCfg = productCfg;
    }

    public void RefreshUI()
    {
        RefreshBaseInfo();
        RefreshCostPropState();
    }


    void RefreshBaseInfo()
    {
        ui.Name.SetText(GamePropCfgHelper.GetPropName(productCfg.PropId));
        ui.ChestIcon.SetSpritePath(productCfg.IconPath);
        ui.CostIcon.SetPropSprite(PropsIdEnum.Diamond);
        ui.CostCount.SetCurrencyCountText(productCfg.Base.buyPrice, "");
    }

    void RefreshCostPropState()
    {
        // Rechecked on every refresh, so diamond-change events passed down through the page and
        // group keep the style current.
        var costPropEnough = GameEntity.BackpackCtrl.CheckCountIsEnough((int)PropsIdEnum.Diamond,
            productCfg.Base.buyPrice);
        Color targetColor;
        ColorUtility.TryParseHtmlString(costPropEnough ? normalColor : notEnoughColor, out targetColor);
        ui.CostCount.color = targetColor;
        if (costPropEnough)
        {
            // When diamonds suffice, the button and outline are reset and the gray and dark-red
            // styling below is skipped.
            UIHelper.ResetBtnAndText2DOutline(ui.BuyBtn, outline);
            return;
        }

        UIHelper.SetBtnToColor(ui.BuyBtn, ButtonColor.Gray);
        UIHelper.SetText2DOutlineColorDarkRed(outline);
    }


    void OnTipBtnClick()
    {
        StoreCfgHelper.ShowStoreProductDetailWindow(productCfg.ProductKey);
    }

    void OnBuyBtnClick()
    {
        if (GameEntity.BackpackCtrl.CheckCountIsEnough((int)PropsIdEnum.Diamond, productCfg.Base.buyPrice))
        {
            GameEntity.Store.Buy(productCfg.ProductKey, StorePriceEnum.None, true);
            return;
        }

        // For example, a price of 300 with 120 diamonds held gives 180, which is sent with the
        // diamond id in Event_GamePropsNotEnough.
        var diffrence = productCfg.Base.buyPrice -
                        GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond, true);
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args2("Event_GamePropsNotEnough",
            (int)PropsIdEnum.Diamond, diffrence));
    }
}
