/*
 * Holds one server Christmas tree level row from cells 0 to 4: level, candy count, reward id, a
 * double reward amount and AnimLv.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasTree_Server
{
   public int Lv;
   public int CandyCount;
   public int RewardId;
   public double RewardNum;
   public int AnimLv;
    public Data_ChristmasTree_Server(string[] dataStrs)
    {
           Lv = dataStrs[0].ParseInt();
           CandyCount = dataStrs[1].ParseInt();
           RewardId = dataStrs[2].ParseInt();
           RewardNum = dataStrs[3].ParseDouble();
           AnimLv = dataStrs[4].ParseInt();
    }
}
