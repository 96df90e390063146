/// <summary>
/// Name and icon for one equipment slot, keyed by EquipSlot.
/// </summary>
public class Data_EquipSlot {
    // Excel表中顺序   0
    public EquipSlot Slot;
    // Excel表中顺序   1
    public string Name;
    // Excel表中顺序   2
    public string IconPath;
    /// <summary>
    /// Index = 0 ; Type = Enum(EquipSlot) ; Name = Slot
    /// Index = 1 ; Type = string ; Name = Name
    /// Index = 2 ; Type = string ; Name = IconPath
    /// </summary>
    public Data_EquipSlot(string[] dataStrs){
        // Needs at least 3 cells.
        Slot = Dortario.Framework.ConfigConvertExtend.ParseEnum<EquipSlot>(dataStrs[0]);
        Name = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        IconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[2]);
    }
}
