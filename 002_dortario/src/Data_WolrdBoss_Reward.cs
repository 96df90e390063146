/*
 * World boss reward tiers per activity: a rank range plus daily and season rewards, each parsed as
 * a jagged int[][] from one cell by ParseIntArray2D.
 */
using Dortario.Framework;

public class Data_WolrdBoss_Reward
{
	public int ActivityID;// 唯一ID
	public int RewardID;// 奖励ID
	public int[] RankRange;// 排名区间
	public int[][] DailyReward;// 段位奖励
	public int[][] SeasonReward;// 赛季奖励

    public Data_WolrdBoss_Reward(string[] dataStrs)
    {
        ActivityID = dataStrs[0].ParseInt();
        RewardID = dataStrs[1].ParseInt();
        RankRange = dataStrs[2].ParseIntArray();
        DailyReward = dataStrs[3].ParseIntArray2D();
        SeasonReward = dataStrs[4].ParseIntArray2D();
    }
}
