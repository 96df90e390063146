/*
 * Lets an int id call its config lookup directly, as in propId.GetPropType(), by forwarding each
 * call unchanged to a static helper class. The extensions add no caching, checking or conversion,
 * so results and failures for unknown ids are whatever the helpers give. Because every method
 * extends plain int, any int in scope can call any of them, and only the parameter name shows
 * which kind of id is expected.
 */
using System.Collections.Generic;
using Dortario.PB;

/// <summary>
/// Config look-ups on an id, as extension methods: each hands the id to its config helper.
/// </summary>
public static class IdCfgExtension
{
    // Props (GamePropCfgHelper)
    public static int[] GetPropParams(this int propId) => GamePropCfgHelper.GetPropParams(propId);
    public static GamePropsTypeEnum GetPropType(this int propId) => GamePropCfgHelper.GetPropType(propId);
    public static string GetPropsIconPath(this int propId) => GamePropCfgHelper.GetPropsIconPath(propId);

    // Rewards (RewardCfgHelper)
    public static Data_Reward GetCfgByID(this int rewardId) => RewardCfgHelper.GetCfgByID(rewardId);

    // Dropped / dressed equipment rows (BaseEquipCfgHelper)
    public static Data_BaseEquip GetEquipCfg(this int baseEquipId) => BaseEquipCfgHelper.GetEquipCfg(baseEquipId);
    public static string GetEquipName(this int baseEquipId) => BaseEquipCfgHelper.GetEquipName(baseEquipId);
    /// <summary>
    /// The level travels alongside the id, and the base equip id alone does not fix the level.
    /// </summary>
    public static EquipInfo GetEquipInfo(this int baseEquipId, int lv) => BaseEquipCfgHelper.GetEquipInfo(baseEquipId, lv);
    public static EquipQuality GetEquipQuality(this int baseEquipId) => BaseEquipCfgHelper.GetEquipQuality(baseEquipId);
    public static string GetEquipIconPath(this int baseEquipId) => BaseEquipCfgHelper.GetEquipIconPath(baseEquipId);

    // Equipment looks (EquipCfgHelper)
    public static Dictionary<EquipSpineSlot, string> GetSpritePaths(this int equipId) => EquipCfgHelper.GetSpritePaths(equipId);
    public static EquipSlot GetEquipSlot(this int equipId) => EquipCfgHelper.GetEquipSlot(equipId);

    // Role appearances (RoleCfgHelper)
    public static (string eye, string skin) GetRoleSkin(this int appearanceId) => RoleCfgHelper.GetRoleSkin(appearanceId);
    public static Dictionary<EquipSlot, int> GetRoleBaseEquipSpine(this int appearanceId) => RoleCfgHelper.GetRoleBaseEquipSpine(appearanceId);

    // Staff and gathering (EmployeeCfgHelper, GatheringPointCfgHelper)
    public static Data_Employee GetEmployeeCfg(this int employeeId) => EmployeeCfgHelper.GetEmployeeCfg(employeeId);
    public static Data_GatheringPoint GetGatheringPointCfg(this int gatheringPointId) => GatheringPointCfgHelper.GetGatheringPointCfg(gatheringPointId);
    public static Data_Rawmaterial GetRawmaterialCfg(this int rawmaterialId) => GatheringPointCfgHelper.GetRawmaterialCfg(rawmaterialId);

    // Easter reward backgrounds (EasterConfigHelper)
    public static string GetQualityBgByQuality(this int quality) => EasterConfigHelper.GetQualityBgByQuality(quality);
}
