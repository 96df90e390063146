using System;
using UnityEngine;

/// <summary>
/// Game prop row. Unlike the other records, these fields carry no sheet-order comments, so the
/// constructor's indices are the only mapping.
/// </summary>
public class Data_GameProps {
    public int id;
    public int ActPropTerrainID;                    // 道具所属地形ID
    public GamePropQualityEnum quality;
    public GamePropsTypeEnum useType;
    public int[] PropParams;
    public int[] PropParams2;
    public int[] PropParams3;
    public bool IsCommonInAllTerrain;                // 是否通用于所有地形
    public string name;
    public string desc;
    public string gainDesc;
    public string iconPath;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = id
    /// Index = 1 ; Type = int ; Name = ActPropTerrainID
    /// Index = 2 ; Type = Enum(GamePropQualityEnum) ; Name = quality
    /// Index = 3 ; Type = Enum(GamePropsTypeEnum) ; Name = UseType
    /// Index = 4 ; Type = int[] ; Name = PropParams
    /// Index = 5 ; Type = int[] ; Name = PropParams2
    /// Index = 6 ; Type = int[] ; Name = PropParams3
    /// Index = 7 ; Type = bool ; Name = IsCommonInAllTerrain
    /// Index = 8 ; Type = string ; Name = name
    /// Index = 9 ; Type = string ; Name = desc
    /// Index = 10 ; Type = string ; Name = gainDesc
    /// Index = 11 ; Type = string ; Name = iconPath
    /// </summary>
    public Data_GameProps(string[] dataStrs){
        // Needs at least 12 cells.
        id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        // ActPropTerrainID is read next to IsCommonInAllTerrain in cell 7. How the two interact is
        // left to the code that reads them.
        ActPropTerrainID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        quality = Dortario.Framework.ConfigConvertExtend.ParseEnum<GamePropQualityEnum>(dataStrs[2]);
        useType = Dortario.Framework.ConfigConvertExtend.ParseEnum<GamePropsTypeEnum>(dataStrs[3]);
        // The three parameter arrays are parsed the same way. Their meaning depends on useType.
        PropParams = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[4]);
        PropParams2 = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[5]);
        PropParams3 = Dortario.Framework.ConfigConvertExtend.ParseIntArray(dataStrs[6]);
        IsCommonInAllTerrain = Dortario.Framework.ConfigConvertExtend.ParseBool(dataStrs[7]);
        name = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[8]);
        desc = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[9]);
        gainDesc = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[10]);
        iconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[11]);
    }
}
