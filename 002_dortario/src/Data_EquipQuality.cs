using Dortario.PB;
using UnityEngine;

/// <summary>
/// Display settings for one equipment quality: four colours, two background paths and a name.
/// </summary>
public class Data_EquipQuality {
    // Excel表中顺序   0
    public Dortario.PB.EquipQuality Quality;
    // Excel表中顺序   1
    public int StarNum;
    // Excel表中顺序   2
    public Color32 NameColor;
    // Excel表中顺序   3
    public Color32 OutlineColor;
    // Excel表中顺序   4
    public Color32 BgColor1;
    // Excel表中顺序   5
    public Color32 BgColor2;
    // Excel表中顺序   6
    public string BgPath;
    // Excel表中顺序   7
    public string TacBgPath;
    // Excel表中顺序   8
    public string Name;
    /// <summary>
    /// Index = 0 ; Type = Enum(EquipQuality) ; Name = Quality
    /// Index = 1 ; Type = int ; Name = StarNum
    /// Index = 2 ; Type = Color32 ; Name = NameColor
    /// Index = 3 ; Type = Color32 ; Name = OutlineColor
    /// Index = 4 ; Type = Color32 ; Name = BgColor1
    /// Index = 5 ; Type = Color32 ; Name = BgColor2
    /// Index = 6 ; Type = string ; Name = BgPath
    /// Index = 7 ; Type = string ; Name = TacBgPath
    /// Index = 8 ; Type = string ; Name = Name
    /// </summary>
    public Data_EquipQuality(string[] dataStrs){
        // Needs at least 9 cells. The field is declared with the full Dortario.PB.EquipQuality
        // name, and the using line makes the short name here resolve to the same type.
        Quality = Dortario.Framework.ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[0]);
        StarNum = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        // Cells 2 to 5 must each be in a format that ParseColor32 accepts. Their order decides
        // which colour becomes the name, outline or background colour.
        NameColor = Dortario.Framework.ConfigConvertExtend.ParseColor32(dataStrs[2]);
        OutlineColor = Dortario.Framework.ConfigConvertExtend.ParseColor32(dataStrs[3]);
        BgColor1 = Dortario.Framework.ConfigConvertExtend.ParseColor32(dataStrs[4]);
        BgColor2 = Dortario.Framework.ConfigConvertExtend.ParseColor32(dataStrs[5]);
        BgPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[6]);
        TacBgPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[7]);
        Name = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[8]);
    }
}
