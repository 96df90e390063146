/*
 * One level of the personal submission track: the candy required and the reward id and amount to
 * display, in the same column order as Data_BirthdayOneSubmitGlobal.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneSubmitPersonal
{
    public int Lv;
    /// <summary>
    /// 定义需要消耗的糖果
    /// </summary>
    public int CandyCount;
    /// <summary>
    /// 定义需展示的奖励资源id
    /// </summary>
    public int RewardId;
    /// <summary>
    /// 定义需展示的奖励资源数量
    /// </summary>
    public double RewardNum;

    public Data_BirthdayOneSubmitPersonal(string[] dataStrs)
    {
        Lv = dataStrs[0].ParseInt();
        CandyCount = dataStrs[1].ParseInt();
        RewardId = dataStrs[2].ParseInt();
        RewardNum = dataStrs[3].ParseDouble();
    }
}
