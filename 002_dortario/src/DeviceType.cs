/*
 * Device kinds 1 to 5: processing, usage, autonomy, tower defence, non-profit.
 */
using Dortario;

public enum DeviceType
{
    [EnumName("加工")]
    Processing = 1,

    [EnumName("使用")]
    Usage = 2,

    [EnumName("自治")]
    Autonomy = 3,

    [EnumName("塔防")]
    TowerDefence = 4,

    [EnumName("非营利")]
    NonProfit = 5,
}
