/*
 * Holds one Christmas pass level row, read from cells 0 to 7 of a string array and ending with a
 * bool in cell 7.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasPassLevel
{
   public int ID;
   public int PassLevel;
   public int LevelNeed;
   public int NormalReward;
   public double NormalRewardNums;
   public int VIPReward;
   public double VIPRewardNums;
   public bool IsShowNext;
    public Data_ChristmasPassLevel(string[] dataStrs)
    {
           ID = dataStrs[0].ParseInt();
           PassLevel = dataStrs[1].ParseInt();
           LevelNeed = dataStrs[2].ParseInt();
           // Normal and VIP rewards each take an id cell and a double amount cell: cells 3 and 4,
           // then cells 5 and 6.
           NormalReward = dataStrs[3].ParseInt();
           NormalRewardNums = dataStrs[4].ParseDouble();
           VIPReward = dataStrs[5].ParseInt();
           VIPRewardNums = dataStrs[6].ParseDouble();
           IsShowNext = dataStrs[7].ParseBool();
    }
}
