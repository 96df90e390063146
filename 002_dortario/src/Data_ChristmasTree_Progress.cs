/*
 * Holds one Christmas tree progress row: an int level from cell 0 and four double candy counts
 * from cells 1 to 4, one field per cell.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_ChristmasTree_Progress
{
   public int Lv;
   public double CandyCount1;
   public double CandyCount2;
   public double CandyCount3;
   public double CandyCount4;
    public Data_ChristmasTree_Progress(string[] dataStrs)
    {
           Lv = dataStrs[0].ParseInt();
           CandyCount1 = dataStrs[1].ParseDouble();
           CandyCount2 = dataStrs[2].ParseDouble();
           CandyCount3 = dataStrs[3].ParseDouble();
           CandyCount4 = dataStrs[4].ParseDouble();
    }
}
