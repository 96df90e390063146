/*
 * Lets the player step through shop ranks with left and right arrows. For the displayed rank it
 * shows the name, the level cap, the next rank's cap, the offline-hour and income bonuses, the
 * level range covered, and the gears that rank unlocks. The displayed rank starts at the player's
 * current rank and lives in CurDispRank, whose setter rejects values outside 1..max rank and
 * otherwise calls RefreshUI. RefreshUI updates the rank text, then the arrow visibility, then the
 * gear list, which is filled asynchronously from a reusable pool of item elements.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using ET;


public class UIBlueprintRankPromotionInfoItem : UIElement
{
    [UIViewBindingAttribute]
    uiUIBlueprintRankPromotionInfoItem ui;

    int _curDispRank;
    /// <summary>
    /// Out-of-range values are dropped silently, so an arrow press past rank 1 or the max rank
    /// changes nothing; an accepted value refreshes the whole element.
    /// </summary>
    int CurDispRank 
    {
        get => _curDispRank; 
        set {
            if (value > BlueprintCfgHelper.GetMaxShopRank())
            {
                return;
            }
            if(value < 1)
            {
                return;
            }
            _curDispRank = value;
            RefreshUI();
        }
    }
    int CurRank => GameEntity.DataCtrl.Blueprint.GetRank();
    int CurLv => GameEntity.DataCtrl.Blueprint.GetLv();

    protected override async ETTask OnAwake()
    {
        SetDispRank2Default();
        ui.LeftArrowBtn.AddListener(() =>
        {
            CurDispRank--;
        });
        ui.RightArrowBtn.AddListener(() =>
        {
            CurDispRank++;
        });
    }
    protected override void OnDestroy()
    {
        // Destroys every pooled gear item and empties the pool.
        unlockGearItems.ForEach(item =>
        {
            item.Destroy();
        });
        unlockGearItems.Clear();
    }
    public void RefreshUI()
    {
        RefreshDispRank();
        RefreshArrow();
        RefreshUnlockGears();
    }

    void RefreshDispRank()
    {
        var data = GameEntity.DataCtrl.Blueprint;
        // lv holds a rank number here, not a player level.
        int lv = CurDispRank;

        //显示的档位
        var cur = BlueprintCfgHelper.GetShopRankCfg(lv );
        if (cur == null)
        {
            return;
        }

        //展示下一个档位.
        Data_Shop_Rank into = null;
        // At max rank into stays null, and the arrow and next-cap text are hidden below.
        if (!BlueprintCfgHelper.IsShopRankMax(lv)) {
            into = BlueprintCfgHelper.GetShopRankCfg(lv + 1);
        }
        //上个等级.为等级下限来展示.
        int beforeRangeLv = 1;
        // Example: if rank 2 has LvLimit 20 and rank 3 has LvLimit 40, displaying rank 3 shows the
        // range Lv.21-Lv.40; rank 1 always starts at Lv.1.
        if (lv != 1)
        {
            var beforeRankCfg = BlueprintCfgHelper.GetShopRankCfg(lv -1);
            beforeRangeLv = beforeRankCfg.LvLimit + 1;
        }


        ui.CurrRankName.SetTextID(cur.Name);
        ui.txtLvLimit.SetText($"Lv.{cur.LvLimit}");


        if (into != null) {
            ui.ArrowIcon.gameObject.SetActive(true);
            ui.txtLvLimit_1.gameObject.SetActive(true);
            ui.txtLvLimit_1.SetText($"Lv.{into.LvLimit}");
        }
        else {
            ui.ArrowIcon.gameObject.SetActive(false);
            ui.txtLvLimit_1.gameObject.SetActive(false);
        }

        ui.Buff1Num.SetText($"+{cur.OfflineHoursAddition}H");
        // The income bonus is rounded to two decimals, e.g. 12.3456 shows as "+12.35%".
        ui.Buff2Num.SetText($"+{Math.Round(cur.IncomePercentAddition, 2)}%");

        ui.txtBuildGearLvRange.SetTextID("UIBlueprintRankPromotionWindow_8", $" Lv.{beforeRangeLv}-Lv.{cur.LvLimit}");
    }

    void RefreshArrow()
    {
        //未达到上限可以往右边滑动.
        ui.LeftArrowBtn.SetActive(_curDispRank != 1);
        // Reads the backing field, which holds the same value as CurDispRank.
        ui.RightArrowBtn.SetActive(!BlueprintCfgHelper.IsShopRankMax(_curDispRank));
    }

    List<UIUnlockGearItem> unlockGearItems = new List<UIUnlockGearItem>();
    void RefreshUnlockGears()
    {
        RefreshUnlockGears_Async().Coroutine();
    }

    async ETTask RefreshUnlockGears_Async()
    {
        var gears = BlueprintCfgHelper.GetUnlockedGearsByRank(CurDispRank);
        // The pool only grows: items are created for the shortfall and never destroyed here.
        // Surplus items are deactivated in the loop below, e.g. 5 items and 3 gears leaves items 3
        // and 4 inactive.
        if(gears.Count > unlockGearItems.Count){
            var loadNum = gears.Count - unlockGearItems.Count;
            for (int i = 0; i < loadNum; i++)
            {
                // Each creation is awaited in turn, so items are appended in the order they are
                // created.
                var item = await GameEntity.UICtrl.CreateElement<UIUnlockGearItem>(ui.UnlockGearParents_ContentSizeFitter.transform, "Assets/ResBundles/Prefabs/UI/BlueprintAndGear/UIUnlockGearItem.prefab", this);
                unlockGearItems.Add(item);
            }
        }
        for (int i = 0; i < unlockGearItems.Count; i++)
        {
            var item = unlockGearItems[i];
            if(i < gears.Count)
            {
                item.SetActivatedState(true);
                item.InitView(gears[i]);
            }
            else
            {
                item.SetActivatedState(false);
            }
        }
        // Scrolls the gear list back to its start after each fill.
        ui.UnlockGearsSV.normalizedPosition = new Vector2(0, 0);
    }

    /// <summary>
    /// Writes the backing field directly, so unlike the property it neither range-checks nor
    /// refreshes; RefreshUI must be called afterwards to show the change.
    /// </summary>
    public void SetDispRank2Default()
    {
        _curDispRank = GameEntity.DataCtrl.Blueprint.GetRank();
    }

}
