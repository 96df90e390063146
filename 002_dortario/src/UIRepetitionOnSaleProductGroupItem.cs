/*
 * Manages one row of on-sale product cards for a single group. RefreshUI grows a pool of product
 * elements to fit the list. It fills one element per product and hides the spare ones and any
 * whose unlock system is still locked. Finally it hides the whole row when none of its children
 * remain active. Pooled elements are reused across refreshes and destroyed with the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Coffee.UIEffects;

public class UIRepetitionOnSaleProductGroupItem : UIElement
{
    #region 脚本工具生成的代码

    [UIViewBinding] private uiUIRepetitionOnSaleProductGroupItem ui;

    #endregion

    /// <summary>
    /// The pool only grows. Spare entries are hidden rather than destroyed until OnDestroy.
    /// </summary>
    private List<UIRepetitionOnSaleProductItem> productItems = new List<UIRepetitionOnSaleProductItem>();

    protected override async ETTask OnAwake()
    {

    }

    protected override void OnDestroy()
    {
        productItems.ForEach(d => d.Destroy());
        productItems.Clear();
    }

    public async ETTask RefreshUI(List<Data_StoreRepetition_OnSale> products)
    {
        // This is zero or negative when the pool is already big enough, and then the loop does not
        // run. For example, 2 pooled items and 4 products creates 2 more, one awaited after
        // another.
        int needCreateCount = products.Count - productItems.Count;
        for (int i = 0; i < needCreateCount; i++)
        {
            var item = await GameEntity.UICtrl.CreateElement<UIRepetitionOnSaleProductItem>(this.transform, "Assets/ResBundles/Prefabs/UI/Store/UIRepetitionOnSaleProductItem.prefab", null);
            productItems.Add(item);
        }

        for (int i = 0; i < productItems.Count; i++)
        {
            productItems[i].SetActivatedState(i < products.Count);
            if (i < products.Count)
            {
                productItems[i].RefreshUI(products[i]);
                // Locked products are still filled, then hidden. The check below therefore counts
                // them as inactive.
                if (!GameEntity.SystemCtrl.IsSystemUnlock(products[i].SystemUnlockID))
                {
                    productItems[i].SetActivatedState(false);
                }
            }
        }
        // activeSelf is tested on every transform child, not only pooled items. The row stays
        // visible if any child object at all is active.
        SetActivatedState(!AreAllChildrenInactive(this.gameObject));
        // Rebuilds the layout right away so the row's size matches the cards that are now visible.
        LayoutRebuilder.ForceRebuildLayoutImmediate(this.ui.transform as RectTransform);
    }

    bool AreAllChildrenInactive(GameObject parent)
    {
        // 遍历父物体的所有子物体
        foreach (Transform child in parent.transform)
        {
            // 如果找到一个激活的子物体，则返回false
            if (child.gameObject.activeSelf)
            {
                return false;
            }
        }
        // 如果没有找到激活的子物体，则返回true
        return true;
    }
}
