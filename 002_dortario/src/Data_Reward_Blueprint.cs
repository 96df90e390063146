/*
 * Maps a blueprint reward row to an id, a level range array and BlueprintLv from columns 0 to 2.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Reward_Blueprint
{
    public int Id;
    /// <summary>
    /// 玩家等级范围
    /// </summary>
    public int[] PlayerLvRange;
    /// <summary>
    /// 领取图纸等级(大于以前累积图纸等级部分即为本次图纸获取数)
    /// </summary>
    public int BlueprintLv;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Reward_Blueprint(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // Read as an array; nothing here requires two entries or ascending order.
        this.PlayerLvRange = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        this.BlueprintLv = ConfigConvertExtend.ParseInt(dataStrs[2]);
    }
}
