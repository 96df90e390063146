/*
 * Value types that describe an equipped item by slot, base id and level, plus extension methods
 * that pass the id and level to BaseEquipCfgHelper for battle info or full equipment info. As
 * structs they are copied on assignment, so changing a copy leaves the original unchanged.
 */
using Dortario.PB;
using UnityEngine;

/// <summary>
/// Pairs slot data with the battle info computed for it.
/// </summary>
public struct EquipInfo
{
    public EquipSlotInfo slotInfo;
    public BattleInfo battleInfo;

    public EquipInfo(EquipSlotInfo slotInfo, BattleInfo battleInfo)
    {
        this.slotInfo = slotInfo;
        this.battleInfo = battleInfo;
    }
}

public struct EquipSlotInfo
{
    public EquipSlot Slot;
    public int BaseEquipId;
    public int Lv;

    public EquipSlotInfo(EquipSlot slot, int baseEquipId, int lv)
    {
        Slot = slot;
        BaseEquipId = baseEquipId;
        Lv = lv;
    }
}

public static class EquipSlotInfoExtend
{
    public static BattleInfo GetBattleInfo(this EquipSlotInfo slotInfo)
    {
        return BaseEquipCfgHelper.GetEquipBattleInfo(slotInfo.BaseEquipId, slotInfo.Lv);
    }

    public static EquipInfo GetEquipInfo(this EquipSlotInfo slotInfo)
    {
        return BaseEquipCfgHelper.GetEquipInfo(slotInfo.BaseEquipId, slotInfo.Lv);
    }
}
