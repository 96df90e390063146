/*
 * Parses one sixteen-column row of ad tuning constants: bubble ad timing, diamond replenish
 * limits, extra-diamond odds, online revenue settings, the Video8 reward schedule and a goblin
 * cooldown. Array columns hold ranges, such as the {90,150} bubble interval.
 */
using Dortario.Framework;

public class Data_Ads_Const 
{
    public int Id;	// ID
    public int[] BubbleAdRoundGroup;	//金币广告气泡弹出后间隔{90,150}秒再弹=约等于5次
    public int BubbleAdDuration;	//气泡广告持续时间，200秒内玩家没有点击则气泡广告消失,无广告没气泡
    public int BubbleAdCD;	//观看广告后，本次90~150秒（随机中间值）内不会再触发气泡广告
    public int WatchGoldGetGemCount;	//观看完1次金币广告后，本次金币广告奖励的钻石数量
    /// <summary>
    /// Read at index 5, between the gem count and the daily replenish limit.
    /// </summary>
    public int ReplenishDiamondCountLimit;
    public int EverydayReplenishCountLimit;	//每天补充次数
    public int ExtraDiamondCount;	//额外的补充钻石数量
    public float ExtraDiamondPopUpProbability;	//补充额外钻石触发的概率
    public int[] ExtraPopUpCountLimit;	//补充额外钻石触发的次数上限[20,25]指补充钻石触发5次后额外补充钻石的触发次数在20-25间随机
    public int OnlineRevenueDuration;	//每分钟
    public float OnlineRevenueMultiple;	//广告倍率
    /// <summary>
    /// Read as a double, while the neighbouring durations are ints.
    /// </summary>
    public double OnlineDurationMaxSeconds;
    public int[] Video8MoreRewardTimes;	//取一轮结束的当前计数
    /// <summary>
    /// Read from the cell after Video8MoreRewardTimes and paired with it by position.
    /// </summary>
    public int[] Video8MoreRewardCounts;
    public int AdGoblinCD;	//冷却时间

    public Data_Ads_Const(string[] dataStrs) 
    {
        int index = 0;
        Id = dataStrs[index++].ParseInt();
        BubbleAdRoundGroup = dataStrs[index++].ParseIntArray();
        BubbleAdDuration = dataStrs[index++].ParseInt();
        BubbleAdCD = dataStrs[index++].ParseInt();
        WatchGoldGetGemCount = dataStrs[index++].ParseInt();
        ReplenishDiamondCountLimit = dataStrs[index++].ParseInt();
        EverydayReplenishCountLimit = dataStrs[index++].ParseInt();
        ExtraDiamondCount = dataStrs[index++].ParseInt();
        // Read as a float; any 0 to 1 range comes from the table, not this parser.
        ExtraDiamondPopUpProbability = dataStrs[index++].ParseFloat();
        ExtraPopUpCountLimit = dataStrs[index++].ParseIntArray();
        OnlineRevenueDuration = dataStrs[index++].ParseInt();
        OnlineRevenueMultiple = dataStrs[index++].ParseFloat();
        OnlineDurationMaxSeconds = dataStrs[index++].ParseDouble();
        Video8MoreRewardTimes = dataStrs[index++].ParseIntArray();
        Video8MoreRewardCounts = dataStrs[index++].ParseIntArray();
        AdGoblinCD = dataStrs[index++].ParseInt();
    }
}
