/*
 * Links a store payTag to a single reward. Column 1 holds the reward ID and column 2 its amount as
 * a double, in a three-column row.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;

public class Data_StoreBase_OfficialWebsite
{
    /// <summary>
    /// 商品记录，不同平台的购买记录不能通用，例如：ios的6元礼包 在Android平台为 A_StarterPack_6
    /// </summary>
    public string payTag;
    /// <summary>
    /// 奖励ID
    /// </summary>
    public int RewardID;
    /// <summary>
    /// 奖励数量
    /// </summary>
    public double RewardNum;

    public Data_StoreBase_OfficialWebsite(string[] dataStrs)
    {
        payTag = ConfigConvertExtend.ParseString(dataStrs[0]);

        RewardID = ConfigConvertExtend.ParseInt(dataStrs[1]);

        RewardNum = ConfigConvertExtend.ParseDouble(dataStrs[2]);
    }
}
