using Dortario.Framework;
using Dortario.PB;

/// <summary>
/// 订单vip规则奖励 config
/// Order_Vip.xlsx
/// </summary>
public class Data_Order_Vip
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
    /// 事件最大出现次数
    /// </summary>
    public int MaxCountPerDay;
    /// <summary>
    /// 对应系统
    /// </summary>
    public SystemIDEnum System;

    /// <summary>
    /// Constructor from data
    /// </summary>
    public Data_Order_Vip(string[] dataStrs)
    {
        // Has the same layout as Order_Special without Weight and terrain, so its column indices
        // shift after column 3.
        ID = ConfigConvertExtend.ParseInt(dataStrs[0]);
        RewardID = ConfigConvertExtend.ParseInt(dataStrs[1]);
        RewardNum = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        AdRate = ConfigConvertExtend.ParseInt(dataStrs[3]);
        // Index 4 is MaxCountPerDay here, while in Order_Special index 4 is Weight.
        MaxCountPerDay = ConfigConvertExtend.ParseInt(dataStrs[4]);
        // Column 5 must name a SystemIDEnum member.
        System = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[5]);
    }


}
