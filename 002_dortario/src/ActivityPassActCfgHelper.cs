/*
 * Caches the pass, reward and constant config tables and answers lookups on them: pass rows by id,
 * reward rows grouped per pass by level, and values derived from those groups such as max level
 * and max exp. Init must run once before any lookup. IsAnyRewardCanGet combines these derived
 * values with the player's saved progress to find the first claimable level. Unknown ids are
 * logged and give null, an empty list or 0.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ActivityPassActCfgHelper
{
    private static Dictionary<int, Data_ActivityPass> m_ActivityPassDic = new Dictionary<int, Data_ActivityPass>();
    /// <summary>
    /// For each pass, its reward rows keyed by PassLevel. GetPassMaxLevel uses the size of one
    /// inner dictionary and GetPassMaxExp uses its last entry.
    /// </summary>
    private static Dictionary<int, Dictionary<int, Data_ActivityPass_Reward>> m_ActivityPassRewardDic = new Dictionary<int, Dictionary<int, Data_ActivityPass_Reward>>();

    public static Data_ActivityPassConst Const;

    /// <summary>
    /// Must run before any lookup and only once, because the dictionaries are never cleared. An
    /// empty constCfgs throws on index 0. A repeated PassID, or a repeated PassLevel within one
    /// pass, throws from Dictionary.Add.
    /// </summary>
    public static void Init(Data_ActivityPassConst[] constCfgs, Data_ActivityPass[] activityPassCfgs, Data_ActivityPass_Reward[] activityPassRewardCfgs)
    {
        Const = constCfgs[0];
        foreach (var passCfg in activityPassCfgs)
        {
            m_ActivityPassDic.Add(passCfg.PassID, passCfg);
        }
        foreach (var rewardCfg in activityPassRewardCfgs)
        {
            var subDic = m_ActivityPassRewardDic.GetOrAdd(rewardCfg.ActivityPassID);
            subDic.Add(rewardCfg.PassLevel, rewardCfg);
        }
    }
    /// <summary>
    /// 判断当前活动中是否存在可以领取的奖励
    /// </summary>
    /// <param name="firstCanGetRewardLv"> 第一个可以领取Lv </param>
    /// <returns> 是否存在可以领取的，返回0则代表不存在可以领取的 </returns>
    public static bool IsAnyRewardCanGet(out int firstCanGetRewardLv)
    {
        int passId = GameEntity.ActivityPassAct.CurPassId;
        int curLv = GameEntity.DataCtrl.ActivityPassAct.CurrentLevel;
        int curAllExp = GameEntity.DataCtrl.ActivityPassAct.AllExp; // 用来计算满级时点击当前等级是否有权益
        bool isVip = GameEntity.DataCtrl.ActivityPassAct.IsVip;

        // At max level with full exp the bound is raised by one so the max level itself is
        // scanned. For example, max 30 with full exp scans levels 1–30, while level 5 scans only
        // 1–4.
        if (curLv == GetPassMaxLevel(passId) && curAllExp >= GetPassMaxExp(passId))
        {
            curLv++;
        }

        // Returns the lowest level with an unclaimed normal reward, or with an unclaimed VIP
        // reward when the player is VIP.
        for (int lv = 1; lv < curLv; lv++)
        {
            if (!GameEntity.DataCtrl.ActivityPassAct.IsNormalGetReward(lv))
            {
                firstCanGetRewardLv = lv;
                return true;
            }
            if (isVip && !GameEntity.DataCtrl.ActivityPassAct.IsVipGetReward(lv))
            {
                firstCanGetRewardLv = lv;
                return true;
            }
        }
        firstCanGetRewardLv = 0;
        return false;
    }
    public static Data_ActivityPass GetActivityPassCfg(int passId)
    {
        if (m_ActivityPassDic.TryGetValue(passId, out Data_ActivityPass val))
        {
            return val;
        }
        UnityEngine.Debug.LogError($"缺少Id为{passId}的通行证数据");
        return null;
        
    }
    /// <summary>
    /// 获取活动通行证持有道具的资源路径
    /// </summary>
    public static string GetActivityPassCollectionIconPath(int passId) 
    {
        var passCfg = GetActivityPassCfg(passId);
        if (passCfg == null)
        {
            return null;
        }
        return passCfg.CollectionIconPath;
    }
    /// <summary>
    /// 获取活动通行证持有道具堆叠状态的资源路径
    /// </summary>
    public static string GetActivityPassCollectionPileIconPath(int passId)
    {
        var passCfg = GetActivityPassCfg(passId);
        if (passCfg == null)
        {
            return null;
        }
        return passCfg.CollectionPileIconPath;
    }
    /// <summary>
    /// 获取活动说明图的资源路径
    /// </summary>
    public static string GetActivityPassInfoPicPath(int passId)
    {
        var passCfg = GetActivityPassCfg(passId);
        if (passCfg == null)
        {
            return null;
        }
        return passCfg.PassInfoPicPath;
    }
    /// <summary>
    /// 获取活动道具名称
    /// </summary>
    public static string GetActivityPassCollectionName(int passId)
    {
        var passCfg = GetActivityPassCfg(passId);
        if (passCfg == null)
        {
            return null;
        }
        return passCfg.CollectionName;
    }
    /// <summary>
    /// 用passId获取等级组数据
    /// </summary>
    public static Dictionary<int, Data_ActivityPass_Reward> GetActivityPassLevelByPassId(int passId)
    {
        // Returns the cached inner dictionary itself, so callers that change it change the cache.
        // An unknown pass is only logged at Log level here; GetActivityRewardByPassIdAndLv adds
        // its own error on top.
        if (m_ActivityPassRewardDic.TryGetValue(passId, out var levelDic))
        {
            return levelDic;
        }
        UnityEngine.Debug.Log($"缺少Id为{passId}的通行证等级组数据");
        return null;
    }
    /// <summary>
    /// 通过passId和lv获取对应的活跃分数奖励配置
    /// </summary>
    public static Data_ActivityPass_Reward GetActivityRewardByPassIdAndLv(int passId, int lv)
    {
        var dic = GetActivityPassLevelByPassId(passId);
        if (dic != null)
        {
            Data_ActivityPass_Reward data = null;
            if (dic.ContainsKey(lv)) data = dic[lv];
            if (data != null)
            {
                return data;
            }
            
        }
        UnityEngine.Debug.LogError($"缺少Id为{passId},等级为{lv}的活跃通行证等级数据");
        return null;
    }
    /// <summary>
    /// 获取该等阶的所有等级配置
    /// </summary>
    public static List<Data_ActivityPass_Reward> GetAllPassLevelCfgs(int passId) 
    {
        var dic = GetActivityPassLevelByPassId(passId);
        if(dic == null)
        {
            return new List<Data_ActivityPass_Reward>();
        }
        return dic.Values.ToList();
    }
    /// <summary>
    /// 获取最大等级
    /// </summary>
    public static int GetPassMaxLevel(int passId)
    {
        var dic = GetActivityPassLevelByPassId(passId);
        if(dic == null)
        {
            return 0;
        }
        // The max level is the number of reward rows; for example, rows for levels 1–30 give 30.
        return dic.Count;
    }
    /// <summary>
    /// 获取该赛季最大经验需求
    /// </summary>
    public static int GetPassMaxExp(int passId)
    {
        var levelRewardCfgs = GetAllPassLevelCfgs(passId);
        if (levelRewardCfgs.Count == 0) return 0;
        // Takes the LevelNeed of the last row in GetAllPassLevelCfgs' order. It is the pass's
        // largest requirement only when that row holds it; an unknown pass gives 0.
        return levelRewardCfgs[levelRewardCfgs.Count - 1].LevelNeed;
    }
    /// <summary>
    /// For an unknown pass the max is 0, so every level counts as max.
    /// </summary>
    public static bool IsPassMaxLv(int passId,int level) => level >= GetPassMaxLevel(passId);
}
