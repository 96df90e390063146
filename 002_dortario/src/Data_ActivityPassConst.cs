/*
 * Holds the constants for a pass feature, parsed from one row of twenty-four integer columns. The
 * first thirteen columns give the base values. The next eleven repeat a subset of them with an
 * Activity prefix for the activity variant, leaving out Id and OfflineTime. Every column is read
 * with ParseInt, in declaration order.
 */
using Dortario.Framework;

//ActivityPass实体
public class Data_ActivityPassConst
{    
    //ActivityPassID
    public int Id;
    
    //常规通行证每日领取上限
    public int CommonDailyCollectionLimit;

    //VIP通行证每日领取上限
    public int VIPDailyCollectionLimit;

    //VIP高阶奖励的奖励道具数量倍率(2)
    public int VIPAwardCountRate;

    //vip领取次数倍率
    public int VIPCollectionCountRate;
    
    //资产峰值钻石数
    public int PeakNumber;

    //躺平经过的时间（小时）
    public int OfflineTime;

    //躺平体验的设备数量的区间
    //低阶
    public int LowOrderDeviceMinCount;
    /// <summary>
    /// Min and max bound one range but come from separate columns, so only the table keeps them
    /// ordered.
    /// </summary>
    public int LowOrderDeviceMaxCount;
    //高阶
    public int HighOrderDeviceMinCount;
    public int HighOrderDeviceMaxCount;
    
    //最后一个里程碑额定分配的奖励（钻石价值）
    public int ExtraDiamonds;
    
    //总钻石价值
    public int TotalDiamondValue;

    #region ActivityPass 2级配置关系，处理方式。
    //活动_常规通行证每日领取上限
    public int ActivityCommonDailyCollectionLimit;

    //活动_VIP通行证每日领取上限
    public int ActivityVIPDailyCollectionLimit;

    //活动_VIP高阶奖励的奖励道具数量倍率(2)
    public int ActivityVIPAwardCountRate;

    //活动_vip领取次数倍率
    public int ActivityVIPCollectionCountRate;

    //活动_资产峰值钻石数
    public int ActivityPeakNumber;

    //躺平体验的设备数量的区间
    //活动_低阶
    public int ActivityLowOrderDeviceMinCount;
    public int ActivityLowOrderDeviceMaxCount;
    //活动_高阶
    public int ActivityHighOrderDeviceMinCount;
    public int ActivityHighOrderDeviceMaxCount;

    //活动_最后一个里程碑额定分配的奖励（钻石价值）
    public int ActivityExtraDiamonds;

    //活动_总钻石价值
    public int ActivityTotalDiamondValue;
    #endregion

    //解析方法
    public Data_ActivityPassConst(string[] dataStrs)
    {
        // One shared cursor walks the row, so inserting a column in the table means inserting the
        // matching read at the same position here.
        int index = 0;
        
        Id = dataStrs[index++].ParseInt();
        CommonDailyCollectionLimit = dataStrs[index++].ParseInt();
        VIPDailyCollectionLimit = dataStrs[index++].ParseInt();
        VIPAwardCountRate = dataStrs[index++].ParseInt();
        VIPCollectionCountRate = dataStrs[index++].ParseInt();
        PeakNumber = dataStrs[index++].ParseInt();
        // OfflineTime sits at index 6 and has no Activity counterpart in the second block.
        OfflineTime = dataStrs[index++].ParseInt();
        LowOrderDeviceMinCount = dataStrs[index++].ParseInt();
        LowOrderDeviceMaxCount = dataStrs[index++].ParseInt();
        HighOrderDeviceMinCount = dataStrs[index++].ParseInt();
        HighOrderDeviceMaxCount = dataStrs[index++].ParseInt();
        ExtraDiamonds = dataStrs[index++].ParseInt();
        TotalDiamondValue = dataStrs[index++].ParseInt();
        // The activity columns start at index 13, right after TotalDiamondValue at index 12.
        ActivityCommonDailyCollectionLimit = dataStrs[index++].ParseInt();
        ActivityVIPDailyCollectionLimit = dataStrs[index++].ParseInt();
        ActivityVIPAwardCountRate = dataStrs[index++].ParseInt();
        ActivityVIPCollectionCountRate = dataStrs[index++].ParseInt();
        ActivityPeakNumber = dataStrs[index++].ParseInt();
        ActivityLowOrderDeviceMinCount = dataStrs[index++].ParseInt();
        ActivityLowOrderDeviceMaxCount = dataStrs[index++].ParseInt();
        ActivityHighOrderDeviceMinCount = dataStrs[index++].ParseInt();
        ActivityHighOrderDeviceMaxCount = dataStrs[index++].ParseInt();
        ActivityExtraDiamonds = dataStrs[index++].ParseInt();
        // This is index 23, so a row needs at least twenty-four cells.
        ActivityTotalDiamondValue = dataStrs[index++].ParseInt();
    }
}
