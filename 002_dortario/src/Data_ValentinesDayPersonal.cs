/*
 * A personal Valentine's milestone: pairs the cumulative box count CandyCount with the reward item
 * and double amount tied to tier Lv.
 */
using Dortario.Framework;

public class Data_ValentinesDayPersonal
{
    public int Lv;
    public int CandyCount;//个人累计送出多少盒巧克力的节点
    public int RewardId;//达成个人进度获得的道具ID
    public double RewardNum;//达成个人进度获得的道具数量

    public Data_ValentinesDayPersonal(string[] dataStrs)
    {
        Lv = dataStrs[0].ParseInt();
        CandyCount = dataStrs[1].ParseInt();
        RewardId = dataStrs[2].ParseInt();
        RewardNum = dataStrs[3].ParseDouble();
    }
}
