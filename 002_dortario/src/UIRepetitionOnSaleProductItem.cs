/*
 * Drives one on-sale pack card. RefreshUI stores the config, fills name, discount badge,
 * background, price and buy or sold-out state synchronously, and starts the reward icon refresh
 * without awaiting it. It then sets the card width from FrameType. The cycle is Day for the
 * EverydayPack sub page and Week otherwise, and it decides both the purchasability check and the
 * sprite and text colour choices. The buy button re-checks purchasability before calling the
 * store.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class UIRepetitionOnSaleProductItem : UIElement
{

    #region 脚本工具生成的代码

    [UIViewBinding] private uiUIRepetitionOnSaleProductItem ui;

    #endregion

    /// <summary>
    /// Pooled reward elements under PropGroup. The pool only grows, and it is destroyed in
    /// OnDestroy.
    /// </summary>
    private List<UIStorePropItem> propItems = new List<UIStorePropItem>();
    private Data_StoreRepetition_OnSale productCfg;
    
    /// <summary>
    /// Width used for FrameType Small. BigFrameWidth applies to every other FrameType value.
    /// </summary>
    private const float SmallFrameWidth = 480;
    private const float BigFrameWidth = 1012;

    protected override async ETTask OnAwake()
    {
        ui.Btn.AddListener(OnBtnClick);
        ui.SoldOut.AddListener(OnSoldOutClick);
    }

    protected override void OnDestroy()
    {
        propItems.ForEach(d => d.Destroy());
        propItems.Clear();
    }

    public void RefreshUI(Data_StoreRepetition_OnSale productCfg)
    {
        this.productCfg = productCfg;
        RefreshBaseInfo();
        // Not awaited, so RefreshUI returns before any newly needed reward elements exist. They
        // appear as each awaited creation finishes.
        RefreshRewards().Coroutine();
        UpdateWidth();
    }

    private void RefreshBaseInfo()
    {
        // True means buyable. It shows Btn and hides SoldOut below.
        bool isCanPurchaseOnSalePack = StoreCfgHelper.IsCanPurchaseOnSalePack(productCfg.ProductKey, productCfg.Base.SubPageBelongs ==StoreSubPageEnum.EverydayPack ? TimeCycle.Day : TimeCycle.Week);
        
        ColorUtility.TryParseHtmlString(productCfg.DiscountFrameColor, out Color frameColor);
        
        ui.Name.SetTextID(productCfg.Name); 
        ui.DiscountFrame.SetColor(frameColor);
        ui.DiscountValue.SetText($"{productCfg.ValueRatio}%");
        ui.Btn.gameObject.SetActive(isCanPurchaseOnSalePack);
        ui.SoldOut.gameObject.SetActive(!isCanPurchaseOnSalePack);
        
        ui.Bg.SetSpritePath(productCfg.Base.SubPageBelongs == StoreSubPageEnum.EverydayPack ? "Assets/GameMain/ArmyRes/UISpritesInAtlas/Store/RepetitionOnSale/Img_Store_ItmBox2.png" : "Assets/GameMain/ArmyRes/UISpritesInAtlas/Store/RepetitionOnSale/Img_Store_Box3.png");
        ui.Price.SetText(GameEntity.IAPCtrl.GetLocalPrice(productCfg.ProductKey));
        // The original price is shown only when the local price string parses as a float. The
        // price and ValueRatio/100 (200 becomes 2.0) go to the helper, and the result is rounded
        // to 2 decimals and prefixed with the ISO currency code.
        if (float.TryParse(GameEntity.IAPCtrl.GetLocalPriceNumberString(productCfg.ProductKey), out float localOriginalPrice))
        {
            ui.OriginPrice.gameObject.SetActive(true);
            ui.OriginPrice.SetText($"{GameEntity.IAPCtrl.GetIsoCurrencyCode(productCfg.ProductKey)}{Math.Round(StoreCfgHelper.GetProductOriginPriceByValueRatio(localOriginalPrice, productCfg.ValueRatio / 100f), 2)}");
        }
        else
        {
            ui.OriginPrice.gameObject.SetActive(false);
        }
    }

    private async ETTask RefreshRewards()
    {
        // Creates only the shortfall. For example, 1 pooled and 3 rewards creates 2, and 3 pooled
        // with 2 rewards creates none and hides the third.
        int needCreateCount = productCfg.RewardsId.Length - propItems.Count;
        for (int i = 0; i < needCreateCount; i++)
        {
            UIStorePropItem item = await GameEntity.UICtrl.CreateElement<UIStorePropItem>(ui.PropGroup.transform, "Assets/ResBundles/Prefabs/UI/Store/UIStorePropItem.prefab", null);
            propItems.Add(item);
        }

        for (int i = 0; i < propItems.Count; i++)
        {
            propItems[i].SetActivatedState(i < productCfg.RewardsId.Length);
            if (i < productCfg.RewardsId.Length)
            {
                // RewardsCount is read at the same index as RewardsId, so it must have at least as
                // many entries or this throws. The text colour hex depends on the sub page.
                propItems[i].RefreshUI(productCfg.RewardsId[i], productCfg.RewardsCount[i], productCfg.Base.SubPageBelongs == StoreSubPageEnum.EverydayPack ? "#A3BCCA" : "#AEA8CF", 120);
            }
        }
    }

    private void UpdateWidth()
    {
        var rect = this.ui.transform as RectTransform;
        // FrameType is an int config value compared with the nested enum. Small sets the width to
        // 480; None, Big and any other value set it to 1012. Height is left unchanged.
        if (productCfg.FrameType == (int)DiscountFrameEnum.Small)
        {
            rect.sizeDelta = new Vector2(SmallFrameWidth, rect.sizeDelta.y);
        }
        else
        {
            rect.sizeDelta = new Vector2(BigFrameWidth, rect.sizeDelta.y);
        }
    }

    private void OnBtnClick()
    {
        bool isCanPurchaseOnSalePack = StoreCfgHelper.IsCanPurchaseOnSalePack(productCfg.ProductKey, productCfg.Base.SubPageBelongs ==StoreSubPageEnum.EverydayPack ? TimeCycle.Day : TimeCycle.Week);
        if (isCanPurchaseOnSalePack)
        {
            GameEntity.Store.Buy(productCfg.ProductKey, StorePriceEnum.None);
        }
    }

    private void OnSoldOutClick()
    {
        GameEntity.TipCtrl.Tip("Common_74");
    }

    /// <summary>
    /// Int values that FrameType in the config is matched against in UpdateWidth.
    /// </summary>
    public enum DiscountFrameEnum
    {
        None = 0,
        Small = 1,
        Big  = 2
    }
}
