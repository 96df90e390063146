using Dortario.PB;

/// <summary>
/// Free reward for one system, keyed by SystemIDEnum rather than a plain int.
/// </summary>
public class Data_FreeReward {
    // Excel表中顺序   0
    public Dortario.PB.SystemIDEnum Id;
    // Excel表中顺序   1
    public int PropId;
    // Excel表中顺序   2
    public double PropCount;
    // Excel表中顺序   3
    public int CountDownMinutes;
    /// <summary>
    /// Index = 0 ; Type = Enum(SystemID) ; Name = SystemId
    /// Index = 1 ; Type = int ; Name = PropId
    /// Index = 2 ; Type = double ; Name = PropCount
    /// Index = 3 ; Type = int ; Name = CountDownMinutes
    /// </summary>
    public Data_FreeReward(string[] dataStrs){
        // Needs at least 4 cells. The countdown is stored in minutes.
        Id = Dortario.Framework.ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[0]);
        PropId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[1]);
        PropCount = Dortario.Framework.ConfigConvertExtend.ParseDouble(dataStrs[2]);
        // CountDownMinutes is a whole number of minutes, so any conversion to seconds happens
        // where it is read.
        CountDownMinutes = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
    }
}
