using Dortario;

/// <summary>
/// Chest categories.
/// </summary>
public enum ChestType
{
    /// <summary>
    /// 道具
    /// </summary>
    [EnumName("道具")]
    Prop = 0,
    /// <summary>
    /// 蓝图
    /// </summary>
    [EnumName("蓝图")]
    Print = 1,
    /// <summary>
    /// 活动专属
    /// </summary>
    [EnumName("活动专属")]
    ActivityChest = 2,
    /// <summary>
    /// 宠物
    /// </summary>
    [EnumName("宠物")]
    Pet = 3,
    /// <summary>
    /// 战术装置
    /// </summary>
    [EnumName("战术装置")]
    Tactical = 4,
}
