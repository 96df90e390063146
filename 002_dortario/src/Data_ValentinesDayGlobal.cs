/*
 * A global Valentine's progress tier: Lv, the experience CandyCount needed, and the reward item
 * and double amount for reaching it.
 */
using Dortario.Framework;

public class Data_ValentinesDayGlobal
{
    public int Lv;//对应等级
    public int CandyCount;//个人进度需要的经验
    public int RewardId;//达成时候获得的道具ID
    public double RewardNum;//达成目标获得的道具数量
    public Data_ValentinesDayGlobal(string[] dataStrs)
    {
        Lv = dataStrs[0].ParseInt();
        CandyCount = dataStrs[1].ParseInt();
        RewardId = dataStrs[2].ParseInt();
        RewardNum = dataStrs[3].ParseDouble();
    }
}
