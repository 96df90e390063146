/*
 * Holds one constants row: id, total sell limit and total daily trigger limit, read from columns 0
 * to 2 in that order.
 */
using Dortario.Framework;

public class Data_ActBundle_Const
{
    public int Id;
    public int TotalSellLimit;
    public int TotalDailyTriggerLimit;

    public Data_ActBundle_Const(string[] dataStrs)
    {
        this.Id = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.TotalSellLimit = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.TotalDailyTriggerLimit = ConfigConvertExtend.ParseInt(dataStrs[2]);
    }
}
