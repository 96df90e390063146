/*
 * One row of arena score calibration: a score bound from column 0, then two integer factors, one
 * for victories and one for defeats, from columns 1 and 2.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场积分校准
/// </summary>
public class Data_Arena_Score_Calculate
{
    /// <summary>
    /// 分数区间上界
    /// </summary>
    public int Score;
    public int KFactor_Victory;
    public int KFactor_Defeat;

    public Data_Arena_Score_Calculate(string[] dataStrs)
    {
        Score = dataStrs[0].ParseInt();
        KFactor_Victory = dataStrs[1].ParseInt();
        KFactor_Defeat = dataStrs[2].ParseInt();
    }
}
