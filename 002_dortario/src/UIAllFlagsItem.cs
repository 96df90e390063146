/*
 * Builds one UIOwnedFlagItem per configured flag under the grid content and keeps them keyed by
 * flag id, so the whole list or a single entry can be refreshed. Items are created one at a time
 * in OnAwake, each awaited before the next, so they follow the order of FlagCfgHelper.GetAllFlags.
 * Every refresh tells each item whether its id equals the UI selection in GameEntity.Flag, which
 * is read fresh on each access. Selection, equipped-flag and batch-unlock events redraw every
 * entry, while a single unlock only plays that entry's effect.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.PB;
using Spine.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIAllFlagsItem : UIElement
{
    [UIViewBinding] private uiUIAllFlagsItem ui;
    private int selectFlagId => GameEntity.Flag.UISelectFlagId;
    /// <summary>
    /// Keyed by flag id; Dictionary.Add throws if GetAllFlags returns the same id twice.
    /// </summary>
    private Dictionary<int, UIOwnedFlagItem> allFlags = new Dictionary<int, UIOwnedFlagItem>(); // 旗帜信息

    protected async override ETTask OnAwake()
    {
        await CreateOwnedFlagItems();
    }
    protected override void OnDestroy()
    {
        // Each created item is destroyed before the map is cleared, so no child element outlives
        // this list.
        foreach (var item in allFlags.Values)
        {
            item.Destroy();
        }
        allFlags.Clear();
    }

    #region Create
    private async ETTask CreateOwnedFlagItems()
    {
        int[] flagIdArr = FlagCfgHelper.GetAllFlags();
        for (int i = 0; i < flagIdArr.Length; i++)
        {
            int flagId = flagIdArr[i];
            // Awaiting inside the loop makes creation sequential, so children are parented under
            // Content in config order.
            await CreateOwnedFlagItem(flagId);
        }
    }

    private async ETTask CreateOwnedFlagItem(int flagId)
    {
        var item = await GameEntity.UICtrl.CreateElement<UIOwnedFlagItem>(ui.Content.transform, "Assets/ResBundles/Prefabs/UI/Explore/Flag/UIOwnedFlagItem.prefab");
        item.SetData(flagId);
        allFlags.Add(flagId, item);
    }
    #endregion


    /// <summary>
    /// * 更新旗帜背包 
    /// </summary>
    public void UpdateUI() 
    {
        foreach (var item in allFlags.Values)
        {
            item.UpdateUI(selectFlagId == item.FlagId);
        }
    }

    /// <summary>
    /// 更新指定旗帜的显示
    /// </summary> 
    private void UpdateOwnedFlagItemById(int flagId) 
    {
        UIOwnedFlagItem item = GetOwnedFlagItemById(flagId);
        if (item == null) return;
        item.UpdateUI(selectFlagId == item.FlagId);
    }

    /// <summary>
    /// * 刷新解锁旗帜的特效
    /// </summary> 
    private void ShowUnlockFlagEffect(int flagId) 
    {
        UIOwnedFlagItem item = GetOwnedFlagItemById(flagId);
        if (item == null)
            return;
        item.ShowUnlockFlagEffect(selectFlagId == flagId);        
    }

    /// <summary>
    /// 获取指定旗帜的条目
    /// </summary> 
    private UIOwnedFlagItem GetOwnedFlagItemById(int flagId)
    {
        // TryGetValue leaves item null for an unknown id, and both callers treat null as nothing
        // to do.
        allFlags.TryGetValue(flagId, out var item);
        return item;
    }

    #region 事件驱动
    [EventBinding("Flag_Unlock")]
    private void OnFlagUnlock(BaseEventArgs args)
    {
        // Only a single-int payload is handled; any other argument type makes this event do
        // nothing.
        if (args is EventArgsOne<int> data1) 
        {
            int flagId = data1.param1;
            ShowUnlockFlagEffect(flagId);
        }
    }

    [EventBinding("Flag_Unlock_Batch")]
    private void OnFlagUnlockBatch(BaseEventArgs args) 
    {
        UpdateUI();
    }

    [EventBinding("Flag_UISelectFlag_Change")]
    [EventBinding("Flag_UsingFlag_Change")]
    private void OnSelectFlagChange(BaseEventArgs args) 
    {
        UpdateUI();
    }
    #endregion

}
