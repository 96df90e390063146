/*
 * A weekly-rank robot profile: two double coefficient arrays, integer rates for base score types,
 * the allowed terrain id offset from the player, a chase limit and the avatar pool to draw from.
 */
using Dortario.Framework;

public class Data_WeeklyRank_Robot
{
    public int Id;
    public double[] ValueA;//正比
    public double[] ValueB;//反比
    public int[] BaseScoreTypeRateArray;//基础奖励类型获取的概率
    public int[] TerrainIDOffsetRange;//和玩家的地块的地块id之间的偏移范围
    public int ChaseScoreGetLimit;//玩家注视机器人最大次数
    public int AvatarPoolID;//机器人头像池子ID

    public Data_WeeklyRank_Robot(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        ValueA = dataStrs[1].ParseDoubleArray();
        ValueB = dataStrs[2].ParseDoubleArray();
        BaseScoreTypeRateArray = dataStrs[3].ParseIntArray();
        TerrainIDOffsetRange = dataStrs[4].ParseIntArray();
        ChaseScoreGetLimit = dataStrs[5].ParseInt();
        // Refers to the pool with the same AvatarPoolID in Data_WeeklyRank_Robot_Avatar.
        AvatarPoolID = dataStrs[6].ParseInt();
    }
}
