/*
 * Builds one reward definition from an eight-column row: id, a RewardTypeEnum, a prop id, an int
 * parameter array and four display strings.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Reward
{
    public int RewardId;
    public RewardTypeEnum RewardType;
    public int PropId;
    /// <summary>
    /// 生成参数
    /// </summary>
    public int[] Params;
    public string LocalName;
    public string LocalDesc;
    public string IconPath;
    /// <summary>
    /// 图标底框
    /// </summary>
    public string IconBgPath;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Reward(string[] dataStrs)
    {
        this.RewardId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.RewardType = ConfigConvertExtend.ParseEnum<RewardTypeEnum>(dataStrs[1]);
        this.PropId = ConfigConvertExtend.ParseInt(dataStrs[2]);
        // Column 3 is kept as a raw int array; this constructor gives no meaning to its entries.
        this.Params = ConfigConvertExtend.ParseIntArray(dataStrs[3]);
        this.LocalName = ConfigConvertExtend.ParseString(dataStrs[4]);
        this.LocalDesc = ConfigConvertExtend.ParseString(dataStrs[5]);
        this.IconPath = ConfigConvertExtend.ParseString(dataStrs[6]);
        // Index 7 is the highest read, so a reward row needs eight entries.
        this.IconBgPath = ConfigConvertExtend.ParseString(dataStrs[7]);
    }
}
