/*
 * Holds one invite level row. Level and invite count come from cells 0 and 1, then reward id and
 * amount arrays come from cells 2 and 3.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasTree_Invite
{
   public int Lv;
   public int InviteCount;
   public int[] RewardIds;
   public double[] RewardNums;
    public Data_ChristmasTree_Invite(string[] dataStrs)
    {
           Lv = dataStrs[0].ParseInt();
           InviteCount = dataStrs[1].ParseInt();
           RewardIds = dataStrs[2].ParseIntArray();
           RewardNums = dataStrs[3].ParseDoubleArray();
    }
}
