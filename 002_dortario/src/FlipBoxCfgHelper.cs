/*
 * Holds the flip-box base settings and the award lists, which Init splits into first-entry awards
 * and regular awards. It works out from the player's daily flip count and last flip time whether a
 * flip is available and how many seconds remain until the next one. While flips remain today,
 * GetFlipBoxCD uses the per-flip cooldown.
 */
using System.Collections.Generic;
using System.Linq;

public static class FlipBoxCfgHelper
{
    public static Data_FlipBoxCfg BaseCfg { get; private set; }
    static Data_FlipBoxAward[] AwardCfgs;
    static Data_FlipBoxAward[] FirstAwardCfgs;

    public static void Init(Data_FlipBoxCfg[] boxCfgs, Data_FlipBoxAward[] awardCfgs)
    {
        // Only the first base row is used, and an empty array throws here.
        BaseCfg = boxCfgs[0];

        List<Data_FlipBoxAward> tmp_AwardCfgs = new List<Data_FlipBoxAward>();
        List<Data_FlipBoxAward> tmp_FirstAwardCfgs = new List<Data_FlipBoxAward>();
        foreach (var item in awardCfgs)
        {
            // Each award goes into exactly one of the two lists, chosen by its first-entry flag.
            if (item.isFirstEnter)
            {
                tmp_FirstAwardCfgs.Add(item);
            }
            else
            {
                tmp_AwardCfgs.Add(item);
            }
        }
        AwardCfgs = tmp_AwardCfgs.ToArray();
        FirstAwardCfgs = tmp_FirstAwardCfgs.ToArray();
    }

    /// <summary>
    /// 获取所有奖励
    /// </summary>
    /// <param name="isFirstEnter">是否首次进入游戏</param>
    public static Data_FlipBoxAward[] GetAllAwards(bool isFirstEnter = false)
    {
        if (isFirstEnter)
        {
            return FirstAwardCfgs;
        }
        else
        {
            return AwardCfgs;
        }
    }

    /// <summary>
    /// 判断今天是否有翻牌次数
    /// </summary>
    public static bool IsTodayHasFlipTime() => BaseCfg.DailyUplimit - GameEntity.DataCtrl.FlipBox.GetTodayAlreadyTimes() > 0;

    /// <summary>
    /// 获取翻卡的偏移CD
    /// </summary>
    public static double GetFlipBoxBiasCD()
    {
        var flitBoxLastFlipTime = GameEntity.DataCtrl.FlipBox.GetLastFlipTime().ToLocalDateTime();
        var now = GameEntity.DateTimeServer.Now.ToTimeStramp().ToLocalDateTime();

        // Returns -1 once the cooldown has passed. For example, a FreeBoxCD of 600 with the last
        // flip 200 seconds ago returns 400.
        var cdTime = flitBoxLastFlipTime.AddSeconds(BaseCfg.FreeBoxCD);
        if (now >= cdTime)
        {
            return -1;
        }

        return (cdTime - now).TotalSeconds;
    }

    /// <summary>
    /// 每日翻牌CD时间
    /// </summary>
    public static double GetFlipBoxCD()
    {
        if (IsTodayHasFlipTime())
            return GetFlipBoxBiasCD();

        // With no flips left, the wait lasts until the next local midnight, for example 3600
        // seconds at 23:00.
        var now = System.DateTime.Now;
        return (now.Date.AddDays(1) - now).TotalSeconds;
    }
}
