/*
 * Parses an eight-column row describing an item bought through ads: the item enum, count, ad
 * cooldown in minutes, two cost arrays, the video type and icons.
 */
using Dortario.Framework;
//广告购买的道具
public class Data_Ads_Buy
{
    public PropsIdEnum ID;
    //道具数量
    public double Count;
    public double ADCDMinutes;
    //积分消耗
    public int[] OtherPurchaseItemsIncomeMultiplier;
    //钻石消耗
    public int[] OtherPurchaseItemsCostDiamond;

    //视频类型
    public ETVideoType VideoType;

    public string MainIconPath;         // 主角图标路径

    public string[] SmallIconPaths;         // 配角图标路径

    public Data_Ads_Buy(string[] dataStrs)
    {
        int index = 0;

        ID = dataStrs[index++].ParseEnum<PropsIdEnum>();
        Count = dataStrs[index++].ParseDouble();
        ADCDMinutes = dataStrs[index++].ParseDouble();
        // The two int arrays come from adjacent cells, the multiplier first and the diamond cost
        // second.
        OtherPurchaseItemsIncomeMultiplier = dataStrs[index++].ParseIntArray();
        OtherPurchaseItemsCostDiamond = dataStrs[index++].ParseIntArray();
        VideoType = dataStrs[index++].ParseEnum<ETVideoType>();

        // One main icon path, then a string array of secondary icon paths.
        MainIconPath = dataStrs[index++].ParseString();
        SmallIconPaths = dataStrs[index++].ParseStringArray();
    }
}
