/*
 * Parses one sixteen-column row that configures a video ad type. It holds daily counts and
 * cooldowns, with a second pair of arrays for the no-ads case, then a replay weight, reward
 * parameters, the related system, and bubble and popup display assets.
 */
using Dortario.Framework;
using Dortario.PB;

//添加广告类型

public class Data_Ads
{
    public ETVideoType  id;//广告id
    public int[] AdsNumbers;//广告日可观看总次数
    public int[] AdsCD;//广告观看后广告cd时间
    public int[] AdsNumbers_NoAd;//去除广告后的广告日可观看总次数
    public int[] AdsCD_NoAd;//去除广告后的广告观看后广告cd时间
    public int PlayWeight;//广告二次观看权重
    public float[] RewardParam;//广告对应奖励参数
    public SystemIDEnum SystemType; //广告相关系统
    public string BubbleIconPath; //气泡图路径
    public string SkeletonPath;//气泡t图path
    public string AnimName;//气泡动画名字
    public string MaterialPath;//材质
    public string IconSkeletonPath;//飘字图标动画
    public string IconAnimName;//图标动画名字
    public string Title;//飘字界面标题
    public string Desc;//飘字文字

    public Data_Ads(string[] dataStrs)
    {
	    // Index 0 is parsed as the ETVideoType enum that identifies the row.
	    int index = 0;

        id = dataStrs[index++].ParseEnum<ETVideoType>();
        // Count and cooldown are arrays, each from one cell; the _NoAd pair that follows holds the
        // matching values for players with ads removed, per the field comments.
        AdsNumbers = dataStrs[index++].ParseIntArray();
        AdsCD = dataStrs[index++].ParseIntArray();
        AdsNumbers_NoAd = dataStrs[index++].ParseIntArray();
        AdsCD_NoAd = dataStrs[index++].ParseIntArray();
        PlayWeight = dataStrs[index++].ParseInt();
        // Reward parameters are floats, unlike the int columns around them.
        RewardParam = dataStrs[index++].ParseFloatArray();
        SystemType = dataStrs[index++].ParseEnum<SystemIDEnum>();
        // Indices 8 to 15 are all plain strings for assets and popup text.
        BubbleIconPath = dataStrs[index++].ParseString();
        SkeletonPath = dataStrs[index++].ParseString();
        AnimName = dataStrs[index++].ParseString();
        MaterialPath = dataStrs[index++].ParseString();
        IconSkeletonPath = dataStrs[index++].ParseString();
        IconAnimName = dataStrs[index++].ParseString();
        Title = dataStrs[index++].ParseString();
        Desc = dataStrs[index++].ParseString();
    }
}
