/// <summary>
/// Ids 3 and 5–9 are unused.
/// </summary>
public enum RankIdEnum
{
    Arena = 1, // 竞技场排行榜
    ActivityTerrain = 2, // 限时地形活动地图排行榜
    SprintAct_Rank = 4, // 冲刺活动排行榜

    WorldBoss = 10, // boss活动排行榜
    CumulativePay = 11, // 累积充值活动排行榜
}
