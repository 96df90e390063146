/*
 * Weekly-rank constants: points earned per slot machine draw, an extra rate added for the robots'
 * special chase type, and an int array of time points for robot score refreshes.
 */
using Dortario.Framework;

public class Data_WeeklyRank_Const
{
	public int Id;
	public int SlotMachineGetPointCountEachDraw;//抽取老虎机获取的点数
	public double RobotSpecialChaseTypeGenerateExtraRateAdd;
	public int[] RobotScoreRefreshTimePointRange;//机器人定时器随时间推移变更的时间点区间

    public Data_WeeklyRank_Const(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        SlotMachineGetPointCountEachDraw = dataStrs[1].ParseInt();
        RobotSpecialChaseTypeGenerateExtraRateAdd = dataStrs[2].ParseDouble();
        RobotScoreRefreshTimePointRange = dataStrs[3].ParseIntArray();
    }
}
