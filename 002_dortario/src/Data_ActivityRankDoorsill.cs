/*
 * Parses a three-column row giving an activity's rank-range threshold and the score it needs.
 */
using Dortario.Framework;

//ActivityRankDoorsill实体
public class Data_ActivityRankDoorsill
{
    //所属活动ID
    public int ActTerrainID;

    //门槛排名
    public int[] DoorsillRankRange;

    //所需分数
    public double NeedScore;

    public Data_ActivityRankDoorsill(string[] dataStrs)
    {
        int index = 0;
        ActTerrainID = dataStrs[index++].ParseInt();
        // The rank range is an int array from one cell rather than two separate min and max
        // columns.
        DoorsillRankRange = dataStrs[index++].ParseIntArray();
        NeedScore = dataStrs[index++].ParseDouble();
    }
}
