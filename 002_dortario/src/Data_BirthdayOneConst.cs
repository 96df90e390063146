/*
 * Holds the birthday event's constants for the experience item: its icon path, purchase price,
 * display name and description, read by position from columns 0 to 4.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneConst
{
    public int Id;
    /// <summary>
    /// 经验item的icon
    /// </summary>
    public string PassExpIcon;
    /// <summary>
    /// 购买消耗糖果数
    /// </summary>
    public int PassExpCostDiamond;
    /// <summary>
    /// item的名字
    /// </summary>
    public string PassExpName;
    /// <summary>
    /// item的描述
    /// </summary>
    public string PassExpDesc;

    /// <summary>
    /// Requires five cells. Apart from Id, the price is the only numeric field.
    /// </summary>
    public Data_BirthdayOneConst(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        PassExpIcon = dataStrs[1].ParseString();
        PassExpCostDiamond = dataStrs[2].ParseInt();
        PassExpName = dataStrs[3].ParseString();
        PassExpDesc = dataStrs[4].ParseString();
    }
}
