/*
 * Holds one bundle group row: group id, sell limit and daily trigger limit, read from columns 0 to
 * 2 in that order.
 */
using Dortario.Framework;

public class Data_ActBundle_BundleGroup
{
    public int GroupId;
    public int SellLimit;
    public int DailyTriggerLimit;

    public Data_ActBundle_BundleGroup(string[] dataStrs)
    {
        this.GroupId = ConfigConvertExtend.ParseInt(dataStrs[0]);
        this.SellLimit = ConfigConvertExtend.ParseInt(dataStrs[1]);
        this.DailyTriggerLimit = ConfigConvertExtend.ParseInt(dataStrs[2]);
    }
}
