/*
 * Builds one return reward pack from seven columns: id, pay tag, name, an int array of reward ids,
 * a double array of amounts, a limit enum and a limit count.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_ReturnRewardPack
{
    public int Id;
    /// <summary>
    /// 支付标签
    /// </summary>
    public string Paytag;
    public string Name;
    public int[] RewardIds;
    public double[] RewardNums;
    /// <summary>
    /// 活动限制类型
    /// </summary>
    public SprintActLimitType SprintActLimitType;
    /// <summary>
    /// 限购数量
    /// </summary>
    public int LimitNum;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_ReturnRewardPack(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.Paytag = ConfigConvertExtend.ParseString(dataStrs[1]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[2]);
        this.RewardIds = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        this.RewardNums = ConfigConvertExtend.ParseDoubleArray(dataStrs[4]);
        // Parsed with ParseEnum into SprintActLimitType; LimitNum in the next column is read as a
        // plain int, and no link between the two is enforced here.
        this.SprintActLimitType = ConfigConvertExtend.ParseEnum<SprintActLimitType>(dataStrs[5]);
        this.LimitNum = ConfigConvertExtend.ParseInt(dataStrs[6]);
    }
}
