using Dortario;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// One exchange item in a sprint event's point shop.
/// </summary>
public class Data_SprintAct_Convert
{
    /// <summary>
    /// 限时活动序号
    /// </summary>
	public int SprintActId;

    /// <summary>
    /// 序号
    /// </summary>
	public int id;	

    /// <summary>
    /// 兑换物品名称
    /// </summary>
	public string ItemName;	

    /// <summary>
    /// 消耗道具
    /// </summary>
	public int PropId;	

    /// <summary>
    /// 消耗数值
    /// </summary>
	public double CostNum;	

    /// <summary>
    /// 兑换物品ID
    /// </summary>
	public int[] RewardIds;	

    /// <summary>
    /// 兑换物品数量
    /// </summary>
	public double[] RewardNums;
    
    /// <summary>
    /// 兑换次数限制
    /// </summary>
    public int LimitNum;

    /// <summary>
    /// Needs eight columns. The event ID comes first and the row's own id second, so the composite
    /// key is (SprintActId, id).
    /// </summary>
    public Data_SprintAct_Convert(string[] dataStrs)
    {
        SprintActId = ConfigConvertExtend.ParseInt(dataStrs[0]);

        id = ConfigConvertExtend.ParseInt(dataStrs[1]);

        ItemName = ConfigConvertExtend.ParseString(dataStrs[2]);

        PropId = ConfigConvertExtend.ParseInt(dataStrs[3]);

        // Amount of the PropId currency spent for one exchange.
        CostNum = ConfigConvertExtend.ParseDouble(dataStrs[4]);

        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[5]);

        // Paired by index with RewardIds.
        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[6]);

        LimitNum = ConfigConvertExtend.ParseInt(dataStrs[7]);

    }
}
