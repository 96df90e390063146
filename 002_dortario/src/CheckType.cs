/*
 * Condition kinds for checks, each label naming its parameter in parentheses, such as a count,
 * player level, terrain id or guide group id.
 */
using Dortario;

public enum CheckType
{
    [EnumName("默认关闭")]
    DefaultClose = 0,

    [EnumName("默认开启")]
    DefaultOpen = 1,

    [EnumName("金币大于数量(数量)")]
    CoinCountMore = 10,

    [EnumName("金币小于数量(数量)")]
    CoinCountLess = 11,

    [EnumName("钻石大于数量(数量)")]
    DiamondCountMore = 12,

    [EnumName("钻石小于数量(数量)")]
    DiamondCountLess = 13,

    [EnumName("角色等级大于阶段(玩家等级)")]
    RoleLvMore = 20,

    [EnumName("地块解锁(地块id)")]
    TerrainUnlock = 30,

    [EnumName("大机器等级达到(阶段)")]
    DeviceLvMore = 40,

    /// <summary>
    /// 60 and 61 test the same guide group, for finished and unfinished respectively.
    /// </summary>
    [EnumName("引导组已完成(引导组id)")]
    FinishGuideGroup = 60,

    [EnumName("引导组未完成(引导组id)")]
    UnFinishGuideGroup = 61,

    [EnumName("系统已解锁(系统枚举)")]
    SystemUnlock = 71,

    [EnumName("装备数量大于(装备数量)")]
    EquipCountMore = 81,

    [EnumName("完成任务集(任务集类型)")]
    CompeleteTask = 82,

    [EnumName("拥有管理员")]
    HaveManager = 83,

    [EnumName("Boos已解锁(战斗场景id)")]
    BattleBoosUnlock = 84,
}
