/*
 * Shows one titled grid of chest products for a store sub-page config. Init creates a
 * UIStoreChestProductItem for each product, RefreshUI forwards to every one of them, and OnDestroy
 * destroys them.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class UIStoreChestGroupItem:UIElement
{
    [UIViewBinding]
    uiUIStoreChestGroupItem ui;

    StoreSubPageConfig subPageCfg;

    protected override async ETTask OnAwake()
    {
    }

    protected override void OnDestroy()
    {
        for (int i = 0; i < chestItems.Count; i++)
        {
            chestItems[i].Destroy();
        }
    }

    public async ETTask Init(StoreSubPageConfig subPageCfg)
    {
        this.subPageCfg = subPageCfg;
        var products = subPageCfg.GetAllProducts();
        ui.Title.SetTextID(subPageCfg.subPage.Name);
        for (int i = 0; i < products.Length; i++)
        {
            // Items are created and awaited one at a time, so the grid order follows the order of
            // GetAllProducts.
            var item = await GameEntity.UICtrl.CreateElement<UIStoreChestProductItem>(ui.ChestGroup.transform, "Assets/ResBundles/Prefabs/UI/Store/UIStoreChestProductItem.prefab");
            // `as` gives null for any product that is not a Data_StoreChest, and that null is what
            // Init then receives.
            var parseP = products[i] as Data_StoreChest;
            item.Init(parseP);
            chestItems.Add(item);
        }
        // Rebuilds the grid layout at once, so the group's rect size is current before the page
        // measures heights for jumping.
        LayoutRebuilder.ForceRebuildLayoutImmediate(ui.ChestGroup.transform as RectTransform);
    }

    public void RefreshUI()
    {
        foreach (var item in chestItems)
        {
            item.RefreshUI();
        }
    }

    List<UIStoreChestProductItem> chestItems = new List<UIStoreChestProductItem>();
}
