/*
 * An invite-reward stage: how many invitees stage Lv needs and the paired reward arrays, where
 * RewardNums[i] is the amount of RewardIds[i].
 */
using Dortario.Framework;

public class Data_ValentinesDayInvite
{
    public int Lv;//阶段
    public int InviteCount;//需要邀请人数
    public int[] RewardIds;//付费点奖励
    public double[] RewardNums;//付费点奖励数量

    public Data_ValentinesDayInvite(string[] dataStrs)
    {
        Lv = dataStrs[0].ParseInt();
        InviteCount = dataStrs[1].ParseInt();
        RewardIds = dataStrs[2].ParseIntArray();
        RewardNums = dataStrs[3].ParseDoubleArray();
    }
}
