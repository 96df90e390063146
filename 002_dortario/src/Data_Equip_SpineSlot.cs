/// <summary>
/// Maps an EquipSpineSlot to a Spine slot name and attachment name.
/// </summary>
public class Data_Equip_SpineSlot {
    // Excel表中顺序   0
    public EquipSpineSlot SpineSlot;
    // Excel表中顺序   1
    public string SlotName;
    // Excel表中顺序   2
    public string AttachmentName;
    /// <summary>
    /// Index = 0 ; Type = Enum(SpineSlot) ; Name = SpineSlot
    /// Index = 1 ; Type = string ; Name = SlotName
    /// Index = 2 ; Type = string ; Name = AttachmentName
    /// </summary>
    public Data_Equip_SpineSlot(string[] dataStrs){
        // Needs at least 3 cells. The two names are kept as plain strings.
        SpineSlot = Dortario.Framework.ConfigConvertExtend.ParseEnum<EquipSpineSlot>(dataStrs[0]);
        SlotName = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[1]);
        AttachmentName = Dortario.Framework.ConfigConvertExtend.ParseString(dataStrs[2]);
    }
}
