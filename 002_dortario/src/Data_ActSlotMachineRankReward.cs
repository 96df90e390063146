/*
 * Parses one six-column row describing a rank band, its activity id, and its rewards as two arrays
 * of item ids and amounts.
 */
using Dortario.Framework;

//ActSlotMachineRankReward实体
public class Data_ActSlotMachineRankReward
{
    //排名前多少
    public int ID;
    //范围-最小
    public int MinRange;
    //范围-最大
    public int MaxRange;
    //活动ID
    public int TerrainId;
    //道具ID
    public int[] RewardIds;
    //道具数量
    public double[] RewardNums;
    
    public Data_ActSlotMachineRankReward(string[] dataStrs)
    {
	    int index = 0;               
	    ID = dataStrs[index++].ParseInt();
	    MinRange = dataStrs[index++].ParseInt();
	    MaxRange = dataStrs[index++].ParseInt();
	    TerrainId = dataStrs[index++].ParseInt();
	    // RewardIds and RewardNums come from separate cells and pair by position, so entry i of
	    // one goes with entry i of the other.
	    RewardIds = dataStrs[index++].ParseIntArray();
	    RewardNums = dataStrs[index++].ParseDoubleArray();
    }
}
