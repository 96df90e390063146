/*
 * Holds one daily reward row. Four cells give the id, NeedPoints, reward id and a double reward
 * amount, in that order.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_DailyReward
{
   public int Id;
   public int NeedPoints;
   public int RewardId;
   public double RewardNum;
    public Data_DailyReward(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           NeedPoints = dataStrs[1].ParseInt();
           RewardId = dataStrs[2].ParseInt();
           RewardNum = dataStrs[3].ParseDouble();
    }
}
