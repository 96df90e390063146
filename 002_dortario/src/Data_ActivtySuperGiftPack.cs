/*
 * Extends the store product config with a gift pack's ids, two names, reward lists, duration,
 * flags and main icon, read from columns 1 to 10 of the same row.
 */
using Dortario.Framework;

//ActivtySuperGiftPack实体
public class Data_ActivtySuperGiftPack : StoreProductCfg
{
    //活动ID
    public int Id;
    //所属行为ID
    public int ActivityId;
    //名称1
    public string Name1;
    //名称2
    public string Name2;
    //道具ID
    public int[] RewardIds;
    //道具数量
    public int[] RewardCounts;
    //持续时间
    public int Time;
    //是否显示折扣
    public int ShowDiscount;
    //所属的页签
    public int OpenId;
    //礼包主icon图路径
    public string MainIconPath;
    
    public Data_ActivtySuperGiftPack(string[] dataStrs)
        : base(dataStrs)
    {
	    // Column 0 is skipped here, as in the other StoreProductCfg subclasses in this document.
	    int index = 1;
        Id = dataStrs[index++].ParseInt();
        ActivityId = dataStrs[index++].ParseInt();
        Name1 = dataStrs[index++].ParseString();
        Name2 = dataStrs[index++].ParseString();
        // Ids and counts come from separate cells and pair by position.
        RewardIds = dataStrs[index++].ParseIntArray();
        RewardCounts = dataStrs[index++].ParseIntArray();
        Time = dataStrs[index++].ParseInt();
        // ShowDiscount is read as an int rather than a bool.
        ShowDiscount = dataStrs[index++].ParseInt();
        OpenId = dataStrs[index++].ParseInt();
        MainIconPath = dataStrs[index++].ParseString();
    }
}
