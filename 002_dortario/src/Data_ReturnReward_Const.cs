/*
 * Holds two int day counts read from columns 0 and 1; unlike most rows here, it has no id column.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_ReturnReward_Const
{
    public int OfflineDay;
    public int DuringDay;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_ReturnReward_Const(string[] dataStrs)
    {
        this.OfflineDay = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.DuringDay = ConfigConvertExtend.ParseInt(dataStrs[1]);
    }
}
