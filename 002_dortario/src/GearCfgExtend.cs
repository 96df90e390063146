/// <summary>
/// Extension methods that give a Data_Gear row the adventurer type, equipment slot, name and icon
/// path of its equipment by passing its EquipId to EquipCfgHelper, so each call looks the value up
/// again rather than storing it on the gear row.
/// </summary>
public static class GearCfgExtend
{
    /// <summary>
    /// EquipID对应的档案名称
    /// </summary>
    public static AdventurerType AdventurerType(this Data_Gear gearCfg)
    {
        return EquipCfgHelper.GetEquipAdventurerType(gearCfg.EquipId);
    }

    /// <summary>
    /// 装备栏位
    /// </summary>
    public static EquipSlot Slot(this Data_Gear gearCfg)
    {
        return EquipCfgHelper.GetEquipSlot(gearCfg.EquipId);
    }

    /// <summary>
    /// 装备名称
    /// </summary>
    public static string Name(this Data_Gear gearCfg)
    {
        return EquipCfgHelper.GetEquipName(gearCfg.EquipId);
    }

    /// <summary>
    /// 装备图标
    /// </summary>
    public static string IconPath(this Data_Gear gearCfg)
    {
        return EquipCfgHelper.GetEquipIconPath(gearCfg.EquipId);
    }
}
