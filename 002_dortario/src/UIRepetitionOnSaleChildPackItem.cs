/*
 * Drives one limited child pack card in the repeating sale page. RefreshUI stores the config and
 * fills in the value badge, icon, reward count, remaining purchases, price and buy or sold-out
 * state. The purchase cycle is Day for the EverydayPack sub page and Week for every other sub
 * page. The three button handlers read the stored config, so RefreshUI must run before any click.
 * The buy handler re-checks purchasability before calling the store.
 */
using System;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class UIRepetitionOnSaleChildPackItem : UIElement
{
    #region 脚本工具生成的代码

    [UIViewBinding] private uiUIRepetitionOnSaleChildPackItem ui;

    #endregion

    /// <summary>
    /// Config from the most recent RefreshUI call. It is null until the first call, and the click
    /// handlers depend on it.
    /// </summary>
    private Data_StoreRepetition_Child productCfg;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnBtnClick);
        ui.SoldOut.AddListener(OnSoldOutClick);
        ui.DetailBtn.AddListener(OnDetailBtnClick);
    }

    protected override void OnDestroy()
    {
        
    }

    public void RefreshUI(Data_StoreRepetition_Child productCfg)
    {
        this.productCfg = productCfg;
        // A true result means the pack can still be bought. Below, true shows Btn and false shows
        // SoldOut.
        bool isTheSoldOut = StoreCfgHelper.IsCanPurchaseOnSaleChildPack(productCfg.ProductKey, productCfg.Base.SubPageBelongs ==StoreSubPageEnum.EverydayPack ? TimeCycle.Day : TimeCycle.Week);
        
        ui.Value.SetText($"{productCfg.ValuePercent}%{GameEntity.LanguageCtrl.GetById("BattlePass_27")}");
        ui.SpecialValue_MyText.SetText($"{productCfg.ValuePercent}%");
        ui.Icon.SetSpritePath(productCfg.IconPath);
        ui.Count.SetCurrencyCountText(productCfg.RewardsCount, "");
        // The remaining count is LimitCount minus the purchases in the current day or week cycle.
        // For example, a limit of 3 with 1 bought shows 2.
        ui.RemainCount.SetText($"{GameEntity.LanguageCtrl.GetById("Common_73")}：{productCfg.LimitCount - GameEntity.DataCtrl.StoreData.GetPurchasedCount(productCfg.ProductKey, productCfg.Base.SubPageBelongs ==StoreSubPageEnum.EverydayPack ? TimeCycle.Day : TimeCycle.Week)}");

        // Exactly one of the plain value text and the coloured special frame is visible, chosen by
        // IsUseSpecialValueFrame.
        ui.Value.gameObject.SetActive(!productCfg.IsUseSpecialValueFrame);
        ui.SpecialValueFrame_Image.gameObject.SetActive(productCfg.IsUseSpecialValueFrame);

        ui.Btn.gameObject.SetActive(isTheSoldOut);
        ui.SoldOut.gameObject.SetActive(!isTheSoldOut);
            
        ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(productCfg.ProductKey));
        // The crossed-out original price is shown only when the local price string parses as a
        // float. It is derived by the helper from that price and ValuePercent/100 (150 becomes
        // 1.5), rounded to 2 decimals, and prefixed with the ISO currency code.
        if (float.TryParse(GameEntity.IAPCtrl.GetLocalPriceNumberString(productCfg.ProductKey), out float localOriginalPrice))
        {
            ui.OriginPrice.gameObject.SetActive(true);
            ui.OriginPrice.SetText($"{GameEntity.IAPCtrl.GetIsoCurrencyCode(productCfg.ProductKey)}{Math.Round(StoreCfgHelper.GetProductOriginPriceByValueRatio(localOriginalPrice, productCfg.ValuePercent / 100f), 2)}");
        }
        else
        {
            ui.OriginPrice.gameObject.SetActive(false);
        }
        if (productCfg.IsUseSpecialValueFrame)
        {
            ColorUtility.TryParseHtmlString(productCfg.SpecialValueFrameColor, out Color frameColor);
            ui.SpecialValueFrame_Image.SetColor(frameColor);
        }
        // Rebuilds the frame's layout immediately so it fits the new value text in the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.SpecialValueFrame_Image.rectTransform);
    }

    private void OnBtnClick()
    {
        // Checked again at click time because the count may have changed since the last RefreshUI.
        bool isTheSoldOut = StoreCfgHelper.IsCanPurchaseOnSaleChildPack(productCfg.ProductKey, productCfg.Base.SubPageBelongs == StoreSubPageEnum.EverydayPack ? TimeCycle.Day : TimeCycle.Week);
        if (isTheSoldOut)
        {
            GameEntity.Store.Buy(productCfg.ProductKey, StorePriceEnum.None);
        }
    }

    private void OnDetailBtnClick()
    {
        // The callback receives the opened window, which is anchored to this card's icon and shows
        // the pack's reward id.
        GameEntity.UICtrl.OpenWindow<UICommonPropInfoBubbleWindow>(win =>
        {
            win.InitView(productCfg.RewardsId, ui.Icon.transform);
        });
    }

    private void OnSoldOutClick()
    {
        GameEntity.TipCtrl.Tip("Common_74");
    }
}
