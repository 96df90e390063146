using Dortario.Game;

/// <summary>
/// Tab ids start at 1; rankReward and rankList are separate tabs.
/// </summary>
public enum SprintActTabType
{
    gift = 1,//礼包
    convert = 2,//兑换
    task = 3,//任务
    rankReward = 4,//排行榜第一
    rankList = 5,//排行榜列表
}
