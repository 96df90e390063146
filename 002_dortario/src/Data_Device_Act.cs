/*
 * Holds one row: an int DeviceID from cell 0, then BgPath and the two ColorStr strings from cells
 * 1 to 3.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device_Act
{
   public int DeviceID;
   public string BgPath;
   public string ProductBgColorStr;
   public string RenovateLvBgColorStr;
    public Data_Device_Act(string[] dataStrs)
    {
           DeviceID = dataStrs[0].ParseInt();
           BgPath = dataStrs[1].ParseString();
           ProductBgColorStr = dataStrs[2].ParseString();
           RenovateLvBgColorStr = dataStrs[3].ParseString();
    }
}
