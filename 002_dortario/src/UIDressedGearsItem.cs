/*
 * Builds one UIDressedGearItem per dressed gear slot from this element's child transforms and
 * keeps them keyed by slot id. It first caches the highest-income gear per slot from
 * BlueprintCfgHelper, then creates the items. Each item gets IsAnyGearIncomeHigherThanDressed,
 * which reads that cache, as its callback. The cache is reloaded on RefreshUI and when owned gear
 * changes. Event handlers for dressing, dressed-gear changes, highlighting and terrain changes
 * find one item by slot id or gear unique id, or loop over all items. OnDestroy tears every item
 * down.
 */
using System.Collections.Generic;
using System;
using Dortario.Framework;
using ET;
using Dortario.PB;
using DG.Tweening;

public class UIDressedGearsItem : UIElement
{
    [UIViewBinding]
    private uiUIDressedGearsItem ui;
    
    /// <summary>
    /// Slot id to its item view; filled in InitDressedGearItems and emptied in
    /// ClearDressedGearItems.
    /// </summary>
    private Dictionary<int, UIDressedGearItem> dressedGearItems = new Dictionary<int, UIDressedGearItem>();

    // 每个装备格子上最高收益的装备, 每次增加装备时更新
    private Dictionary<int, GearInfo> highestIncomeGearEachSlotId = new Dictionary<int, GearInfo>();
    
    protected override async ETTask OnAwake()
    {
        // The cache is filled before any item is built, so the callback handed to the items has
        // data from its first call.
        SetHighestIncomeGearData();
        await InitDressedGearItems();
    }

    protected override void OnDestroy()
    {
        ClearDressedGearItems();
    }

    /// <summary>
    /// 刷新UI
    /// </summary>
    public async ETTask RefreshUI()
    {
        // Only the cache is reloaded here; the item views are not redrawn until UpdateUI is called
        // on them.
        SetHighestIncomeGearData();
    }

    /// <summary>
    /// 设置每个槽位最高收益的装备数据
    /// </summary>
    private void SetHighestIncomeGearData()
    {
        // The whole dictionary is replaced, not edited, and items see the new data through the
        // method reference they hold.
        highestIncomeGearEachSlotId = BlueprintCfgHelper.GetHighestIncomeGearForEachSlotId();
    }

    /// <summary>
    /// 初始化装备槽位的装备
    /// </summary>
    private async ETTask InitDressedGearItems()
    {
        // Children are paired with slot ids by position: the nth child gets slotIds[n]. There must
        // be at least as many slot ids as children, or indexing throws.
        var slotIds = BlueprintCfgHelper.GetGearDressedSlotIds();
        int index = 0;
        foreach (UnityEngine.Transform child in ui.transform)
        {
            var item = new UIDressedGearItem();
            // Awaited one child at a time, and before Init, so each item's view is bound before it
            // is set up and drawn.
            await item.Awake(child.gameObject);
            int slotId = slotIds[index++];
            dressedGearItems[slotId] = item;
            item.Init(slotId);
            // Passed as a method group, so the item can ask at any later time with its own slot id
            // and gear.
            item.SetIsAnyGearIncomeHigherThanDressed(IsAnyGearIncomeHigherThanDressed);
            item.UpdateUI();
        }
    }
    
    /// <summary>
    /// 清理装备UI
    /// </summary>
    private void ClearDressedGearItems()
    {
        foreach (var item in dressedGearItems.Values)
        {
            item.Destroy();
        }
        dressedGearItems.Clear();
    }
    
    /// <summary>
    /// 更新指定槽位的装备UI
    /// </summary>
    /// <param name="slotId"></param>
    private void UpdateDressedGearItemBySlot(int slotId)
    {
        // On an unknown slot the lookup logs an error and returns null, and the null-conditional
        // skips the update.
        GetDressedGearItemBySlot(slotId)?.UpdateUI();
    }
    
    /// <summary>
    /// 指定槽位播放特效
    /// </summary>
    /// <param name="slotId"></param>
    private void ShineDressedGearItemBySlot(int slotId)
    {
        GetDressedGearItemBySlot(slotId)?.ShowLightAniAndTip();
    }

    /// <summary>
    /// 获取指定槽位中装备的UI
    /// </summary>
    private UIDressedGearItem GetDressedGearItemBySlot(int slotId)
    {
        // On a miss, item is left at its default null, so the error is logged and null is returned
        // to the caller.
        if (!dressedGearItems.TryGetValue(slotId, out var item))
        {
            UnityEngine.Debug.LogError($"找不到SlotId为{slotId}的装备");
        }
        return item;
    }

    /// <summary>
    /// 判断是否该槽位最高收益的装备高于已装备装备
    /// </summary>
    /// <param name="slotId"></param>
    /// <param name="gearInfo"></param>
    /// <returns></returns>
    private bool IsAnyGearIncomeHigherThanDressed(int slotId, GearInfo? gearInfo)
    {
        // Example: a slot missing from the cache gives false, a cached slot with null gearInfo
        // (nothing dressed) gives true, and otherwise the cached gear's income is compared with
        // the dressed one.
        if (highestIncomeGearEachSlotId.TryGetValue(slotId, out var info))
        {
            if (gearInfo == null)
            {
                return true;
            }
            return info.IsIncomeHigherThan(gearInfo.Value);
        }
        return false;
    }
    
    /// <summary>
    /// 找到对应GearUniqueId的UIDressedGearItem
    /// </summary>
    /// <param name="gearUniqueId"></param>
    /// <returns></returns>
    private UIDressedGearItem GetDressedGearItemByGearUniqueId(int gearUniqueId)
    {
        // Linear scan over the slots; slots with no gear are skipped, and null is returned when no
        // slot holds that unique id.
        foreach (var item in dressedGearItems.Values)
        {
            if (item.GearInfo == null || item.GearInfo.Value.UniqueId != gearUniqueId)
            {
                continue;
            }

            return item;
        }
        return null;
    }
    
    /// <summary>
    /// 穿戴装备改变
    /// </summary>
    [EventBinding(GameEventDefines.Blueprint_Gear_DressedChange)]
    private void OnDressedGearChange(BaseEventArgs args)
    {
        // EventArgsOne<int> carries one slot id; any other argument type, or null, is treated as a
        // change to all slots.
        var msg = args as EventArgsOne<int>;
        //指定槽位变更
        if (msg != null)
        {
            int slotId = msg.param1;
            UpdateDressedGearItemBySlot(slotId);
        }
        //全局变更
        else
        {
            foreach (var item in dressedGearItems.Values)
            {
                item.UpdateUI();
            }
        }
    }
    
    /// <summary>
    /// 穿戴装备
    /// </summary>
    [EventBinding(GameEventDefines.Blueprint_Gear_Dress)]
    private void OnGearDressed(BaseEventArgs args)
    {
        var msg = args as EventArgsOne<int>;
        if (msg != null)
        {
            int gearUniqueId = msg.param1;
            // Null when no slot currently holds that gear, in which case no glow plays.
            var item = GetDressedGearItemByGearUniqueId(gearUniqueId);
            item?.PlayGlowAnim();
        }
    }

    /// <summary>
    /// 拥有的装备变化
    /// </summary>
    [EventBinding(GameEventDefines.Blueprint_Gear_OwnedChange)]
    private void OnGearOwnedChange(BaseEventArgs args)
    {
        // Only the income cache is reloaded; items are not redrawn by this event.
        SetHighestIncomeGearData();
    }

    /// <summary>
    /// 新图纸高亮
    /// </summary>
    [EventBinding(GameEventDefines.Blueprint_ShineGearAndSlot)]
    private void OnNeedShine(BaseEventArgs args)
    {
        var msg = args as EventArgsOne<int>;
        if (msg != null)
        {
            int slotId = msg.param1;
            ShineDressedGearItemBySlot(slotId);
        }
    }
    
    /// <summary>
    /// 切换地区
    /// </summary>
    [EventBinding(GameEventDefines.Event_MainTerrain_Change)]
    private void OnTeerainChange(BaseEventArgs args)
    {
        // Every slot is redrawn on a terrain change.
        foreach (var target in dressedGearItems.Values)
        {
            target.UpdateUI();
        }
    }
}
