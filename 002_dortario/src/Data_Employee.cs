/// <summary>
/// Staff row linking an employee to a gathering point and a role. Its position is kept as a raw
/// string code, not parsed here.
/// </summary>
public class Data_Employee {
    // Excel表中顺序   0
    public int EmployeeId;
    // Excel表中顺序   1
    public EmployeeType Type;
    // Excel表中顺序   2
    public int GatheringPointId;
    // Excel表中顺序   3
    public int RoleId;
    // Excel表中顺序   4
    public string SceneWorldPositionCode;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = EmployeeId
    /// Index = 1 ; Type = Enum(EmployeeType) ; Name = Type
    /// Index = 2 ; Type = int ; Name = GatheringPointId
    /// Index = 3 ; Type = int ; Name = RoleId
    /// Index = 4 ; Type = string ; Name = SceneWorldPositionCode
    /// </summary>
    public Data_Employee(string[] dataStrs){
        // Needs at least 5 cells.
        EmployeeId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        Type = Dortario.Framework.ConfigConvertExtend.ParseEnum<EmployeeType>(dataStrs[1]);
        GatheringPointId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[2]);
        RoleId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[3]);
        // SceneWorldPositionCode is stored unparsed, so any format rules for it apply where it is
        // read.
        SceneWorldPositionCode = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[4]);
    }
}
