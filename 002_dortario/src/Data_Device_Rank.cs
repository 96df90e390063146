/*
 * Holds one row of three ints from cells 0 to 2: terrain id, device id and RankLvl.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device_Rank
{
   public int TerrainID;
   public int DeviceID;
   public int RankLvl;
    public Data_Device_Rank(string[] dataStrs)
    {
           TerrainID = dataStrs[0].ParseInt();
           DeviceID = dataStrs[1].ParseInt();
           RankLvl = dataStrs[2].ParseInt();
    }
}
