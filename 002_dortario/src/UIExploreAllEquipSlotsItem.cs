/*
 * Builds one equipment slot widget for each child of this object, keyed by equipment slot. When
 * the equip-change event names a slot, the matching widget is refreshed and animated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
public class UIExploreAllEquipSlotsItem : UIElement
{
    [UIViewBinding] private uiUIExploreAllEquipSlotsItem ui;

    /// <summary>
    /// Filled once in OnAwake, with one entry per child; each key is an EquipSlot value.
    /// </summary>
    private Dictionary<EquipSlot, UIEquipSlotItem> equipItems = new();

    protected override async ETTask OnAwake()
    {
        Array slotValues = Enum.GetValues(typeof(EquipSlot));
        // Starts at 1, so the enum's first value gets no widget: child 0 maps to the value at
        // index 1, child 1 to index 2, and so on. There must be fewer children than enum values,
        // or GetValue throws.
        int index = 1;
        foreach (Transform item in transform)
        {
            UIEquipSlotItem uiEquipSlotItem = new UIEquipSlotItem();
            await uiEquipSlotItem.Awake(item.gameObject);
            EquipSlot slot = (EquipSlot)slotValues.GetValue(index++);
            equipItems.Add(slot, uiEquipSlotItem);
            uiEquipSlotItem.Init(slot);
        }
    }

    protected override void OnDestroy()
    {
        foreach (var item in equipItems.Values)
        {
            item.Destroy();
        }

        equipItems.Clear();
    }

    private void UpdateEquipSlotItem(EquipSlot slot)
    {
        UIEquipSlotItem uiEquipSlotItem = GetEquipSlotItemBySlot(slot);
        if (uiEquipSlotItem == null) return;
        uiEquipSlotItem.UpdateUI();
        uiEquipSlotItem.PlayAnim();
    }
    
    private UIEquipSlotItem GetEquipSlotItemBySlot(EquipSlot slot)
    {
        if (equipItems.ContainsKey(slot))
        {
            return equipItems[slot];
        }
        // An unmapped slot logs an error and yields null, which UpdateEquipSlotItem treats as
        // nothing to refresh.
        Debug.LogError($"没有Slot为{slot}的UIEquipSlotItem预制体");
        return null;
    }

    [EventBinding(GameEventDefines.Equip_SlotEquip_Change)]
    private void OnEquipChange(BaseEventArgs args)
    {
        if (args is EventArgsOne<EquipSlot> eventArgs)
        {
            EquipSlot slot = eventArgs.param1;
            UpdateEquipSlotItem(slot);
        }
    }
}
