/*
 * Defines one purchasable sprint-activity gift pack from an eight-column row. It holds its ID and
 * owning activity, the store PayTag and display name, reward IDs with double amounts, and a
 * purchase-limit type with its count.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_SprintAct_Gift
{
    /// <summary>
    /// 序号
    /// </summary>
    public int Id;	

    /// <summary>
    /// 限时活动序号
    /// </summary>
	public int SprintActId;	

    /// <summary>
    /// 商品PayTag
    /// </summary>
	public string Paytag;

    /// <summary>
    /// 商品显示名称
    /// </summary>
	public string Name;	

    /// <summary>
    /// 兑换物品ID
    /// </summary>
	public int[] RewardIds;	

    /// <summary>
    /// 兑换物品数量
    /// </summary>
	public double[] RewardNums;

    /// <summary>
    /// 礼包限购类型
    /// </summary>
    public SprintActLimitType SprintActLimitType;	

    /// <summary>
    /// 礼包限购数量
    /// </summary>
	public int LimitNum;
    public Data_SprintAct_Gift(string[] dataStrs)
    {
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);

        SprintActId = ConfigConvertExtend.ParseInt(dataStrs[1]);

        Paytag = ConfigConvertExtend.ParseString(dataStrs[2]);

        Name = ConfigConvertExtend.ParseString(dataStrs[3]);

        RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[4]);

        // The amounts are parsed separately from the IDs in column 4. Pairing them by index
        // depends on the data giving lists of equal length.
        RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[5]);

        this.SprintActLimitType = ConfigConvertExtend.ParseEnum<SprintActLimitType>(dataStrs[6]);

        LimitNum = ConfigConvertExtend.ParseInt(dataStrs[7]);
    }
}
