/*
 * Extension methods that give a Data_Product's adventurer type, icon path and name by reading the
 * equipment config found through its EquipId.
 */
using Dortario.Framework;
/// <summary>
/// 道具物品配置项扩展
/// </summary>
public static class DeviceCfgExtend
{
    /// <summary>
    /// 冒险者的类型
    /// </summary>
    public static AdventurerType AdventurerType(this Data_Product cfg)
    {
        // Each extension repeats the GetEquipCfg lookup, so reading three properties costs three
        // lookups.
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).AdventurerType;
    }
    /// <summary>
    /// 图标资源路径
    /// </summary>
    public static string IconPath(this Data_Product cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).IconPath;
    }
    /// <summary>
    /// 名字
    /// </summary>
    public static string Name(this Data_Product cfg)
    {
        return EquipCfgHelper.GetEquipCfg(cfg.EquipId).Name;
    }

   
}
