/*
 * Holds one cumulative pay reward row from cells 0 to 4: activity id, row id, a double PayDollars,
 * and reward id and amount arrays.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_CumulativePay_Reward
{
   public int ActivityID;
   public int ID;
   public double PayDollars;
   public int[] RewardIDs;
   public double[] RewardNums;
    public Data_CumulativePay_Reward(string[] dataStrs)
    {
           ActivityID = dataStrs[0].ParseInt();
           ID = dataStrs[1].ParseInt();
           PayDollars = dataStrs[2].ParseDouble();
           RewardIDs = dataStrs[3].ParseIntArray();
           RewardNums = dataStrs[4].ParseDoubleArray();
    }
}
