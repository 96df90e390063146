/*
 * For each level, stores four candy counts, one per pet chest tier named in the field comments,
 * read from columns 1 to 4 after the level in column 0.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneSubmitGrowType
{
    public int Lv;
    /// <summary>
    /// 稀有宠物宝箱
    /// </summary>
    public int CandyCount1;
    /// <summary>
    /// 精英宠物宝箱
    /// </summary>
    public int CandyCount2;
    /// <summary>
    /// 史诗宠物宝箱
    /// </summary>
    public int CandyCount3;
    /// <summary>
    /// 传说宠物宝箱
    /// </summary>
    public int CandyCount4;

    /// <summary>
    /// Needs at least five cells, all parsed as integers.
    /// </summary>
    public Data_BirthdayOneSubmitGrowType(string[] dataStrs)
    {
        Lv = dataStrs[0].ParseInt();
        CandyCount1 = dataStrs[1].ParseInt();
        CandyCount2 = dataStrs[2].ParseInt();
        CandyCount3 = dataStrs[3].ParseInt();
        CandyCount4 = dataStrs[4].ParseInt();
    }
}
