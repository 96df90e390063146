/*
 * Store section that shows a title and a grid of consumable product items for one sub-page config.
 * RefreshUI reuses the items it already owns and creates only the missing ones, awaiting each
 * creation in turn. Surplus items are deactivated rather than destroyed. All pooled items are
 * destroyed together in OnDestroy.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreSubTagItem : UIElement
{
    [UIViewBinding] private uiUIStoreSubTagItem ui;
    /// <summary>
    /// Valid only after RefreshUI has stored a config.
    /// </summary>
    public StoreSubPageEnum Id => subPageCfg.Id;
    private StoreSubPageConfig subPageCfg;
    /// <summary>
    /// Grows across refreshes and never shrinks, so a later config with fewer products reuses these
    /// items and hides the rest.
    /// </summary>
    private List<UIStoreConsumableProductItem> productItems = new List<UIStoreConsumableProductItem>();

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        productItems.ForEach(
            (d) =>
            {
                d.Destroy();
                return;
            }
        );
    }

    public async ETTask RefreshUI(StoreSubPageConfig subPageCfg)
    {
        this.subPageCfg = subPageCfg;
        var allProducts = subPageCfg.GetAllProducts();
        ui.Title.SetText(StoreCfgHelper.GetStoreSubPageTitle(subPageCfg.subPage.Id));
        var productGroup = ui.ProductGroup.transform;
        // Becomes zero or negative when the pool is already large enough, and then the loop
        // creates nothing. Example: 5 products and 3 pooled items create 2 more.
        var needCreateCount = allProducts.Length - productItems.Count;
        for (var i = 0; i < needCreateCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIStoreConsumableProductItem>(productGroup,
                GetPrefabPath(subPageCfg.subPage.Id),
                null);
            productItems.Add(item);
        }

        for (var i = 0; i < productItems.Count; i++)
        {
            productItems[i].SetActivatedState(i < allProducts.Length);
            if (i < allProducts.Length)
            {
                productItems[i].RefreshUI(allProducts[i], subPageCfg.subPage.Id);
            }
        }

        CheckGridCellSize(subPageCfg.subPage.Id);

        // The inner grid is rebuilt first, so the outer rebuild sees its new size.
        LayoutRebuilder.ForceRebuildLayoutImmediate(productGroup as RectTransform);
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.transform as RectTransform);
    }

    /// <summary>
    /// ActivityChest, ActivityCoin and Consumables each have their own prefab. Every other sub-page
    /// shares the "Item2" prefab.
    /// </summary>
    private string GetPrefabPath(StoreSubPageEnum subPageEnum)
    {
        var path = @"Assets/ResBundles/Prefabs/UI/Store/UIStoreConsumableProductItem1.prefab";
        if (subPageEnum == StoreSubPageEnum.ActivityChest)
        {
            path = "Assets/ResBundles/Prefabs/UI/Store/UIStoreConsumableProductItemInOperationBox.prefab";
        } else if (subPageEnum == StoreSubPageEnum.ActivityCoin)
        {
            path = @"Assets/ResBundles/Prefabs/UI/Store/UIStoreConsumableProductItem3.prefab";
        } else if (subPageEnum != StoreSubPageEnum.Consumables)
            path = @"Assets/ResBundles/Prefabs/UI/Store/UIStoreConsumableProductItem2.prefab";

        return path;
    }

    private void CheckGridCellSize(StoreSubPageEnum subPageEnum) {
        if (subPageEnum == StoreSubPageEnum.ActivityChest) {
            // Chest items use a taller cell than every other sub-page.
            ui.ProductGroup.cellSize = new Vector2(332, 590);
        } else {
            ui.ProductGroup.cellSize = new Vector2(332, 480);
        }
    }
}
