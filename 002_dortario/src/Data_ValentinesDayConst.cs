/*
 * Valentine's event constants: how much personal progress one diamond converts to, the invited
 * player's reward item and amount, and the daily invite cap.
 */
using Dortario.Framework;

public class Data_ValentinesDayConst
{
    public int Id;//唯一id
    /// <summary>
    /// Parsed as double, so a fractional amount per diamond can be set.
    /// </summary>
    public double CommitUnitCount;//单个钻石兑换对应个人进度经验的值
    public int InviteRewardID;//被邀请人获得的激励
    public double InviteRewardNum;//被邀请人获得的激励数量
    public int InviteLimitDaily;//每日限制邀请人数

    public Data_ValentinesDayConst(string[] dataStrs)
    {
        Id = dataStrs[0].ParseInt();
        CommitUnitCount = dataStrs[1].ParseDouble();
        InviteRewardID = dataStrs[2].ParseInt();
        InviteRewardNum = dataStrs[3].ParseDouble();
        InviteLimitDaily = dataStrs[4].ParseInt();
    }
}
