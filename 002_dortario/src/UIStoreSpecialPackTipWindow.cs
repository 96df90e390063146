/*
 * Popup describing one special store pack. OnAwake wires the close, buy and bought buttons and
 * caches the title's outline component. InitView must come after that, because RefreshUI writes to
 * the cached outline. InitView stores the product, binds the purchase button to it and calls
 * RefreshUI, which fills the view from the pack config, the purchase state and localized prices.
 * Three purchase-success events redraw the window, so the buy and bought buttons switch once a
 * purchase lands.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding(92)]
public class UIStoreSpecialPackTipWindow : UIWindow
{
    [UIViewBinding] private uiUIStoreSpecialPackTipWindow ui;
    private Text2DOutline titleOutline;
    /// <summary>
    /// Set only by InitView and read by every later refresh, buy check and description branch.
    /// </summary>
    private StoreProductEnum productId;

    protected override async ETTask OnAwake()
    {
        titleOutline = ui.Title.GetComponent<Text2DOutline>();
        ui.CloseBtn.AddListener(ToCloseWindow);
        // OverrideListener is used here, unlike the other buttons, so that clicks run through
        // OnBuyBtnClick's owned check before the purchase button's own click.
        ui.BuyBtn_PurchaseButton.OverrideListener(OnBuyBtnClick);
        ui.BoughtBtn.AddListener(OnBoughtBtnClick);
    }

    protected override void OnDestroy()
    {
    }

    public void InitView(StoreProductEnum productId)
    {
        this.productId = productId;
        ui.BuyBtn_PurchaseButton.SetProduct(productId);
        RefreshUI();
    }

    private void RefreshUI()
    {
        // With no config it returns before touching any widget, leaving whatever was shown
        // earlier.
        var cfg = StoreCfgHelper.GetProductCfg<Data_StoreSpecialPack>(productId);
        if (cfg == null)
        {
            Debug.Log($"不存在id为{productId}的特惠礼包配置数据");
            return;
        }

        var hasPurchaseProduct = GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(productId);
        ColorUtility.TryParseHtmlString(cfg.Color, out Color titleBarColor);
        ColorUtility.TryParseHtmlString(cfg.TitleOutlineColor, out Color titleOutlineColor);
        var title = cfg.TipTitle;
        ui.banner.SetSpritePath(cfg.TipBannerPath);
        SetDesc(cfg);
        ui.Title.SetTextID(title);
        // The buy and bought buttons are mutually exclusive, so exactly one is visible.
        ui.BuyBtn_Image.gameObject.SetActive(!hasPurchaseProduct);
        ui.BoughtBtn.gameObject.SetActive(hasPurchaseProduct);
        ui.TitleBanner.color = titleBarColor;
        titleOutline.OutlineColor = titleOutlineColor;
        ui.CurrPrice.SetText($"{GameEntity.IAPCtrl.GetLocalPrice(cfg.ProductKey)}");
        // The original price shows only when the local price string parses as a number; otherwise
        // it is hidden.
        if (float.TryParse(GameEntity.IAPCtrl.GetLocalPriceNumberString(cfg.ProductKey), out var originalPrice))
        {
            ui.OriginPrice.gameObject.SetActive(true);
            // The float cast makes the division fractional, so a ValueRatio of 250 becomes 2.5.
            // The result is rounded to 2 decimals and placed directly after the ISO code with no
            // space.
            ui.OriginPrice.SetText(
                $"{GameEntity.IAPCtrl.GetIsoCurrencyCode(cfg.ProductKey)}{Math.Round(StoreCfgHelper.GetProductOriginPriceByValueRatio(originalPrice, (float)cfg.ValueRatio / 100), 2)}");
        }
        else
        {
            ui.OriginPrice.gameObject.SetActive(false);
        }

        ui.allCoachTipNode.SetActive(productId == StoreProductEnum.ws_manager_all);
    }

    private void SetDesc(Data_StoreSpecialPack productCfg)
    {
        // This product gets three computed lines. Every other product gets one line, naming its
        // store sub-page.
        if (productId == StoreProductEnum.ws_manager_all)
        {
            ui.Desc2.SetActive(true);
            ui.Desc3.SetActive(true);
            var offlineTime = CoachCfgHelper.GetOfflineTimeByOfflineCoach();
            var battleTime = CoachCfgHelper.GetBattleMinutesByOfflineCoach();
            // Minutes are divided by 60 as a float, so 90 prints as "+1.5h".
            var title = GameEntity.LanguageCtrl.GetById("StoreSonTitle_41", Language.Default) + $" +{(float)offlineTime / 60}h";
            ui.Desc1.SetText(title);
            title = GameEntity.LanguageCtrl.GetById("UIIdleWindow_1", Language.Default) + $" +{(float)battleTime / 60}h";
            ui.Desc2.SetText(title);
            title = GameEntity.LanguageCtrl.GetById("Common_55", Language.Default) +
                    $" x{CoachCfgHelper.GetIncomeMultiplierByIncomeCoach()}";
            ui.Desc3.SetText(title);
        }
        else
        {
            ui.Desc2.SetActive(false);
            ui.Desc3.SetActive(false);
            var subPageTitle = StoreCfgHelper.GetStoreSubPageTitle(productCfg.Base.SubPageBelongs);
            ui.Desc1.SetTextID(subPageTitle);
        }
    }

    private void OnBuyBtnClick()
    {
        // A second guard on top of the hidden buy button, so an owned pack never starts a
        // purchase.
        if (GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(productId))
        {
            return;
        }

        ui.BuyBtn_PurchaseButton.OnClickBtn();
    }

    private void OnBoughtBtnClick()
    {
        GameEntity.TipCtrl.Tip("Common_36");
    }


    [EventBinding(GameEventDefines.Event_Store_QuadrupleRevenue_Purchase_Succ)]
    [EventBinding(GameEventDefines.Event_Store_ForeverDoubleRevenue_Purchase_Succ)]
    [EventBinding(GameEventDefines.Event_Store_PurchaseCoach_Succ)]
    private void OnPurchaseSucc(BaseEventArgs args)
    {
        RefreshUI();
    }
}
