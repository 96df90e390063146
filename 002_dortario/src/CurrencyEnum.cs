/*
 * Currency and ticket kinds numbered 1 to 14, plus event currencies starting at 901; None marks no
 * currency.
 */
using Dortario;

public enum CurrencyEnum
{
    [EnumName("默认")]
    None = 0,

    [EnumName("金币")]
    Coin = 1,

    [EnumName("钻石")]
    Diamond = 2,

    [EnumName("铲子")]
    Shovel = 3,

    [EnumName("跳过广告券")]
    SkipADTicket = 4,

    [EnumName("战术装置券")]
    TacticalEquipTicket = 5,

    [EnumName("宠物券")]
    PetTicket = 6,

    [EnumName("竞技场券")]
    ArenaTicket = 7,

    [EnumName("角色券")]
    RoleTicket = 8,

    [EnumName("宠物骨头")]
    PetBone = 9,

    [EnumName("丝线")]
    Thread = 10,

    [EnumName("金丝线")]
    GoldThread = 11,

    [EnumName("竞技场积分")]
    ArenaPoints = 12,

    [EnumName("初级督导力")]
    SupervisorCommon = 13,

    [EnumName("高级督导力")]
    SupervisorSenior = 14,

    /// <summary>
    /// SprintActProp1 jumps to 901; MeritPoints and Metal follow implicitly as 902 and 903.
    /// </summary>
    [EnumName("活动1升级所需")]
    SprintActProp1 = 901,
    MeritPoints,
    Metal,
}
