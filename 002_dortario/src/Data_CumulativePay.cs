/*
 * Holds one cumulative pay activity row: an activity id from cell 0, then preview reward id and
 * double amount arrays from cells 1 and 2.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_CumulativePay
{
   public int ActivityID;
   public int[] PreviewRewardIDs;
   public double[] PreviewRewardNums;
    public Data_CumulativePay(string[] dataStrs)
    {
           ActivityID = dataStrs[0].ParseInt();
           PreviewRewardIDs = dataStrs[1].ParseIntArray();
           PreviewRewardNums = dataStrs[2].ParseDoubleArray();
    }
}
