/*
 * Holds one keypoint level row. Terrain, device and keypoint level ints come from cells 0 to 2, an
 * int AttrType from cell 3 and a double AttrMultiple from cell 4.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device_Activity_KeypointLv
{
   public int TerrainID;
   public int DeviceID;
   public int KeypointLv;
   public int AttrType;
   public double AttrMultiple;
    public Data_Device_Activity_KeypointLv(string[] dataStrs)
    {
           TerrainID = dataStrs[0].ParseInt();
           DeviceID = dataStrs[1].ParseInt();
           KeypointLv = dataStrs[2].ParseInt();
           AttrType = dataStrs[3].ParseInt();
           AttrMultiple = dataStrs[4].ParseDouble();
    }
}
