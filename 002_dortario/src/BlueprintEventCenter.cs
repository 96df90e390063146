/*
 * Turns framework events about the blueprint system into UI windows, tips, data updates and config
 * cache refreshes. Handlers are found through EventBinding and SystemStatusEventBinding attributes
 * on private methods. The one stored value is the last income bonus from dressed gears. It is set
 * when terrain loading finishes and updated on each dress change, so every change tip can show the
 * difference from the previous value.
 */
using System.Collections.Generic;
using Dortario.Framework;
using Dortario.PB;

public class BlueprintEventCenter : MonoEventBinder
{
    /// <summary>
    /// Baseline for the dress-change delta; it stays 0 until a terrain load finishes.
    /// </summary>
    private double lastDressedGearIncomeAdditionPercent;
    /// <summary>
    /// Filters the system ids carried by an unlock event down to the eleven gear slot ids.
    /// </summary>
    private static readonly HashSet<SystemIDEnum> GearSlotIdSystemIDs = new() {
        SystemIDEnum.GearSlotId1, SystemIDEnum.GearSlotId2, SystemIDEnum.GearSlotId3, SystemIDEnum.GearSlotId4,
        SystemIDEnum.GearSlotId5, SystemIDEnum.GearSlotId6, SystemIDEnum.GearSlotId7, SystemIDEnum.GearSlotId8,
        SystemIDEnum.GearSlotId9, SystemIDEnum.GearSlotId10, SystemIDEnum.GearSlotId11
    };

    // 系统解锁
    [SystemStatusEventBinding(SystemIDEnum.Blueprint)]
    private void OnSystemUnlock(BaseEventArgs args)
    {
        GameEntity.ShopRankTask.InitCtrl();
    }

    // 制图店等级变更
    [EventBinding("Blueprint_ShopRank_Change")]
    private void OnShopRankChange(BaseEventArgs args)
    {
        GameEntity.ShopRankTask.InitCtrl();
        BlueprintCfgHelper.RefreshUnlockedGearCache();
    }

    // 分解装备返回弹框提示 经验和产业材料
    [EventBinding("Blueprint_Gear_Decompose")]
    private void OnGearDecompose(BaseEventArgs args)
    {
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.GetEXP);
        // param1 is not read; param2 is the experience gained and param3 is the stone count shown
        // in the result window.
        if (args is EventArgsThree<int, double, double> eventArgs)
        {
            var getExpCount = eventArgs.param2;
            var getStoneCount = eventArgs.param3;
            GameEntity.UICtrl.OpenWindow<UIBlueprintGearDecomposeResultWindow>(win =>
            {
                win.InitView(getExpCount, getStoneCount);
            });
        }
    }

    // 分解图纸返回弹框提示 获得随机图纸
    [EventBinding("Blueprint_Print_Decompose")]
    private void OnPrintDecompose(BaseEventArgs args)
    {
        if (args is EventArgsOne<double> eventArgs)
        {
            var getRandomPrintCount = eventArgs.param1;
            GameEntity.UICtrl.OpenWindow<UIPrintConvertResultWindow>(win =>
            {
                win.InitView(getRandomPrintCount);
            });
        }
    }

    // 打开装备细节UI - 合成时使用
    [EventBinding("Blueprint_Gear_Composite")]
    private void OnGearComposite(BaseEventArgs args)
    {
        // Exits without opening a window when the args have another shape or the gear uid is no
        // longer stored.
        if (args is not EventArgsOne<int> eventArgs) return;

        var gearUniqueId = eventArgs.param1;
        if (!GameEntity.DataCtrl.Blueprint.TryGetGearInfo(gearUniqueId, out var gearInfo))
        {
            return;
        }

        GameEntity.UICtrl.OpenWindow<UIGearDetailWindow>(win =>
        {
            win.InitView(gearInfo);
        });
    }

    // 解锁图纸装备槽
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId1)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId2)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId3)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId4)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId5)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId6)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId7)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId8)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId9)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId10)]
    [SystemStatusEventBinding(SystemIDEnum.GearSlotId11)]
    private void OnSlotId1Unlock(BaseEventArgs args)
    {
        // One unlock event can carry several system ids; each gear slot id among them is marked
        // for its unlock display, and the cache is refreshed once afterwards.
        if (args is EventArgsOne<SystemIDEnum[]> eventArgs)
        {
            foreach (SystemIDEnum systemID in eventArgs.param1)
            {
                if (GearSlotIdSystemIDs.Contains(systemID))
                {
                    AddNeedShowUnlockSlotIdBySystemID(systemID);
                }
            }
            BlueprintCfgHelper.RefreshUnlockedGearCache();
        }
    }

    private void AddNeedShowUnlockSlotIdBySystemID(SystemIDEnum systemID)
    {
        // System ids that the config cannot map to a slot id are skipped.
        if (!BlueprintCfgHelper.TryGetSlotIdBySystemID(systemID, out int slotId))
        {
            return;
        }
        GameEntity.DataCtrl.Blueprint.AddNeedShowUnlockSlotId(slotId);
    }

    // 地图加载完成，开始接收收益加成百分比变化回调
    [EventBinding("LoadTerrain_OnLoadDone")]
    private void OnTerrianLoadDone(BaseEventArgs args)
    {
        lastDressedGearIncomeAdditionPercent = BlueprintCfgHelper.GetDressedGearIncomeAdditionPercent();
    }

    // 图纸栏位状态改变 - 穿戴或取消穿戴
    [EventBinding("Blueprint_Gear_DressedChange")]
    private void OnGearDressedAndUndressed(BaseEventArgs args)
    {
        var curAddition = BlueprintCfgHelper.GetDressedGearIncomeAdditionPercent();
        // Example: baseline 10 and current 15 give changed = 5, so the tip shows 15 with +5 and 15
        // becomes the new baseline.
        var changed = curAddition - lastDressedGearIncomeAdditionPercent;
        lastDressedGearIncomeAdditionPercent = curAddition;
        GameEntity.TipCtrl.IncomeHoistTip(curAddition, changed);
    }
}
