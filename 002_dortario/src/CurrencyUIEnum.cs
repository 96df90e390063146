/*
 * Currencies shown in UI, 1 to 5, with Others at 999 for the rest.
 */
using Dortario;

public enum CurrencyUIEnum
{
    [EnumName("金币")]
    Coin = 1,

    [EnumName("钻石")]
    Diamond = 2,

    [EnumName("跳过广告券")]
    SkipADTicket = 3,

    [EnumName("活动升级道具")]
    ActUpgradeProp = 4,

    [EnumName("活动抽奖道具")]
    ActDrawCoin = 5,

    [EnumName("其他")]
    Others = 999,
}
