/// <summary>
/// Extension methods that let a battle base-equipment row report data from its equipment type. Each
/// method resolves cfg.EquipId through EquipCfgHelper.GetEquipCfg and returns a single field of the
/// result. CanFireBullet instead defers to EquipCfgHelper.CanFireBullet. As a result, slot, icon,
/// name, type and bullet values come from EquipCfgHelper and not from the base row.
/// </summary>
public static class BaseEquipCfgExtend
{
    /// <summary>
    /// 获取装备对应的槽位
    /// </summary>
    public static EquipSlot Slot(this Data_BaseEquip cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).Slot;
    }

    public static string IconPath(this Data_BaseEquip cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).IconPath;
    }

    public static string Name(this Data_BaseEquip cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).Name;
    }

    public static AdventurerType AdventurerType(this Data_BaseEquip cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).AdventurerType;
    }

    public static WeaponType WeaponType(this Data_BaseEquip cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).WeaponType;
    }

    /// <summary>
    /// 获取装备的发射子弹表ID，如果不能发射子弹，会返回-1
    /// </summary>
    public static int BulletId(this Data_BaseEquip cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).BulletId;
    }

    /// <summary>
    /// 判断装备是否能发射子弹
    /// </summary>
    public static bool CanFireBullet(this Data_BaseEquip cfg)
    {
        return EquipCfgHelper.CanFireBullet(cfg.EquipId);
    }
}
