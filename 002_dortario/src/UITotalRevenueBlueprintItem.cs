/*
 * Lists every dressed gear of the Blueprint system, as long as that system is unlocked. The row
 * sits in a horizontal group. Gear elements are taken from a pool that grows on demand, and extra
 * ones are hidden. The row also shows the total income bonus text and the current shop level
 * against the level the current terrain needs. The Go button closes the window and switches the
 * main tab to the gear bag. Pooled gear elements belong to this row and are destroyed with it.
 */
using ET;
using Dortario.Framework;
using Dortario.PB;
using Sirenix.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UITotalRevenueBlueprintItem : UIElement
{
    [UIViewBinding]
    uiUITotalRevenueBlueprintItem ui;

    /// <summary>
    /// The pool only grows. Surplus items are hidden and reused on later refreshes instead of being
    /// destroyed.
    /// </summary>
    private List<UITotalRevenueBlueprintGearItem> gearItems = new List<UITotalRevenueBlueprintGearItem>();

    protected override async ETTask OnAwake()
    {
        this.ui.BtnGo.AddListener(OnClickGoBtn);
    }

    protected override void OnDestroy()
    {
        foreach (var item in gearItems)
        {
            item.Destroy();
        }
    }

    public async ETTask RefreshUI()
    {
        var isSystemUnlock = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Blueprint);
        this.ui.gameObject.SetActive(isSystemUnlock);
        if (!isSystemUnlock) { return; }
        
        var gearGroup = this.ui.GearGroup_HorizontalLayoutGroup.transform;

        var allDressedGear = GameEntity.DataCtrl.Blueprint.GetAllDressedGears().Values.ToList();
        // The shortfall is measured against the group's current child count. With 3 dressed gears
        // and 1 child, 2 items are created; a zero or negative result creates none.
        int needInstantiateCount = allDressedGear.Count - gearGroup.childCount;
        for (int i = 0; i < needInstantiateCount; i++)
        {
            // Each creation is awaited in turn, so items join the pool in creation order before
            // any of them is filled.
            var item = await GameEntity.UICtrl.CreateElement<UITotalRevenueBlueprintGearItem>(gearGroup.transform, "Assets/ResBundles/Prefabs/UI/TotalRevenue/UITotalRevenueBlueprintGearItem.prefab");
            gearItems.Add(item);
        }
        for (int i = 0; i < gearItems.Count; i++)
        {
            // An item stays active only while its index has a dressed gear. For example, with 4
            // pooled items and 2 gears, items 2 and 3 are hidden.
            gearItems[i].gameObject.SetActive(i < allDressedGear.Count);
            if (i < allDressedGear.Count)
            {
                // The dictionary values are passed as gear unique ids, in the dictionary's
                // enumeration order.
                gearItems[i].RefreshUI(allDressedGear[i]);
            }
        }

        this.ui.TotalRevenue.SetText(BlueprintCfgHelper.GetDressedGearIncomeAdditionPercentStr());
        // The layout is rebuilt now so the group's size reflects the items just shown or hidden in
        // this frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate(gearGroup as RectTransform);

        this.RefreshShopLv();
    }

    /// <summary>
    /// 刷新商店等级
    /// </summary>
    private void RefreshShopLv()
    {
        var curLv = GameEntity.DataCtrl.Blueprint.GetLv();
        this.ui.curLvTxt.SetText($"Lv.{curLv}");

        var needLv = TerrainCfgHelper.GetCurTerrainNeedShopLv();
        this.ui.needLvTxt.SetTextID("UITotalRevenueWindow_8",needLv);
        // The text is green when the current level meets or exceeds the required level and red
        // otherwise; for example, Lv.4 against a need of 5 is red.
        this.ui.needLvTxt.SetColor(ColorUtils.HexToColor(curLv >= needLv ? "17AE17" : "D73E3E"));
    }

    /// <summary>
    /// Closes this window first, then switches to the gear bag tab; if the tab is locked only the
    /// lock tip is shown.
    /// </summary>
    private void OnClickGoBtn()
    {
        GameEntity.UICtrl.CloseWindow<UITotalRevenueWindow>();

        MainTabEnum tabEnum = MainTabEnum.GearBag;
        if (!MainTabCfgHelper.IsTabUnlock(tabEnum))
        {
            GameEntity.TipCtrl.TabLockTip(tabEnum);
            return;
        }
        // SetTab is called only when the gear bag tab is not already current.
        if (!GameEntity.MainTab.CurrentTab.Equals(tabEnum))
        {
            GameEntity.MainTab.SetTab(tabEnum);
        }
    }
}
