using System;
using UnityEngine;

/// <summary>
/// Effect resource row, keyed by EffectEnum. The sheet header calls cell 5 MaxPoolCount, but it
/// fills MaxCount.
/// </summary>
public class Data_EffectRes {
    // Excel表中顺序   0
    public EffectEnum ID;
    // Excel表中顺序   1
    public string Res;
    // Excel表中顺序   2
    public bool IsUIFx;
    // Excel表中顺序   3
    public float Time;
    // Excel表中顺序   4
    public int AudioID;
    // Excel表中顺序   5
    public int MaxCount;
    // Excel表中顺序   6
    public Vector3 Scale;
    /// <summary>
    /// Index = 0 ; Type = Enum(EffectEnum) ; Name = EffectID
    /// Index = 1 ; Type = string ; Name = Res
    /// Index = 2 ; Type = bool ; Name = IsUIFx
    /// Index = 3 ; Type = float ; Name = Time
    /// Index = 4 ; Type = int ; Name = AudioID
    /// Index = 5 ; Type = int ; Name = MaxPoolCount
    /// Index = 6 ; Type = Vector3 ; Name = Scale
    /// </summary>
    public Data_EffectRes(string[] dataStrs){
        // Needs at least 7 cells. Cell 0 must name a value of EffectEnum.
        ID = Dortario.Framework.ConfigConvertExtend.ParseEnum<EffectEnum>(dataStrs[0]);
        Res = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        IsUIFx = Dortario.Framework.ConfigConvertExtend.ParseBool(dataStrs[2]);
        Time = Dortario.Framework.ConfigConvertExtend.ParseFloat(dataStrs[3]);
        AudioID = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[4]);
        MaxCount = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[5]);
        // The cell must be in a format that ParseVector3 accepts.
        Scale = Dortario.Framework.ConfigConvertExtend.ParseVector3(dataStrs[6]);
    }
}
