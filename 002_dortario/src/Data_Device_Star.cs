/*
 * Holds one device star row, read from cells 0 to 12 of a string array in declaration order.
 * StarMultiple and RewardNum are doubles from cells 3 and 8; every other cell is an int, including
 * the four PointRewardCount fields in cells 9 to 12.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device_Star
{
   public int TerrainID;
   public int DeviceID;
   public int StarSubId;
   public double StarMultiple;
   public int StarLvl;
   public int RankLvl;
   public int SitNum;
   public int RewardId;
   public double RewardNum;
   public int WeeklyRankPointRewardCount;
   public int ChristmasPointRewardCount;
   public int ValentinesPointRewardCount;
   public int BirthdayOnePointRewardCount;
    public Data_Device_Star(string[] dataStrs)
    {
           TerrainID = dataStrs[0].ParseInt();
           DeviceID = dataStrs[1].ParseInt();
           StarSubId = dataStrs[2].ParseInt();
           StarMultiple = dataStrs[3].ParseDouble();
           StarLvl = dataStrs[4].ParseInt();
           RankLvl = dataStrs[5].ParseInt();
           SitNum = dataStrs[6].ParseInt();
           RewardId = dataStrs[7].ParseInt();
           RewardNum = dataStrs[8].ParseDouble();
           WeeklyRankPointRewardCount = dataStrs[9].ParseInt();
           ChristmasPointRewardCount = dataStrs[10].ParseInt();
           ValentinesPointRewardCount = dataStrs[11].ParseInt();
           // Cell 12 is read last, so a row needs at least 13 cells.
           BirthdayOnePointRewardCount = dataStrs[12].ParseInt();
    }
}
