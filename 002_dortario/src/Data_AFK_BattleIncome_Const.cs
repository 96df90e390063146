/*
 * Holds one row of idle-income constants, built from a string array whose columns map by position
 * to the fields, from Id in column 0 to offlineBuleprintInterval in column 7. Every field is
 * public and is set only in this constructor.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 挂机奖励常量
/// </summary>
public class Data_AFK_BattleIncome_Const
{
    public int Id;
    /// <summary>
    /// 单位：秒
    /// </summary>
    public int AFKTime;
    /// <summary>
    /// 单位：秒
    /// </summary>
    public int AFKTimeLimit;
    /// <summary>
    /// 单位：秒
    /// </summary>
    public int CostDiamondTime;
    /// <summary>
    /// 单位：秒
    /// </summary>
    public int CostDiamondLimit;
    public int[] CostDiamindNums;
    /// <summary>
    /// 离线收益衰减比例
    /// </summary>
    public float OfflineAttenuation;
    /// <summary>
    /// 间隔（单位秒）
    /// </summary>
    public int offlineBuleprintInterval;


    /// <summary>
    /// Reads columns 0 to 7 in order, so a row shorter than eight cells throws
    /// IndexOutOfRangeException at the first missing index.
    /// </summary>
    public Data_AFK_BattleIncome_Const(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        AFKTime = dataStrs[1].ParseInt();
        AFKTimeLimit = dataStrs[2].ParseInt();
        CostDiamondTime = dataStrs[3].ParseInt();
        CostDiamondLimit = dataStrs[4].ParseInt();
        CostDiamindNums = dataStrs[5].ParseIntArray();
        OfflineAttenuation = dataStrs[6].ParseFloat();
        offlineBuleprintInterval = dataStrs[7].ParseInt();
    }
}
