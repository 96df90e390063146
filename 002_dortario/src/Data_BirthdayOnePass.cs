/*
 * One level of the birthday pass: the experience needed for the next level, plus a normal reward
 * and a VIP reward, each given as an id with a double amount.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOnePass
{
    public int Level;
    public int ExpToNextLevel;
    /// <summary>
    /// 普通通行证奖励
    /// </summary>
    public int NormalReward;
    public double NormalRewardNums;
    /// <summary>
    /// vip通行证奖励
    /// </summary>
    public int VIPReward;
    public double VIPRewardNums;
    /// <summary>
    /// 是否漏显示下一级奖励
    /// </summary>
    public bool IsShowNext;

    /// <summary>
    /// Reads seven cells; ParseBool turns column 6 into the IsShowNext flag.
    /// </summary>
    public Data_BirthdayOnePass(string[] dataStrs)
    {
        Level = dataStrs[0].ParseInt();
        ExpToNextLevel = dataStrs[1].ParseInt();
        NormalReward = dataStrs[2].ParseInt();
        NormalRewardNums = dataStrs[3].ParseDouble();
        VIPReward = dataStrs[4].ParseInt();
        VIPRewardNums = dataStrs[5].ParseDouble();
        IsShowNext = dataStrs[6].ParseBool();
    }
}
