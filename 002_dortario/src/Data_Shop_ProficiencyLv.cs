/*
 * Maps a shop proficiency level row to its level, two int arrays for required prop ids and
 * amounts, and a minutes value.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Shop_ProficiencyLv
{
    public int ProficiencyLv;
    public int[] UpgradeNeedPropIds;
    public int[] UpgradeNeedPropNums;
    public int UpgradeNeedMinutes;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Shop_ProficiencyLv(string[] dataStrs)
    {
        this.ProficiencyLv = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.UpgradeNeedPropIds = ConfigConvertExtend.ParseIntArray(dataStrs[1]);
        // Column 2 is parsed on its own, and its length is not checked against UpgradeNeedPropIds.
        this.UpgradeNeedPropNums = ConfigConvertExtend.ParseIntArray(dataStrs[2]);
        this.UpgradeNeedMinutes = ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
