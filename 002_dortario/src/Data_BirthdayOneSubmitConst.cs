/*
 * Single-row constants for the birthday submission feature: a unit count per commit, the invite
 * reward id and amount, and a daily invite limit, read from columns 0 to 4.
 */
using Dortario.Framework;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using Dortario.PB;

public class Data_BirthdayOneSubmitConst
{
    public int Id;
    public double CommitUnitCount;
    public int InviteRewardID;
    public double InviteRewardNum;
    public int InviteLimitDaily;

    public Data_BirthdayOneSubmitConst(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        CommitUnitCount = dataStrs[1].ParseDouble();
        InviteRewardID = dataStrs[2].ParseInt();
        InviteRewardNum = dataStrs[3].ParseDouble();
        InviteLimitDaily = dataStrs[4].ParseInt();
    }
}
