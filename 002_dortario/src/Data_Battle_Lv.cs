using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 主线关卡
/// </summary>
public class Data_Battle_Lv
{
    /// <summary>
    /// 章节id
    /// </summary>
    public int ChapterId;
    /// <summary>
    /// 关卡
    /// </summary>
    public int Lv;
    /// <summary>
    /// BossId
    /// </summary>
    public int BossId;
    /// <summary>
    /// 宝箱道具
    /// </summary>
    public int ChestPropId;
    /// <summary>
    /// 广告宝箱道具
    /// </summary>
    public int ADChestPropId;
    /// <summary>
    /// 宝箱产出cd时间时长
    /// </summary>
    public double CDSeconds;

    /// <summary>
    /// ChapterId and Lv together locate the stage, and BossId links to a Data_Battle_Boss row.
    /// </summary>
    public Data_Battle_Lv(string[] dataStrs)
    {
        ChapterId = dataStrs[0].ParseInt();
        Lv = dataStrs[1].ParseInt();
        BossId = dataStrs[2].ParseInt();
        ChestPropId = dataStrs[3].ParseInt();
        ADChestPropId = dataStrs[4].ParseInt();
        // CDSeconds is a double, so the chest cooldown can be a fraction of a second.
        CDSeconds = dataStrs[5].ParseDouble();
    }
}
