using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

/// <summary>
/// 生日活动，特惠礼包
/// </summary>
public class Data_BirthdayOnePack
{
    public int Id;
    /// <summary>
    /// 在氪金接口里 约定做商品的唯一表示
    /// </summary>
    public string Paytag;
    /// <summary>
    /// 活动名称
    /// </summary>
    public string Name;
    /// <summary>
    /// 礼包对应的道具（材料）
    /// </summary>
    public int[] RewardIds;
    /// <summary>
    /// 礼包对应道具（材料）的个数
    /// </summary>
    public double[] RewardNums;
    /// <summary>
    /// 礼包购买限制
    /// </summary>
    public SprintActLimitType SprintActLimitType;
    /// <summary>
    /// 限购次数
    /// </summary>
    public int LimitNum;

    /// <summary>
    /// Paytag is the product key in the payment interface, and LimitNum is interpreted according to
    /// SprintActLimitType.
    /// </summary>
    public Data_BirthdayOnePack(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        Paytag = dataStrs[1].ParseString();
        Name = dataStrs[2].ParseString();
        RewardIds = dataStrs[3].ParseIntArray();
        RewardNums = dataStrs[4].ParseDoubleArray();
        SprintActLimitType = dataStrs[5].ParseEnum<SprintActLimitType>();
        LimitNum = dataStrs[6].ParseInt();
    }
}
