/*
 * Holds one gear quality row, filled by position from eight columns. Columns 0 to 7 map in order
 * to the quality enum, the affix count, the composite need, a piece prop ID, two point counts
 * split at 100, a divine stone count and an icon path.
 */
using System;
using Dortario.Framework;
using Dortario.PB;

public class Data_Gear_Quality
{
    public EquipQuality Quality;
    public Int32 AffixNum;
    public Int32 CompositeNeedNum;
    public Int32 PiecePropId;
    public Int32 PointCountBelow100;
    public Int32 PointCountAbove100;
    public Int32 DivineStoneCountAbove100;
    public String GearPieceIconPath;

    /// <summary>
    /// A row with fewer than eight entries throws IndexOutOfRangeException at the first missing
    /// index, so no partly filled object is returned.
    /// </summary>
    public Data_Gear_Quality(string[] dataStrs)
    {
        Quality = ConfigConvertExtend.ParseEnum<EquipQuality>(dataStrs[0]); //格式: 装备基础品质DataStruct_Config_Equip_Quality;
        AffixNum = ConfigConvertExtend.ParseInt(dataStrs[1]);
        CompositeNeedNum = ConfigConvertExtend.ParseInt(dataStrs[2]);
        PiecePropId = ConfigConvertExtend.ParseInt(dataStrs[3]);
        PointCountBelow100 = ConfigConvertExtend.ParseInt(dataStrs[4]); //格式: 装备基础品质DataStruct_Config_Equip_Quality: 装备基础品质;
        PointCountAbove100 = ConfigConvertExtend.ParseInt(dataStrs[5]); //格式: 装备基础品质DataStruct_Config_Equip_Quality;
        DivineStoneCountAbove100 = ConfigConvertExtend.ParseInt(dataStrs[6]); //格式: 装备基础品质DataStruct_Config_Equip_Quality;
        GearPieceIconPath = ConfigConvertExtend.ParseString(dataStrs[7]);
    }
    
}
