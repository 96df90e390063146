/*
 * Holds one coach row, read from cells 0 to 12 of a string array in field order. Most cells are
 * strings, cell 3 is a CoachTypeEnum, and cells 0 and 8 to 11 are ints.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Coach
{
   public int coachId;
   public string name;
   public string desc;
   public CoachTypeEnum coachType;
   public string headIcon;
   public string bigIcon;
   public string qualityBg;
   public string incomeDesc;
   public int incomeMultiplier;
   public int offlineMinutes;
   public int battleIncomeMinutes;
   public int convertDiamond;
   public string SceneWorldPositionCode;
    public Data_Coach(string[] dataStrs)
    {
           coachId = dataStrs[0].ParseInt();
           name = dataStrs[1].ParseString();
           desc = dataStrs[2].ParseString();
           coachType = dataStrs[3].ParseEnum<CoachTypeEnum>();
           headIcon = dataStrs[4].ParseString();
           bigIcon = dataStrs[5].ParseString();
           qualityBg = dataStrs[6].ParseString();
           incomeDesc = dataStrs[7].ParseString();
           incomeMultiplier = dataStrs[8].ParseInt();
           offlineMinutes = dataStrs[9].ParseInt();
           battleIncomeMinutes = dataStrs[10].ParseInt();
           convertDiamond = dataStrs[11].ParseInt();
           // Cell 12 is the last one read, so a row with fewer than 13 cells throws
           // IndexOutOfRangeException.
           SceneWorldPositionCode = dataStrs[12].ParseString();
    }
}
