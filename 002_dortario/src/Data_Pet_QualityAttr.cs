/*
 * Keys a row by the EquipQuality in column 0 and reads three double stats plus two path strings
 * from columns 1 to 5, so a row needs six entries.
 */
using Dortario.PB;
using UnityEngine;
using Dortario.Framework;

/// <summary>
/// 品质属性
/// </summary>
public class Data_Pet_QualityAttr
{
    public EquipQuality Quality;
    public double HP;
    public double ATK;
    public double SpeAttrNum;
    public string BgPath;
    public string RandomBgPath;
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_QualityAttr(string[] dataStrs)
    {
        this.Quality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[0]);
        this.HP = ConfigConvertExtend.ParseDouble(dataStrs[1]);
        this.ATK = ConfigConvertExtend.ParseDouble(dataStrs[2]);
        this.SpeAttrNum = ConfigConvertExtend.ParseDouble(dataStrs[3]);
        // BgPath and RandomBgPath come from separate columns and are stored as given, with no path
        // checks.
        this.BgPath = ConfigConvertExtend.ParseString(dataStrs[4]);
        this.RandomBgPath = ConfigConvertExtend.ParseString(dataStrs[5]);
    }
}
