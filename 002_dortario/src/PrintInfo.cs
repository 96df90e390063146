/*
 * Value type describing one print. Its constructors leave UniqueId at 0. They either take a
 * quality or look it up from config by blueprint id, and IsRandomPrint compares the id with the
 * configured random one.
 */
using Dortario.PB;

public struct PrintInfo
{
    public int UniqueId;
    public int BlueprintId;
    public int Lv;
    public EquipQuality Quality;
    
    public PrintInfo(int blueprintId)
    {
        UniqueId = 0;
        BlueprintId = blueprintId;
        // Level defaults to 1 and quality comes from config for this blueprint id.
        Lv = 1;
        Quality =  BlueprintCfgHelper.GetPrintQuality(blueprintId);
    }
    
    public PrintInfo(int blueprintId, int lv)
    {
        UniqueId = 0;
        BlueprintId = blueprintId;
        Lv = lv;
        Quality =  BlueprintCfgHelper.GetPrintQuality(blueprintId);
    }
    
    public PrintInfo(int blueprintId, int lv, EquipQuality quality)
    {
        UniqueId = 0;
        BlueprintId = blueprintId;
        Lv = lv;
        Quality = quality;
    }

    public bool IsRandomPrint()
    {
        return this.BlueprintId == BlueprintCfgHelper.GetRandomPrintId();
    }
}
