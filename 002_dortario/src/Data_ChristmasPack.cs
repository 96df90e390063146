/*
 * Holds one Christmas pack row, read from cells 0 to 6 of a string array in field order.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasPack
{
   public int Id;
   public string Paytag;
   public string Name;
   public int[] RewardIds;
   public double[] RewardNums;
   public SprintActLimitType SprintActLimitType;
   public int LimitNum;
    public Data_ChristmasPack(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           Paytag = dataStrs[1].ParseString();
           Name = dataStrs[2].ParseString();
           // Ids and amounts come from separate cells, so the two arrays can differ in length.
           RewardIds = dataStrs[3].ParseIntArray();
           RewardNums = dataStrs[4].ParseDoubleArray();
           SprintActLimitType = dataStrs[5].ParseEnum<SprintActLimitType>();
           LimitNum = dataStrs[6].ParseInt();
    }
}
