/*
 * Parses one five-column row into an activity's rank band, its season rewards, and two Unity
 * Color32 values for the rank label.
 */
using Dortario.Framework;
using UnityEngine;

//排行榜 门槛 类
//ActivityTerrain实体
public class Data_ActivityTerrainRank
{
    //实体
    public int ActTerrainID;
    public int[] RankRange;
    
    public int[][] SeasonReward;
    public Color32 RankTextBgColor;
    public Color32 RankTextColor;
    
    public Data_ActivityTerrainRank(string[] dataStrs)
    {
	    int index = 0;               
	    ActTerrainID = dataStrs[index++].ParseInt();
	    RankRange = dataStrs[index++].ParseIntArray();
	    SeasonReward = dataStrs[index++].ParseIntArray2D();
	    // Both colours are parsed from single cells by ParseColor32, the background first and the
	    // text colour second.
	    RankTextBgColor = dataStrs[index++].ParseColor32();
	    RankTextColor = dataStrs[index++].ParseColor32();
    }
}
