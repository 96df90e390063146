/*
 * Shows the shop's level, experience progress, the player's role and a set of dressed gear slots,
 * and keeps them current through bound events. OnAwake wires the three buttons and awakes the
 * player and income sub-elements. It then builds one UIDressedGearItem per child of
 * DressedGearParents, keyed by slot id, and only after that calls UpdateUI. Each event redraws
 * just the affected piece: a level change redraws the name and slider, an experience change only
 * the slider, and a gear change one slot or all of them. OnDestroy tears down the sub-elements and
 * empties the slot dictionary.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIShopInfoWindow)]
public class UIShopInfoWindow : UIWindow
{
    [UIViewBinding] private uiUIShopInfoWindow ui;


    /// <summary>
    /// Read fresh on every access, so the name and slider use the current blueprint level rather
    /// than a cached one.
    /// </summary>
    private int lv => GameEntity.DataCtrl.Blueprint.GetLv();
    private readonly CommonPlayerItem playerItem = new CommonPlayerItem();
    private UIGearIncomeAdditionItem uiUIGearIncomeAdditionItem = new UIGearIncomeAdditionItem();

    /// <summary>
    /// Keyed by the configured slot id, not by child order; filled in InitDressedGearItems and
    /// emptied in ClearDressedGearItems.
    /// </summary>
    private Dictionary<int, UIDressedGearItem> dressedGearItems = new Dictionary<int, UIDressedGearItem>();

    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.BtnGoBuildGear.AddListener(BtnGoBuildGear);
        ui.btnBuildDetail.AddListener(BtnBuildDetail);
        await playerItem.Awake(ui.CommonPlayerItem.gameObject, this);
        await uiUIGearIncomeAdditionItem.Awake(ui.UIGearIncomeAdditionItem.gameObject, this);
        await InitDressedGearItems();
        UpdateUI();
    }

    protected override void OnDestroy()
    {
        playerItem.Destroy();
        uiUIGearIncomeAdditionItem.Destroy();
        ClearDressedGearItems();
    }

    private async ETTask InitDressedGearItems()
    {
        var slotIds = BlueprintCfgHelper.GetGearDressedSlotIds();
        var index = 0;
        // Children are paired with slotIds by position: the first child gets slotIds[0], the
        // second slotIds[1]. The prefab therefore needs no more children than there are configured
        // slot ids, or the indexer throws.
        foreach (Transform transChild in ui.DressedGearParents.transform)
        {
            var item = new UIDressedGearItem();
            // Each item is awaited before the next one starts, so the items are set up strictly in
            // child order.
            await item.Awake(transChild.gameObject, null);
            var slot = slotIds[index++];
            // A repeated slot id replaces the earlier entry for that key.
            this.dressedGearItems[slot] = item;
            item.Init(slot);
            item.UpdateUI();
        }
    }

    private void ClearDressedGearItems()
    {
        foreach (var item in this.dressedGearItems.Values)
        {
            item.Destroy();
        }

        this.dressedGearItems.Clear();
    }

    private void UpdateDressedGearItemBySlot(int slotId)
    {
        var imItem = GetDressedGearItemBySlot(slotId);
        imItem?.UpdateUI();
    }

    private UIDressedGearItem GetDressedGearItemBySlot(int slotId)
    {
        // On a missing slot the error is logged and null is returned, which
        // UpdateDressedGearItemBySlot absorbs through its null-conditional call.
        if (!this.dressedGearItems.TryGetValue(slotId, out var item))
        {
            Debug.LogError($"找不到SlotId为{slotId}的装备");
        }

        return item;
    }

    #region UI变化

    private void UpdateUI()
    {
        UpdateRole();
        UpdateName();
        UpdateSlider();
    }

    private void UpdateRole()
    {
        playerItem.UpdateSelfInfo();
    }

    private void UpdateName()
    {
        var shopName = BlueprintCfgHelper.GetShopLvName(lv);
        ui.txtShopLv.SetText($"Lv.{lv} {shopName}");
    }

    private void UpdateSlider()
    {
        var curExp = GameEntity.DataCtrl.Blueprint.GetExp();
        // With curExp 250 and toUpgradeExp 1000, the text shows the two formatted amounts joined
        // by a slash and the slider gets 0.25. The 1f factor forces float division so the fraction
        // is not truncated to 0.
        long toUpgradeExp = BlueprintCfgHelper.GetShopLvUpgradeNeedExp(lv);
        var currNumStr = UnitUtils.ConvertCurrencyFormatDynamic(curExp);
        var totalNumStr = UnitUtils.ConvertCurrencyFormatDynamic(toUpgradeExp);
        ui.txtProgress.SetText(currNumStr + "/" + totalNumStr);
        ui.Slider.SetValue((curExp * 1f) / toUpgradeExp);
    }

    #region 点击

    //前往搭建装备
    private void BtnGoBuildGear()
    {
        // Closes this window first, then switches the main tab to the gear bag.
        ToCloseWindow();
        GameEntity.MainTab.SetTab(MainTabEnum.GearBag);
    }

    //搭建详情
    private void BtnBuildDetail()
    {
        GameEntity.UICtrl.OpenWindow<UIBuildGearTipWindow>();
    }

    #endregion

    #region 事件

    [EventBinding(GameEventDefines.Blueprint_ShopLv_Change)] //店铺等级变化
    private void OnShopLvChange(BaseEventArgs args)
    {
        UpdateName();
        UpdateSlider();
    }

    [EventBinding(GameEventDefines.Blueprint_ShopExp_Change)] //店铺经验变化
    private void OnShopExpChange(BaseEventArgs args)
    {
        UpdateSlider();
    }

    [EventBinding(GameEventDefines.Player_Role_Change)]
    private void OnPlayerRoleChange(BaseEventArgs args)
    {
        UpdateRole();
    }

    [EventBinding(GameEventDefines.Blueprint_Gear_DressedChange)]
    private void OnDressedGearChange(BaseEventArgs args)
    {
        // A single int payload names the slot that changed; any other argument type falls back to
        // refreshing every slot.
        var info = args as EventArgsOne<int>;
        if (info != null)
        {
            UpdateDressedGearItemBySlot(info.param1);
        }
        else
        {
            foreach (var value in this.dressedGearItems.Values)
            {
                value.UpdateUI();
            }
        }
    }

    [EventBinding(GameEventDefines.Event_MainTerrain_Change)]
    private void OnTeerainChange(BaseEventArgs args)
    {
        // A terrain change can affect any slot, so every item redraws.
        foreach (var value in this.dressedGearItems.Values)
        {
            value.UpdateUI();
        }
    }

    #endregion

    #endregion
}
