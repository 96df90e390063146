/*
 * One level of the shared submission goal, giving the candy count for that level and a reward id
 * with a double amount.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneSubmitGlobal
{
    public int Lv;
    /// <summary>
    /// 定义需要消耗的糖果，对应图片
    /// </summary>
    public int CandyCount;
    public int RewardId;
    public double RewardNum;

    public Data_BirthdayOneSubmitGlobal(string[] dataStrs)
    {
        Lv = dataStrs[0].ParseInt();
        CandyCount = dataStrs[1].ParseInt();
        RewardId = dataStrs[2].ParseInt();
        RewardNum = dataStrs[3].ParseDouble();
    }
}
