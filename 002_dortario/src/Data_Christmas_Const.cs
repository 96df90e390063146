/*
 * Holds a Christmas constant row from cells 0 to 7 of a string array. Four PassExp fields surround
 * an int diamond cost, and three int arrays for the tree rewards follow.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Christmas_Const
{
   public int Id;
   public string PassExpIcon;
   public int PassExpCostDiamond;
   public string PassExpName;
   public string PassExpDesc;
   public int[] ChristmasTreeRewardIds;
   public int[] ChristmasTreeRewardNums;
   public int[] ChristmasTreeRewardWeight;
    public Data_Christmas_Const(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           PassExpIcon = dataStrs[1].ParseString();
           PassExpCostDiamond = dataStrs[2].ParseInt();
           PassExpName = dataStrs[3].ParseString();
           PassExpDesc = dataStrs[4].ParseString();
           // Ids, amounts and weights are parsed separately, and nothing here checks that their
           // lengths match.
           ChristmasTreeRewardIds = dataStrs[5].ParseIntArray();
           ChristmasTreeRewardNums = dataStrs[6].ParseIntArray();
           ChristmasTreeRewardWeight = dataStrs[7].ParseIntArray();
    }
}
