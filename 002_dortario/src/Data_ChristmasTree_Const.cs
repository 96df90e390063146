/*
 * Holds a Christmas tree constant row, read from cells 0 to 7 of a string array. Cell 1 is kept as
 * a string, and cells 2 and 3 are parsed into arrays.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasTree_Const
{
   public int Id;
   public string BoxShowTime;
   public int[] BoxRewardIds;
   public double[] BoxRewardNums;
   public double CommitUnitCount;
   public int InviteRewardID;
   public double InviteRewardNum;
   public int InviteLimitDaily;
    public Data_ChristmasTree_Const(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           BoxShowTime = dataStrs[1].ParseString();
           // Ids and amounts are parsed independently, and nothing here checks that their lengths
           // match.
           BoxRewardIds = dataStrs[2].ParseIntArray();
           BoxRewardNums = dataStrs[3].ParseDoubleArray();
           CommitUnitCount = dataStrs[4].ParseDouble();
           InviteRewardID = dataStrs[5].ParseInt();
           InviteRewardNum = dataStrs[6].ParseDouble();
           InviteLimitDaily = dataStrs[7].ParseInt();
    }
}
