/*
 * Warehouse definition: Id, a scene-position code string kept as text, name, the raw material it
 * stores, its starting capacity, icon and prefab path, read from seven columns in that order.
 */
using Dortario.Framework;

public class Data_Warehouse
{
    public int WarehouseId;
    public string SceneWorldPositionCode;
    public string Name;
    public int RawmaterialId;
    public int DefaultCapacity;
    public string Icon;
    public string PrefabPath;

    public Data_Warehouse(string[] dataStrs)
    {
        WarehouseId = dataStrs[0].ParseInt();
        SceneWorldPositionCode = dataStrs[1].ParseString();
        Name = dataStrs[2].ParseString();
        RawmaterialId = dataStrs[3].ParseInt();
        DefaultCapacity = dataStrs[4].ParseInt();
        Icon = dataStrs[5].ParseString();
        PrefabPath = dataStrs[6].ParseString();
    }   
}
