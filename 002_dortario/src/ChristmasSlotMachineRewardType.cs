/*
 * Reward outcomes of the Christmas slot machine, with Chinese labels naming the amount and symbol.
 */
using Dortario;

public enum ChristmasSlotMachineRewardType
{
    [EnumName("默认")]
    None = 0,
    [EnumName("有一种不同的礼物")]
    Differ = 1,
    [EnumName("2个钻石(磅蛋)")]
    Diamond2 = 2,
    [EnumName("2个换肤券(彩蛋)")]
    SkinTicket2 = 3,
    [EnumName("2个随机蓝图(蛋挞)")]
    Print2 =4,
    [EnumName("2个宠物铃铛(铃铛)")]
    PetBell2 =5,
    [EnumName("2个电量(通行证)")]
    Energy2 =6,
    [EnumName("2个饲料(饲料)")]
    Food2 =7,
    [EnumName("2个活动宝箱(圣诞老人)")]
    Chest2 =8,
    /// <summary>
    /// Three-of-a-kind rewards repeat the two-of-a-kind order seven places higher: Diamond2 is 2,
    /// Diamond3 is 9.
    /// </summary>
    [EnumName("3个钻石(圣诞树)")]
    Diamond3 =9,
    [EnumName("3个换肤券(礼盒)")]
    SkinTicket3 =10,
    [EnumName("3个随机蓝图(礼物)")]
    Print3 =11,
    [EnumName("3个宠物铃铛(驯鹿)")]
    PetBell3 =12,
    [EnumName("3个电量(电池)")]
    Energy3 = 13,
    [EnumName("3个饲料(红罐头)")]
    Food3 =14,
    [EnumName("3个活动宝箱(酥饼)")]
    Chest3=15,
    /// <summary>
    /// Unlabeled members from here take 16 to 22.
    /// </summary>
    Lucky,
    LuckyCover,
    LuckyComplete,
    LuckyChest,
    Reward5X,
    Reward10X,
    Reward20X,
}
