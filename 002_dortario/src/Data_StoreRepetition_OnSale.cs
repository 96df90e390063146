/*
 * On-sale repeatable pack that extends StoreProductCfg. It adds a name, reward ID and count lists,
 * a value ratio, a purchase limit, a group ID, a frame type with its discount frame color, and the
 * system ID it is bound to.
 */
using Dortario;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;
using UnityEngine.Purchasing;

public class Data_StoreRepetition_OnSale : StoreProductCfg
{
    public string Name;

    public int[] RewardsId;

    public double[] RewardsCount;

    public int ValueRatio;

    public int LimitCount;

    public int GroupId;

    public int FrameType;

    public string DiscountFrameColor;

    /// <summary>
    /// 绑定系统功能ID
    /// </summary>
    public SystemIDEnum SystemUnlockID;

    /// <summary>
    /// Reads columns 1 to 9 after the base constructor has run on the same row. A row with fewer
    /// than ten entries throws IndexOutOfRangeException.
    /// </summary>
    public Data_StoreRepetition_OnSale(string[] dataStrs) : base(dataStrs)
    {

        Name = ConfigConvertExtend.ParseString(dataStrs[1]);

        RewardsId = ConfigConvertExtend.ParseIntArray(dataStrs[2]);

        RewardsCount = ConfigConvertExtend.ParseDoubleArray(dataStrs[3]);

        ValueRatio = ConfigConvertExtend.ParseInt(dataStrs[4]);

        LimitCount = ConfigConvertExtend.ParseInt(dataStrs[5]);

        GroupId = ConfigConvertExtend.ParseInt(dataStrs[6]);

        FrameType = ConfigConvertExtend.ParseInt(dataStrs[7]);

        DiscountFrameColor = ConfigConvertExtend.ParseString(dataStrs[8]);

        SystemUnlockID = ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[9]);
    }
}
