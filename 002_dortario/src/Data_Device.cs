/*
 * Holds one device row, read from cells 0 to 16 of a string array; each field takes the cell at
 * its position in declaration order. Cell 3 is a DeviceType, cell 5 a float, cells 6, 7 and 14 are
 * int arrays, cell 15 is a double, and the rest are ints or strings.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device
{
   public int DeviceId;
   public int DeviceIndex;
   public string SceneWorldPositionCode;
   public DeviceType Type;
   public int ProductId;
   public float ProcessingDuration;
   public int[] NeedRawmaterialIds;
   public int[] NeedRawmaterialNum;
   public int BindingTerrainUpgradeId;
   public int UnlcokShopLv;
   public int RewardId;
   public int GenerateInterval;
   public int SupervisorId;
   public int SupervisorDirection;
   public int[] UnlockLevel;
   public double SupervisorUpgradePropExtraValue;
   public string PrefabPath;
    public Data_Device(string[] dataStrs)
    {
           DeviceId = dataStrs[0].ParseInt();
           DeviceIndex = dataStrs[1].ParseInt();
           SceneWorldPositionCode = dataStrs[2].ParseString();
           Type = dataStrs[3].ParseEnum<DeviceType>();
           ProductId = dataStrs[4].ParseInt();
           ProcessingDuration = dataStrs[5].ParseFloat();
           // Ids and counts are parsed from separate cells, so whether they have equal lengths
           // depends on the data.
           NeedRawmaterialIds = dataStrs[6].ParseIntArray();
           NeedRawmaterialNum = dataStrs[7].ParseIntArray();
           BindingTerrainUpgradeId = dataStrs[8].ParseInt();
           UnlcokShopLv = dataStrs[9].ParseInt();
           RewardId = dataStrs[10].ParseInt();
           GenerateInterval = dataStrs[11].ParseInt();
           SupervisorId = dataStrs[12].ParseInt();
           SupervisorDirection = dataStrs[13].ParseInt();
           UnlockLevel = dataStrs[14].ParseIntArray();
           SupervisorUpgradePropExtraValue = dataStrs[15].ParseDouble();
           // Reading cell 16 means a row with fewer than 17 cells throws IndexOutOfRangeException.
           PrefabPath = dataStrs[16].ParseString();
    }
}
