using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 竞技场常量
/// </summary>
public class Data_Arena_Const
{
    public int Id;
    /// <summary>
    /// 竞技场赛事消耗道具id
    /// </summary>
    public int FightConsumeId;
    /// <summary>
    /// 竞技场赛事消耗数量
    /// </summary>
    public int FightConsumeCount;
    /// <summary>
    /// 竞技场对手刷新消耗道具id
    /// </summary>
    public int FighterRefreshId;
    /// <summary>
    /// 竞技场对手刷新消耗数量
    /// </summary>
    public int FighterRefreshCount;
    /// <summary>
    /// 竞技场积分图标
    /// </summary>
    public string ArenaScoreIconPath;
    /// <summary>
    /// 竞技场宝箱道具
    /// </summary>
    public int ChestPropId;
    /// <summary>
    /// 竞技场宝箱广告道具
    /// </summary>
    public int ADChestPropId;
    /// <summary>
    /// 赛季结算和赛季疲劳值刷新与结算东八区时间
    /// </summary>
    public int SeasonCycleTag;
    /// <summary>
    /// 赛季疲劳值刷新
    /// </summary>
    public int SeasonMilesoneRefresh;
    /// <summary>
    /// 竞技挑战券自然回复上限
    /// </summary>
    public int DailyTicketRocoverUplimit;
    /// <summary>
    /// 购买竞技挑战券次数
    /// </summary>
    public int TicketAdNum;
    /// <summary>
    /// 竞技挑战券购买花费
    /// </summary>
    public int[] TicketBuyCostNums;

    /// <summary>
    /// The consume and refresh settings come in id-then-count column pairs: columns 1 and 2 are one
    /// pair, and columns 3 and 4 are the other.
    /// </summary>
    public Data_Arena_Const(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        FightConsumeId = dataStrs[1].ParseInt();
        FightConsumeCount = dataStrs[2].ParseInt();
        FighterRefreshId = dataStrs[3].ParseInt();
        FighterRefreshCount = dataStrs[4].ParseInt();
        ArenaScoreIconPath = dataStrs[5].ParseString();
        ChestPropId = dataStrs[6].ParseInt();
        ADChestPropId = dataStrs[7].ParseInt();
        // SeasonCycleTag is stored as a raw int, so any time-zone handling the field comment
        // describes happens wherever the value is used, not here.
        SeasonCycleTag = dataStrs[8].ParseInt();
        SeasonMilesoneRefresh = dataStrs[9].ParseInt();
        DailyTicketRocoverUplimit = dataStrs[10].ParseInt();
        TicketAdNum = dataStrs[11].ParseInt();
        // TicketBuyCostNums is an int array, and the comment on TicketAdNum gives a purchase count
        // for it.
        TicketBuyCostNums = dataStrs[12].ParseIntArray();
    }
}
