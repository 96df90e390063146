using System.Collections.Generic;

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
    public static EquipInfo GetEquipInfo(this int baseEquipId, int lv) => BaseEquipCfgHelper.GetEquipInfo(baseEquipId, lv);

    // Equipment looks (EquipCfgHelper)
    public static Dictionary<EquipSpineSlot, string> GetSpritePaths(this int equipId) => EquipCfgHelper.GetSpritePaths(equipId);
    public static EquipSlot GetEquipSlot(this int equipId) => EquipCfgHelper.GetEquipSlot(equipId);

    // Gathering points (GatheringPointCfgHelper)
    public static Data_GatheringPoint GetGatheringPointCfg(this int gatheringPointId) => GatheringPointCfgHelper.GetGatheringPointCfg(gatheringPointId);
}
