/*
 * Reads one saving pot constants row: an int id, two long minute values and an int diamond count
 * from columns 0 to 3.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_SavingPot_Const
{
    public int Id;
    /// <summary>
    /// 满的时间
    /// </summary>
    public long DurationMinutes;
    /// <summary>
    /// 冷却时间
    /// </summary>
    public long CDMinutes;
    /// <summary>
    /// 清空需要扣除钻石 
    /// </summary>
    public int SavingDiamondCount;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_SavingPot_Const(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        // Both minute fields use ParseLong, unlike the int minute fields in the other rows here.
        this.DurationMinutes = ConfigConvertExtend.ParseLong(dataStrs[1]);
        this.CDMinutes = ConfigConvertExtend.ParseLong(dataStrs[2]);
        this.SavingDiamondCount = ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
