using Dortario.PB;

/// <summary>
/// Unlock row for a prop, giving its owning system and the store product to jump to.
/// </summary>
public class Data_GamePropUnlock {
    // Excel表中顺序   0
    public int Id;
    // Excel表中顺序   1
    public PropsIdEnum PropId;
    // Excel表中顺序   2
    public SystemIDEnum SubjectionSystem;
    // Excel表中顺序   3
    public StoreProductEnum JumpProductId;
    /// <summary>
    /// Index = 0 ; Type = int ; Name = Id
    /// Index = 1 ; Type = Enum(PropEnum) ; Name = PropId
    /// Index = 2 ; Type = Enum(SystemID) ; Name = SubjectionSystem
    /// Index = 3 ; Type = Enum(Stores.StoreProductEnum) ; Name = JumpProductId
    /// </summary>
    public Data_GamePropUnlock(string[] dataStrs){
        // Needs at least 4 cells. Cells 1 to 3 each use a different enum type.
        Id = Dortario.Framework.ConfigConvertExtend.ParseInt(dataStrs[0]);
        PropId = Dortario.Framework.ConfigConvertExtend.ParseEnum<PropsIdEnum>(dataStrs[1]);
        SubjectionSystem = Dortario.Framework.ConfigConvertExtend.ParseEnum<SystemIDEnum>(dataStrs[2]);
        // The cell must match a StoreProductEnum value. The sheet header calls this type
        // Stores.StoreProductEnum.
        JumpProductId = Dortario.Framework.ConfigConvertExtend.ParseEnum<StoreProductEnum>(dataStrs[3]);
    }
}
