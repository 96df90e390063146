/*
 * Bag tabs: default 0, then All through GearFragment implicitly 1 to 5.
 */
using Dortario;

public enum BagSelectTab
{
    [EnumName("默认")]
    None = 0,

    [EnumName("全部")]
    All,

    [EnumName("装备")]
    Gear,

    [EnumName("蓝图")]
    Print,

    [EnumName("装备材料")]
    GearMaterial,

    [EnumName("装备碎片")]
    GearFragment,
}
