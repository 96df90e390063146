/*
 * Extension methods that look up an ad-purchase config row's reward prop ID and amount by passing
 * its ID, and its Count, to GamePropCfgHelper.
 */
using Dortario.Framework;

public static class ADsBuyCfgExtend
{
    /// <summary>
    /// 获取奖励的道具ID
    /// </summary>
    public static int GetAwardPropID(this Data_Ads_Buy cfg)
    {
        return GamePropCfgHelper.GetAwardPropID((int)cfg.ID);
    }

    /// <summary>
    /// 道具数量
    /// </summary>
    public static double GetAwardPropCount(this Data_Ads_Buy cfg)
    {
        return GamePropCfgHelper.GetAwardPropCount((int)cfg.ID, cfg.Count);
    }
}
