/// <summary>
/// Values are not in declaration order: Avatar is 8 and the blueprint subtypes are 41 and 42.
/// </summary>
public enum RewardTypeEnum
{
    GameProps = 1,//道具
    Coach = 2,//教练
    Blueprint = 4,//图纸
    TacticalEquip = 6,//战术设备
    Pet = 7,//宠物
    Blueprint_DynamicLv = 41,//图纸类型--指定等级的1级图纸
    Blueprint_Random = 42,//图纸类型--指定等级的随机图纸
    Avatar = 8,//角色
    TaskToken,
    ServerGlobalGift,
    SkinFragment,
    HeroCoin,
    CommanderSkinFragment,
    Effect,
    GameAuthority,
}
