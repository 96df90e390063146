/*
 * Per player-rank settings for the weekly ranking: the robots' base rate for changing special
 * type, which RobotChaseScoreType they use, the listing reward id and the chase cooldown in
 * minutes.
 */
using Dortario.Framework;

public class Data_WeeklyRank_Rank
{
    public int PlayerRank;
    public double RobotChangeSpecialTypeBaseRate;//基础的降级率
    public RobotChaseScoreType RobotSpecialType;//机器人注视的玩家的排名的奖励类型
    public int RewardID;//上榜奖励的id
    public int ChaseCDMinutes;//注视CD的分钟

    public Data_WeeklyRank_Rank(string[] dataStrs)
    {
        PlayerRank = dataStrs[0].ParseInt();
        RobotChangeSpecialTypeBaseRate = dataStrs[1].ParseDouble();
        RobotSpecialType = dataStrs[2].ParseEnum<RobotChaseScoreType>();
        RewardID = dataStrs[3].ParseInt();
        ChaseCDMinutes = dataStrs[4].ParseInt();
    }
}
