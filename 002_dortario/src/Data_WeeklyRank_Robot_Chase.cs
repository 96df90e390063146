/*
 * Chase tuning for weekly-rank robots: the share of player-given points a robot gains, plus the
 * chase rate arrays A and B and a single rate C.
 */
using Dortario.Framework;

public class Data_WeeklyRank_Robot_Chase
{
    public double PlayerScore2RobotRate;//玩家赠送的点数机器人增加的比例
    public double[] ChaseRate_A;
    public double[] ChaseRate_B;
    public double ChaseRate_C;

    public Data_WeeklyRank_Robot_Chase(string[] dataStrs)
    {
        PlayerScore2RobotRate = dataStrs[0].ParseDouble();
        ChaseRate_A = dataStrs[1].ParseDoubleArray();
        ChaseRate_B = dataStrs[2].ParseDoubleArray();
        ChaseRate_C = dataStrs[3].ParseDouble();
    }
}
