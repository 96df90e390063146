/*
 * Parses one five-column row into a robot entry for a slot-machine leaderboard: its rank, spin
 * count, activity id and reward table.
 */
using Dortario.Framework;

//ActSlotMachineRankNpcInfo实体
public class Data_ActSlotMachineRankNpcInfo
{
    //ID
    public int ID;
    //排行榜排名
    public int NPCRank;
    //抽奖次数
    public int CircleNum;
    //活动ID
    public int TerrainId;
    //机器人目标奖励
    public int[][] RewardIds;
    
    public Data_ActSlotMachineRankNpcInfo(string[] dataStrs)
    {
	    int index = 0;               
	    ID = dataStrs[index++].ParseInt();
	    NPCRank = dataStrs[index++].ParseInt();
	    CircleNum = dataStrs[index++].ParseInt();
	    TerrainId = dataStrs[index++].ParseInt();
	    // The last cell becomes a jagged array, so each row can hold reward groups of differing
	    // length.
	    RewardIds = dataStrs[index++].ParseIntArray2D();
    }
}
