using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 订单特殊规则奖励 config
/// Order_Special.xlsx
/// </summary>
public class Data_Order_Special
{
    /// <summary>
    /// ID
    /// </summary>
    public int ID;
    /// <summary>
    /// RewardID
    /// </summary>
    public int RewardID;
    /// <summary>
    /// RewardNum
    /// </summary>
    public double RewardNum;
    /// <summary>
    /// AdRate
    /// </summary>
    public int AdRate;
    /// <summary>
    /// 事件权重
    /// </summary>
    public int Weight;
    /// <summary>
    /// 事件最大出现次数
    /// </summary>
    public int MaxCountPerDay;
    /// <summary>
    /// 对应系统
    /// </summary>
    public SystemIDEnum System;
    /// <summary>
    /// 需要解锁的地形
    /// </summary>
    public int UnlockNeedTerrainID;

    /// <summary>
    /// Constructor from data
    /// </summary>
    public Data_Order_Special(string[] dataStrs)
    {
        // Special order events; an event is picked by Weight, limited by MaxCountPerDay.
        ID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        RewardID = ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardNum = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        AdRate = ConfigConvertExtend.ParseInt(dataStrs[3]);
        Weight = ConfigConvertExtend.ParseInt(dataStrs[4]);
        MaxCountPerDay = ConfigConvertExtend.ParseInt(dataStrs[5]);
        // Column 6 must name a SystemIDEnum member; it links the event to the system that gates
        // it.
        System = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[6]);
        // Needed terrain ID before this event may appear.
        UnlockNeedTerrainID = ConfigConvertExtend.ParseInt(dataStrs[7]);
    }
}
