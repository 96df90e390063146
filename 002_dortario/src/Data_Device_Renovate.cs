/*
 * Holds one device renovate row. Device id and level come from cells 0 and 1 and a double
 * multiplier from cell 2; prop id and amount arrays from cells 3 and 4 are parsed separately.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device_Renovate
{
   public int DeviceID;
   public int RenovateLv;
   public double IncomeMultiplier;
   public int[] RenovateNeedPropIds;
   public double[] RenovateNeedPropNums;
    public Data_Device_Renovate(string[] dataStrs)
    {
           DeviceID = dataStrs[0].ParseInt();
           RenovateLv = dataStrs[1].ParseInt();
           IncomeMultiplier = dataStrs[2].ParseDouble();
           RenovateNeedPropIds = dataStrs[3].ParseIntArray();
           RenovateNeedPropNums = dataStrs[4].ParseDoubleArray();
    }
}
