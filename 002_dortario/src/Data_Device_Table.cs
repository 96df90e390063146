/*
 * Holds one device table row from cells 0 to 5: an int id, an AdventurerType and an EquipSlot from
 * cells 1 and 2, then a name, a default equip id and an icon path.
 */
using Dortario.Framework;

[System.Serializable]
public class Data_Device_Table
{
   public int DeviceTableID;
    public AdventurerType AdventurerType;
   public EquipSlot Slot;
   public string Name;
   public int DefaultEquipId;
   public string DeviceTableIconPath;
    public Data_Device_Table(string[] dataStrs)
    {
           DeviceTableID = dataStrs[0].ParseInt();
           AdventurerType = dataStrs[1].ParseEnum<AdventurerType>();
           Slot = dataStrs[2].ParseEnum<EquipSlot>();
           Name = dataStrs[3].ParseString();
           DefaultEquipId = dataStrs[4].ParseInt();
           DeviceTableIconPath = dataStrs[5].ParseString();
    }
}
