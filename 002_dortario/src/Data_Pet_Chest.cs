/*
 * Turns one pet chest table row into a typed record; the Data_QualityWeight base constructor sees
 * the same array first, then this class reads columns 13 to 19.
 */
using UnityEngine;
using Dortario.Framework;

public class Data_Pet_Chest : Data_QualityWeight
{
    public int ChestId;
    public string Name;
    public string IconPath;
    public Color BgColor;
    public int DrawCostPropId;
    public int DrawCostNum;
    public string SpineSkin; // 皮肤
    /// <summary>
    /// 构造方法
    /// </summary>
    public Data_Pet_Chest(string[] dataStrs) : base(dataStrs)
    {
        // A row shorter than 20 entries throws IndexOutOfRangeException at the highest index read.
        this.ChestId = ConfigConvertExtend.ParseInt(dataStrs[13]);
        this.Name = ConfigConvertExtend.ParseString(dataStrs[14]);
        this.IconPath = ConfigConvertExtend.ParseString(dataStrs[15]);
        this.BgColor = ConfigConvertExtend.ParseColor(dataStrs[16]);
        this.DrawCostPropId = ConfigConvertExtend.ParseInt(dataStrs[17]);
        this.DrawCostNum = ConfigConvertExtend.ParseInt(dataStrs[18]);
        this.SpineSkin = ConfigConvertExtend.ParseString(dataStrs[19]);
    }
}
