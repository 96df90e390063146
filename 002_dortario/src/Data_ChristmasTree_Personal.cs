/*
 * Holds one personal Christmas tree level row. Cells 0 to 3 give the level, int candy count,
 * reward id and double reward amount.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasTree_Personal
{
   public int Lv;
   public int CandyCount;
   public int RewardId;
   public double RewardNum;
    public Data_ChristmasTree_Personal(string[] dataStrs)
    {
           Lv = dataStrs[0].ParseInt();
           CandyCount = dataStrs[1].ParseInt();
           RewardId = dataStrs[2].ParseInt();
           RewardNum = dataStrs[3].ParseDouble();
    }
}
