/*
 * Battle pass enums: level-up via task 1 or diamond 2, and task types where unlabeled ALL
 * implicitly equals 3.
 */
using Dortario;

public enum ETBattlePassUpLvType
{
    [EnumName("默认")]
    None = 0,
    [EnumName("通行证任务")]
    task = 1,
    [EnumName("钻石直接购买")]
    diamond = 2
}

public enum BPTaskType
{
    [EnumName("未知")]
    Undefined = 0,
    [EnumName("每日任务")]
    DailyTask = 1,
    [EnumName("分集任务")]
    EpisodeTask = 2,
    ALL,
}
