/// <summary>
/// Equipment row. SpineSlots and SpritePaths come from separate cells, and nothing here checks that
/// their lengths match.
/// </summary>
public class Data_Equip {
    // Excel表中顺序   0
    public int EquipId;
    // Excel表中顺序   1
    public AdventurerType AdventurerType;
    // Excel表中顺序   2
    public EquipSlot Slot;
    // Excel表中顺序   3
    public WeaponType WeaponType;
    // Excel表中顺序   4
    public int BulletId;
    // Excel表中顺序   5
    public string Name;
    // Excel表中顺序   6
    public string IconPath;
    // Excel表中顺序   7
    public EquipSpineSlot[] SpineSlots;
    // Excel表中顺序   8
    public string[] SpritePaths;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = EquipId
    /// Index = 1 ; Type = Enum(AdventurerType) ; Name = AdventurerType
    /// Index = 2 ; Type = Enum(EquipSlot) ; Name = Slot
    /// Index = 3 ; Type = Enum(WeaponType) ; Name = WeaponType
    /// Index = 4 ; Type = int ; Name = BulletId
    /// Index = 5 ; Type = string ; Name = Name
    /// Index = 6 ; Type = string ; Name = IconPath
    /// Index = 7 ; Type = Enum(SpineSlot)[] ; Name = SpineSlots
    /// Index = 8 ; Type = string[] ; Name = SpritePaths
    /// </summary>
    public Data_Equip(string[] dataStrs){
        // Needs at least 9 cells. Cells 1 to 3 are each parsed with a different enum type, so
        // their column order matters.
        EquipId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        AdventurerType = Dortario.Framework.ConfigConvertExtend.ParseEnum<AdventurerType>(dataStrs[1]);
        Slot = Dortario.Framework.ConfigConvertExtend.ParseEnum<EquipSlot>(dataStrs[2]);
        WeaponType = Dortario.Framework.ConfigConvertExtend.ParseEnum<WeaponType>(dataStrs[3]);
        BulletId = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[4]);
        Name = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[5]);
        IconPath = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[6]);
        // The sheet header types this column as Enum(SpineSlot), but it is parsed as
        // EquipSpineSlot.
        SpineSlots = Dortario.Framework.ConfigConvertExtend.ParseEnumArray<EquipSpineSlot>(dataStrs[7]);
        // The sprite paths are parsed separately from SpineSlots, so they line up with the slots
        // only by index.
        SpritePaths = Dortario.Framework.ConfigConvertExtend.ParseStringArray(dataStrs[8]);
    }
}
