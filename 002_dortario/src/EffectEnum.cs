/*
 * Visual effect kinds; None, fixed and role-glow take 0 to 2 and the remaining ones start at 59.
 */
using Dortario;

/// <summary>
/// 特效类型
/// </summary>
public enum EffectEnum
{
    [EnumName("无")]
    None = 0,

    [EnumName("固定")]
    Fix = 1,

    [EnumName("角色光效")]
    RoleGlow = 2,

    [EnumName("Smoke_1")]
    Smoke_2 = 59,

    [EnumName("金币爆炸")]
    CoinsBlast = 60,

    [EnumName("掉落物")]
    DropItem = 61,

    [EnumName("敌人掉血_默认")]
    Hit_Default = 62,

    [EnumName("流血")]
    Blood = 63,

    [EnumName("加工器增产")]
    ProcessingMultiplier = 64,

    [EnumName("金光")]
    GoldLight = 65,

    [EnumName("敌人掉血_大")]
    Hit_Bomb = 66,

    [EnumName("神树出现")]
    FlowerGodShowUp = 67,

    [EnumName("生产装置升级")]
    DeviceUpgrade = 68,
    /// <summary>
    /// These five unlabeled effects continue from 68 as 69 through 73.
    /// </summary>
    HarvestAppleEffect,
    Dust_21,
    GuideFade,
    Archer_Attack,
    Bear_Trail,
}
