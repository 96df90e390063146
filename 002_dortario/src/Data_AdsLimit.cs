/*
 * Parses a three-column row: an ad type enum, its view limit, and the limit with ads removed.
 */
using Dortario.Framework;
using Dortario.PB;

public class Data_AdsLimit
{
    public ETVideoType id;//广告id
    public int LimitCount;//观看次数
    public int LimitCount_RemoveAds;//去广告观看次数

    public Data_AdsLimit(string[] dataStrs)
    {
	    int index = 0;
        id = dataStrs[index++].ParseEnum<ETVideoType>();
        LimitCount = dataStrs[index++].ParseInt();
        LimitCount_RemoveAds= dataStrs[index++].ParseInt();
    }
}
