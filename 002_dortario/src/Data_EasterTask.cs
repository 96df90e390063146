/// <summary>
/// Easter task row. Cells 0 to 7 are parsed by Data_Task, and only AddExp in cell 8 is added here.
/// </summary>
public class Data_EasterTask: Data_Task {
    // Excel表中顺序   8
    public int AddExp;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = ID
    /// Index = 1 ; Type = string ; Name = DescCode
    /// Index = 2 ; Type = string ; Name = PaytagCode
    /// Index = 3 ; Type = int[] ; Name = RewardIDs
    /// Index = 4 ; Type = double[] ; Name = RewardNums
    /// Index = 5 ; Type = int ; Name = LvExp
    /// Index = 6 ; Type = TaskTypeEnum ; Name = ConditionType
    /// Index = 7 ; Type = int[] ; Name = ConditionParams
    /// Index = 8 ; Type = int ; Name = AddExp
    /// </summary>
    public Data_EasterTask(string[] dataStrs): base(dataStrs){
        // The base constructor runs first, so the row must have at least 9 cells for this read.
        AddExp = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[8]);
    }
}
