/*
 * Builds the New Year pass experience constants from one row of string cells. The row holds an id,
 * icon, diamond cost, name and description.
 */
using Dortario.Framework;

/// <summary>
/// 春节等级奖励 config
/// NewYear_Const.xlsx
/// </summary>
public class Data_NewYear_Const
{
    public int Id;
    public string PassExpIcon;
    public int PassExpCostDiamond;
    public string PassExpName;
    public string PassExpDesc;

    public Data_NewYear_Const(string[] dataStrs)
    {
        // The five columns are read by fixed index 0 to 4. Shifting a column in the sheet shifts
        // every later field.
        Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        PassExpIcon = ConfigConvertExtend.ParseString(dataStrs[1]);
        PassExpCostDiamond = ConfigConvertExtend.ParseInt(dataStrs[2]);
        PassExpName = ConfigConvertExtend.ParseString(dataStrs[3]);
        PassExpDesc = ConfigConvertExtend.ParseString(dataStrs[4]);
    }
}
