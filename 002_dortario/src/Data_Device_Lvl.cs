/*
 * Holds one device level row from cells 0 to 6: terrain id, device id, level and StarSubId as
 * ints, then Cost, Profit and GenerateProbability as doubles. The Data_Device_Lvl subclasses reuse
 * this parsing unchanged.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device_Lvl
{
   public int TerrainID;
   public int DeviceID;
   public int Lvl;
   public int StarSubId;
   public double Cost;
   public double Profit;
   public double GenerateProbability;
    public Data_Device_Lvl(string[] dataStrs)
    {
           TerrainID = dataStrs[0].ParseInt();
           DeviceID = dataStrs[1].ParseInt();
           Lvl = dataStrs[2].ParseInt();
           StarSubId = dataStrs[3].ParseInt();
           Cost = dataStrs[4].ParseDouble();
           Profit = dataStrs[5].ParseDouble();
           GenerateProbability = dataStrs[6].ParseDouble();
    }
}
