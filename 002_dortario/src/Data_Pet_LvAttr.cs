/*
 * Reads one pet level attribute row: an int level in column 0, then three double values in columns
 * 1 to 3.
 */
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;

/// <summary>
/// 等级属性
/// </summary>
public class Data_Pet_LvAttr
{
    public int Lv;
    public double HP;
    public double ATK;
    /// <summary>
    /// Parsed as a double like HP and ATK, so fractional config values are kept.
    /// </summary>
    public double SpeAttrNum;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_LvAttr(string[] dataStrs)
    {
        this.Lv = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.HP = ConfigConvertExtend.ParseDouble(dataStrs[1]);
        this.ATK = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        this.SpeAttrNum = ConfigConvertExtend.ParseDouble(dataStrs[3]);
    }
}
