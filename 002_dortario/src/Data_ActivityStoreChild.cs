/*
 * Extends the store product config with an activity id, an item, its count and an icon path, all
 * read from the same row.
 */
using Dortario.Framework;

//ActivityStoreChild实体
public class Data_ActivityStoreChild : StoreProductCfg
{
    //商品可用活动ID
    public int ActTerrainID;

    //道具ID
    public int PropId;

    //道具数量
    public double PropCount;

    //图标路径
    public string IconPath;
    
    public Data_ActivityStoreChild(string[] dataStrs)
        : base(dataStrs)
    {
	    // Starts at column 1, so column 0 is not parsed by this class; its fields occupy columns 1
	    // to 4.
	    int index = 1;
        ActTerrainID = dataStrs[index++].ParseInt();
        PropId = dataStrs[index++].ParseInt();
        PropCount = dataStrs[index++].ParseDouble();
        IconPath = dataStrs[index++].ParseString();
    }
}
