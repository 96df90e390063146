/*
 * Holds a two-cell constant row: an id from cell 0 and an int from cell 1.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_CumulativePay_Const
{
   public int Id;
   public int DailyDiamondRewardNum;
    public Data_CumulativePay_Const(string[] dataStrs)
    {
           Id = dataStrs[0].ParseInt();
           DailyDiamondRewardNum = dataStrs[1].ParseInt();
    }
}
