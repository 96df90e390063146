using System;
using UnityEngine;

/// <summary>
/// Background path for one prop quality, keyed by GamePropQualityEnum.
/// </summary>
public class Data_GamePropsQuality {
    public GamePropQualityEnum id;
    public string BgPath;
    /// <summary>
    /// Index = 0 ; Type = Enum(GamePropQualityEnum) ; Name = ID
    /// Index = 1 ; Type = string ; Name = BgPath
    /// </summary>
    public Data_GamePropsQuality(string[] dataStrs){
        // Needs at least 2 cells.
        id = Dortario.Framework.ConfigConvertExtend.ParseEnum<GamePropQualityEnum>(dataStrs[0]);
        BgPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
    }
}
