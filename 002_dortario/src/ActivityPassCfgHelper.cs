/*
 * Loads activity-pass configs and answers questions about the player's current pass, its level cap
 * and experience cap. Init takes the first constant row, indexes passes by pass ID and groups
 * level rewards by pass ID and then level. The player's pass ID, level, experience, VIP state and
 * claim records come from GameEntity.DataCtrl.ActivityPass. Getters that miss log and return null,
 * zero or an empty list, and the level and experience caps are both computed from the reward
 * table.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/*
 *活跃通行证cfg
 */
public static class ActivityPassCfgHelper
{
    public static Data_ActivityPassConst Const;

    private static Dictionary<int, Data_ActivityPass> m_ActivityPassDic =
        new Dictionary<int, Data_ActivityPass>(); //活跃通行证，key为passId

    private static Dictionary<int, Dictionary<int, Data_ActivityPass_Reward>> m_ActivityPassRewardDic =
        new Dictionary<int, Dictionary<int, Data_ActivityPass_Reward>>(); //活跃通行证等级，key为passId，子字典key为passLevel


    public static void Init(Data_ActivityPassConst[] constCfgs, Data_ActivityPass[] activityPassCfgs,
        Data_ActivityPass_Reward[] activityPassRewardCfgs)
    {
        // Only the first constant row is used, so constCfgs must have at least one element.
        Const = constCfgs[0];
        foreach (var c in activityPassCfgs)
        {
            // A repeated PassID makes Dictionary.Add throw, and so does a repeated level within
            // one pass.
            m_ActivityPassDic.Add(c.PassID, c);
        }

        foreach (var c in activityPassRewardCfgs)
        {
            var rewardCfgs = m_ActivityPassRewardDic.GetOrAdd(c.ActivityPassID);
            rewardCfgs.Add(c.PassLevel, c);
        }
    }

    /// <summary>
    /// 尝试计算当前已满足条件的第一个没领取的奖励，返回是否有可领取奖励
    /// </summary>
    public static bool IsAnyRewardCanGet(out int firstCanGetRewardLv)
    {
        var passId = GameEntity.DataCtrl.ActivityPass.CurPassId;
        var lv = GameEntity.DataCtrl.ActivityPass.CurrentLevel;
        var exp = GameEntity.DataCtrl.ActivityPass.AllExp;
        var isVip = GameEntity.DataCtrl.ActivityPass.IsVip;
        //如果加满经验了，说明该领取最后一级奖励了，这里就需要+1来判断后面的条件，这样才能满足等级和经验只有一个加满时是能领取奖励的
        if (lv == ActivityPassCfgHelper.GetPassMaxLevel(passId) &&
            exp >= ActivityPassCfgHelper.GetPassMaxExp(passId))
        {
            lv = lv + 1;
        }

        // Levels are checked from 1 upward, normal reward before VIP reward, so the lowest
        // unclaimed level is returned.
        for (int i = 1; i < lv; i++)
        {
            //普通奖励是否能领取
            if (!GameEntity.DataCtrl.ActivityPass.IsNormalGetReward(i))
            {
                firstCanGetRewardLv = i;
                return true;
            }

            //VIP奖励是否能领取
            if (isVip && !GameEntity.DataCtrl.ActivityPass.IsVipGetReward(i))
            {
                firstCanGetRewardLv = i;
                return true;
            }
        }

        // 0 means nothing is claimable, because real levels start at 1.
        firstCanGetRewardLv = 0;
        return false;
    }


    //************************* getter *************************//
    public static Data_ActivityPass GetActivityPassCfg(int passId)
    {
        if (m_ActivityPassDic.TryGetValue(passId, out Data_ActivityPass cfg))
        {
            return cfg;
        }

        Debug.LogError($"缺少Id为{passId}的通行证数据");
        return null;
    }

    public static string GetActivityPassCollectionIconPath(int passId)
    {
        Data_ActivityPass cfg = GetActivityPassCfg(passId);
        if (cfg == null)
        {
            return null;
        }

        return cfg.CollectionIconPath;
    }

    public static string GetActivityPassCollectionPileIconPath(int passId)
    {
        Data_ActivityPass cfg = GetActivityPassCfg(passId);
        if (cfg == null)
        {
            return null;
        }

        return cfg.CollectionPileIconPath;
    }

    public static string GetActivityPassInfoPicPath(int passId)
    {
        Data_ActivityPass cfg = GetActivityPassCfg(passId);
        if (cfg == null)
        {
            return null;
        }

        return cfg.PassInfoPicPath;
    }

    public static string GetActivityPassCollectionName(int passId)
    {
        Data_ActivityPass cfg = GetActivityPassCfg(passId);
        if (cfg == null)
        {
            return null;
        }

        return cfg.CollectionName;
    }

    public static Dictionary<int, Data_ActivityPass_Reward> GetActivityPassLevelByPassId(int passId)
    {
        if (m_ActivityPassRewardDic.TryGetValue(passId, out Dictionary<int, Data_ActivityPass_Reward> cfgs))
        {
            return cfgs;
        }

        // A missing level group logs only at plain log level and returns null, which the getters
        // below turn into their own defaults.
        Debug.Log($"缺少Id为{passId}的通行证等级组数据");
        return null;
    }

    public static Data_ActivityPass_Reward GetActivityRewardByPassIdAndLv(int passId, int lv)
    {
        var cfgs = GetActivityPassLevelByPassId(passId);
        if (cfgs != null)
        {
            Data_ActivityPass_Reward cfg = null;
            // Returns null, with an error log, whether the pass or just the level is missing.
            if (cfgs.ContainsKey(lv))
            {
                cfg = cfgs[lv];
            }

            if (cfg != null) return cfg;
        }

        Debug.LogError($"缺少Id为{passId},等级为{lv}的活跃通行证等级数据");
        return null;
    }

    public static List<Data_ActivityPass_Reward> GetAllPassLevelCfgs(int passId)
    {
        var cfgs = GetActivityPassLevelByPassId(passId);
        if (cfgs == null)
        {
            return new List<Data_ActivityPass_Reward>();
        }

        return cfgs.Values.ToList();
    }

    /// <summary>
    /// 通行证等级最大值
    /// </summary>
    public static int GetPassMaxLevel(int passId)
    {
        var cfgs = GetActivityPassLevelByPassId(passId);
        if (cfgs == null)
        {
            return 0;
        }

        // The cap is the number of level entries for the pass, so a pass with no levels gives 0.
        return cfgs.Count;
    }

    /// <summary>
    /// 通行证经验值最大值
    /// </summary>
    public static int GetPassMaxExp(int passId)
    {
        var lvCfgs = GetAllPassLevelCfgs(passId);
        if (lvCfgs.Count == 0)
        {
            return 0;
        }

        // Takes the experience cap from LevelNeed of the last entry in the list built from the
        // level dictionary's values.
        return lvCfgs[lvCfgs.Count - 1].LevelNeed;
    }

    public static bool IsPassMaxLv(int passId, int level)
    {
        var maxLv = GetPassMaxLevel(passId);
        // For an unknown pass the cap is 0, so any level of 0 or more counts as the maximum.
        return level >= maxLv;
    }
}
