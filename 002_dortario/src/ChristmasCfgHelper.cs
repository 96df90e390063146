/*
 * Holds the Christmas event's config tables in static state and answers queries about them: packs,
 * battle pass levels and tasks, lottery items and cumulative rewards, and the tree's personal,
 * server, invite and progress tiers. Init must run before any query, because the lookups read the
 * collections it fills and the time it parses. Many queries combine these tables with live player
 * state from GameEntity.DataCtrl.Christmas, such as draw count, claimed flags, candy totals and
 * progress type. If Init runs again, the lottery dictionaries and tree arrays are replaced, the
 * pack list is appended to, and the pass dictionaries keep their existing entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ChristmasCfgHelper
{
    public static Data_Christmas_Const Const { private set; get; }

    public static void Init(Data_Christmas_Const[] constCfgs, 
        Data_ChristmasPack[] packCfgs, 
        Data_ChristmasPassLevel[] passLevels, 
        Data_ChristmasPassTask[] passTasks,
        Data_ChristmasLotteryItem[] lotteryItemArray,
        Data_ChristmasLotteryTotal[] lotteryTotalItemArray,
        Data_ChristmasTree_Const[] treeConstCfgs,
        Data_ChristmasTree_Personal[] treePersonalCfgs,
        Data_ChristmasTree_Server[] treeServerCfgs,
        Data_ChristmasTree_Invite[] treeInviteCfgs,
        Data_ChristmasTree_Progress[] treeProgressCfgs)
    {
        // Only the first row of the constant tables is used. An empty array throws
        // IndexOutOfRangeException here, and the same applies to treeConstCfgs below.
        Const = constCfgs[0];
        InitPackData(packCfgs);
        InitPass(passLevels, passTasks);
        InitLottery(lotteryItemArray, lotteryTotalItemArray);
        // The tree block comes last and also parses BoxShowTime, so a malformed time string throws
        // only after the earlier tables are loaded.
        InitTree(treeConstCfgs[0], treePersonalCfgs, treeServerCfgs, treeInviteCfgs, treeProgressCfgs);
    }

    #region 抽奖活动

    /// <summary>
    /// Weights are kept in the same order as lotteryItemArray, so the position of a weight stands
    /// for the item at that position.
    /// </summary>
    private static List<int> LotteryWeightList { set; get; } = new List<int>();
    public static Dictionary<int, Data_ChristmasLotteryItem> LotteryItemDict { private set; get; } = new Dictionary<int, Data_ChristmasLotteryItem>();
    public static Dictionary<int, Data_ChristmasLotteryTotal> LotteryTotalItemDict { private set; get; } = new Dictionary<int, Data_ChristmasLotteryTotal>();
    public static Data_ChristmasLotteryTotal FirstLotteryTotalItem { private set; get; }
    public static Data_ChristmasLotteryTotal LotteryBigPrize { private set; get; }
    private static void InitLottery(Data_ChristmasLotteryItem[] lotteryItemArray, Data_ChristmasLotteryTotal[] lotteryTotalItemArray)
    {
        // ToDictionary throws ArgumentException if two rows share an Id, which stops Init.
        LotteryItemDict = lotteryItemArray.ToDictionary(a => a.Id);
        LotteryWeightList = lotteryItemArray.Select(a => a.RewardWeight).ToList();

        LotteryTotalItemDict = lotteryTotalItemArray.ToDictionary(a => a.Id);
        // First and last are taken by array order, not by TotalCount, so the table must already be
        // sorted the way callers expect. An empty array throws.
        FirstLotteryTotalItem = lotteryTotalItemArray[0];
        LotteryBigPrize = lotteryTotalItemArray[lotteryTotalItemArray.Length - 1];
    }

    /// <summary>
    /// 获取第一个未领取的累计奖励，如果都领取了则返回null
    /// </summary>
    public static Data_ChristmasLotteryTotal GetFirstUnreceivedTotalReward()
    {
        var drawTimes = GameEntity.DataCtrl.Christmas.TotalDrawTimes;
        // Returns the first entry, in dictionary enumeration order, that is either not yet reached
        // or whose reward state is false. For example, with totals 10/20/30, drawTimes 15 and
        // reward 10 claimed, it returns the 20 entry because 20 > 15. It returns null only when
        // every entry is both reached and claimed.
        return LotteryTotalItemDict.Values
            .ToList()
            .FirstOrDefault(t => t.TotalCount > drawTimes || !GameEntity.DataCtrl.Christmas.GetTotalRewardState(t.Id));
    }

    public static Data_ChristmasLotteryItem GetRandomLotteryItemConfig()
    {
        // Only logs. Execution still goes on to the weighted draw.
        if (LotteryWeightList.Count < 1)
            UnityEngine.Debug.LogError("圣诞节抽奖物品配置错误，权重列表为空！");

        int index = RandomUtils.GetRandomIndexOfWeights(LotteryWeightList.ToArray());
        // Maps a zero-based weight index to an Id by adding one, so item Ids must be 1..n in array
        // order. For example, weights [5,3,2] with index 1 give Id 2.
        return LotteryItemDict[index + 1];
    }

    /// <summary>
    /// 获取所有未领取的累积奖励
    /// </summary>
    public static BaseRewardItem[] GetAllUnreceivedTotalRewardItem()
    {
        var drawTimes = GameEntity.DataCtrl.Christmas.TotalDrawTimes;
        // Keeps entries that are reached but not yet claimed. The query is deferred, so each
        // Count() below re-runs the filter against the current draw state.
        var configs = LotteryTotalItemDict.Values.Where(t => t.TotalCount <= drawTimes && !GameEntity.DataCtrl.Christmas.GetTotalRewardState(t.Id));
        // Returns null instead of an empty array when nothing is claimable, so callers must check
        // for null.
        if (configs.Count() <= 0) return default;

        var rewardItemArray = new BaseRewardItem[configs.Count()];

        // The enumerator is advanced in step with i, so slot i holds the i-th matching config.
        var enumerator = configs.GetEnumerator();
        for (int i = 0; i < configs.Count(); i++)
        {
            enumerator.MoveNext();
            var cfg = enumerator.Current;
            rewardItemArray[i] = BaseRewardItem.CreateByRewardId(cfg.RewardId, cfg.RewardNumber);
        }
        return rewardItemArray;
    }
    #endregion 抽奖活动

    #region 礼包配置

    /// <summary>
    /// Never cleared. Each InitPackData call appends, and the FirstOrDefault lookups then return
    /// the earliest matching row.
    /// </summary>
    private static List<Data_ChristmasPack> m_packCfgList = new List<Data_ChristmasPack>();

    public static void InitPackData(Data_ChristmasPack[] packCfgs)
    {
        m_packCfgList.AddRange(packCfgs);
    }

    public static IReadOnlyList<Data_ChristmasPack> GetAllPackCfgList()
    {
        return m_packCfgList;
    }

    public static int GetPackLimitNum(int packId)
    {
        var target = m_packCfgList.FirstOrDefault(cfg => cfg.Id == packId);
        return target.LimitNum;
    }

    public static Data_ChristmasPack GetPackCfgByPaytag(string paytag)
    {
        return m_packCfgList.FirstOrDefault(cfg => cfg.Paytag == paytag);
    }

    public static Data_ChristmasPack GetPackCfgByPaytag(StoreProductEnum paytag)
    {
        // Compares against the enum member's name, so Paytag must spell that name exactly, with
        // matching case.
        return m_packCfgList.FirstOrDefault(cfg => cfg.Paytag == paytag.ToString());
    }
    #endregion 礼包配置

    #region 通行证配置
    /// <summary>
    /// Keyed by PassLevel. When InitPass meets a duplicate key, it keeps the first row and silently
    /// skips the later ones. Tasks are handled the same way by ID.
    /// </summary>
    private static Dictionary<int, Data_ChristmasPassLevel> passLevelDic = new Dictionary<int, Data_ChristmasPassLevel>();
    private static Dictionary<int, Data_ChristmasPassTask> passTaskDic = new Dictionary<int, Data_ChristmasPassTask>();
    private static void InitPass(Data_ChristmasPassLevel[] passLevels, Data_ChristmasPassTask[] passTasks)
    {
        foreach (var passLevelCfg in passLevels)
        {
            if (!passLevelDic.ContainsKey(passLevelCfg.PassLevel))
            {
                passLevelDic.Add(passLevelCfg.PassLevel, passLevelCfg);
            }
        }
        foreach (var passTaskCfg in passTasks)
        {
            if (!passTaskDic.ContainsKey(passTaskCfg.ID))
            {
                passTaskDic.Add(passTaskCfg.ID, passTaskCfg);
            }
        }
    }

    /// <summary>
    /// 通过等级获取对应通行证的配置信息
    /// </summary>
    /// <param name="passLevel">通行证等级</param>
    /// <returns>通行证的配置信息</returns>
    public static Data_ChristmasPassLevel GetPassLevelCfg(int passLevel)
    {
        if (passLevelDic.TryGetValue(passLevel, out var cfg))
        {
            return cfg;
        }

        Debug.LogError($"没有等级:{passLevel}的圣诞节通行证配置！");
        return null;
    }

    /// <summary>
    /// 通行证最大等级
    /// </summary>
    public static int GetPassMaxLevel()
    {
        // Counts distinct level keys, which equals the top level only when levels are numbered
        // contiguously from 1.
        return passLevelDic.Count;
    }

    /// <summary>
    /// 通行证最大等级值（经验）
    /// </summary>
    public static int GetPassMaxExp()
    {
        var allCfgs = GetAllPassLevelCfgs();
        // Uses the second-to-last entry's LevelNeed, so at least two levels are required. With 30
        // levels it reads index 28.
        return allCfgs[allCfgs.Count - 2].LevelNeed;
    }

    public static bool IsPassMaxLv(int level)
    {
        // Any level at or above the level count counts as max, including values past the end.
        return level >= GetPassMaxLevel();
    }

    /// <summary>
    /// 通过Id获取对应通行证任务配置信息
    /// </summary>
    /// <param name="passTaskId">通行证任务Id</param>
    /// <returns>通行证任务的配置信息</returns>
    public static Data_ChristmasPassTask GetPassTaskCfg(int passTaskId)
    {
        if (passTaskDic.TryGetValue(passTaskId, out var cfg))
        {
            return cfg;
        }

        Debug.LogError($"没有Id:{passTaskId}的圣诞节通行证任务配置！");
        return null;
    }

    public static List<Data_ChristmasPassLevel> GetAllPassLevelCfgs()
    {
        // Builds a new list on every call, so callers can modify it without touching the
        // dictionary.
        return passLevelDic.Values.ToList();
    }

    public static List<Data_ChristmasPassTask> GetAllPassTaskCfgs()
    {
        return passTaskDic.Values.ToList();
    }

    public static List<int> GetAllPassTaskIds()
    {
        // The capacity is set ahead of time to the task count, which avoids regrowing while the
        // keys are copied.
        var ids = new List<int>(passTaskDic.Count);
        foreach (var item in passTaskDic.Keys)
        {
            ids.Add(item);
        }
        return ids;
    }
    #endregion 通行证配置

    #region 圣诞树配置

    private static Data_ChristmasTree_Const          m_treeConst;
    private static Data_ChristmasTree_Personal[]     m_treePersonalArray;
    private static Data_ChristmasTree_Server[]       m_treeServerArray;
    private static Data_ChristmasTree_Invite[]       m_treeInviteArray;
    private static Data_ChristmasTree_Progress[]    m_treeProgressArray;

    /// <summary>
    /// 初始化配置
    /// </summary>
    private static void InitTree(Data_ChristmasTree_Const treeConst,
        Data_ChristmasTree_Personal[] personalCfgs, Data_ChristmasTree_Server[] serverCfgs,
        Data_ChristmasTree_Invite[] inviteCfgs, Data_ChristmasTree_Progress[] progressCfgs)
    {
        m_treeConst           = treeConst;
        m_treePersonalArray   = personalCfgs;
        m_treeServerArray     = serverCfgs;
        m_treeInviteArray     = inviteCfgs;
        m_treeProgressArray   = progressCfgs;

        // The exact format uses invariant culture and treats the result as local time. Any other
        // layout throws FormatException during Init.
        BoxShowTime = DateTime.ParseExact(m_treeConst.BoxShowTime, "yyyy-MM-dd HH:mm:ss",
            System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AssumeLocal);
    }

    /// <summary>
    /// 常量配置
    /// </summary>
    public static Data_ChristmasTree_Const TreeConst
    {
        get => m_treeConst;
    }

    /// <summary>
    /// 宝箱显示时间
    /// </summary>
    public static DateTime BoxShowTime
    {
        get; private set;
    }

    /// <summary>
    /// 是否显示圣诞树宝箱
    /// </summary>
    public static bool IsShowChristmasBox()
    {
        // Three gates are checked in order: the event is open, the box is not yet claimed, and the
        // game clock has reached BoxShowTime. Failing any one hides the box.
        if (!GameEntity.Christmas.IsOpen)
        {
            return false;
        }

        if (GameEntity.DataCtrl.Christmas.IsBoxClaimed)
        {
            return false;
        }

        // Uses the game's own clock (GameEntity.DateTime), not the system clock.
        if (GameEntity.DateTime.Now < BoxShowTime)
        {
            return false;
        }

        return true;
    }

    #region 个人装饰

    /// <summary>
    /// 通过Id获取个人装饰改变的配置
    /// </summary>
    /// <param name="_id">Id</param>
    public static Data_ChristmasTree_Personal GetTreePersonalCfg(int _id)
    {
        // Matches on the Lv field rather than the array index. When nothing matches, it logs and
        // returns null.
        var cfg = m_treePersonalArray.FirstOrDefault(x => x.Lv == _id);
        if (cfg == null) { Debug.LogError($"没有Id:{_id}的圣诞树个人装扮配置！"); }
        return cfg;
    }
    
    
    /// <summary>
    /// 获取当前个人装饰改变的配置
    /// </summary>
    public static Data_ChristmasTree_Personal GetCurrentTreePersonalCfg()
    {
        var curCandies = GameEntity.DataCtrl.Christmas.PersonalCandiesNum;
        // Scans from the highest tier down and returns the first tier whose CandyCount threshold
        // is met, which assumes thresholds ascend. For example, thresholds 0/50/120 with 80
        // candies return the 50 tier. Below the first threshold it returns null.
        for (var i = m_treePersonalArray.Length - 1; i >= 0; i--)
        {
            if (curCandies >= m_treePersonalArray[i].CandyCount)
            {
                return m_treePersonalArray[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 个人装饰的当前等级配置（或默认）
    /// </summary>
    public static Data_ChristmasTree_Personal GetCurrentTreePersonalCfgOrDefault()
    {
        // Falls back to the first row when the candy count is below every threshold. An empty
        // array throws here.
        return GetCurrentTreePersonalCfg() ?? m_treePersonalArray[0];
    }

    /// <summary>
    /// 获取所有个人装饰配置
    /// </summary>
    public static List<Data_ChristmasTree_Personal> GetAllTreePersonalCfgs()
    {
        return m_treePersonalArray.ToList();
    }

    /// <summary>
    /// 获取最高级圣诞树个人装饰配置
    /// </summary>
    public static Data_ChristmasTree_Personal GetTreePersonalMaxCfg()
    {
        // The last row by array order is treated as the top tier.
        return m_treePersonalArray[m_treePersonalArray.Length - 1];
    }   
    #endregion 个人装饰

    #region 服务器装饰

    /// <summary>
    /// 通过Id获取服务器装饰改变的配置
    /// </summary>
    /// <param name="_id">Id</param>
    public static Data_ChristmasTree_Server GetTreeServerCfg(int _id)
    {
        // The lookup is by Lv, the same as for personal tiers. A miss logs an error and yields
        // null.
        var cfg = m_treeServerArray.FirstOrDefault(x => x.Lv == _id);
        if (cfg == null) { Debug.LogError($"没有Id:{_id}的圣诞树服务器装扮配置！"); }
        return cfg;
    }

    /// <summary>
    /// 获取所有服务器装饰配置
    /// </summary>
    public static List<Data_ChristmasTree_Server> GetAllTreeServerCfgs()
    {
        return m_treeServerArray.ToList();
    }

    /// <summary>
    /// 获取服务器装饰当前等级配置
    /// </summary>
    public static Data_ChristmasTree_Server GetCurrentTreeServerCfg()
    {
        // Uses the server-wide candy total and the same top-down threshold scan as the personal
        // tiers.
        var curCandies = GameEntity.DataCtrl.Christmas.ServerCandiesNum;
        for (var i = m_treeServerArray.Length - 1; i >= 0; i--)
        {
            if (curCandies >= m_treeServerArray[i].CandyCount)
            {
                return m_treeServerArray[i];
            }
        }
        return null;
    }

    /// <summary>
    /// 服务器装饰当前等级配置（或默认）
    /// </summary>
    public static Data_ChristmasTree_Server GetCurrentTreeServerCfgOrDefault()
    {
        // Below every server threshold, the first row is used.
        return GetCurrentTreeServerCfg() ?? m_treeServerArray[0];
    }

    /// <summary>
    /// 获取服务器装饰最高等级，和到达此等级所需的糖果数
    /// </summary>
    public static (int, int) GetTreeServerMaxLevel()
    {
        var lastIndex = m_treeServerArray.Length - 1;
        // The tuple is (Lv, CandyCount) of the last row.
        return (m_treeServerArray[lastIndex].Lv, m_treeServerArray[lastIndex].CandyCount);
    }
    #endregion 服务器装饰

    #region Progress服务器进度 

    public static int GetTreeServerProgressMaxLv()
    {
        // Returns the highest valid index, one less than the row count, which matches the upper
        // bound of the clamp below.
        return m_treeProgressArray.Length - 1;
    }

    public static double  GetTreeServerProgress(int level)
    {
        Data_ChristmasTree_Progress[] progressArray = m_treeProgressArray;
        // Out-of-range levels are logged and clamped instead of thrown. With 5 rows, level 7
        // becomes 4 and -2 becomes 0.
        if (level < 0)
        {
            Debug.LogError($"Server Progress Level Error：{level}");
            level = 0;
        }
        else if (level >= progressArray.Length)
        {
            Debug.LogError($"Server Progress Level Error：{level}");
            level = progressArray.Length - 1;
        }

        // Progress type 1–4 selects which candy column of the row applies.
        int serverProgressType = GameEntity.DataCtrl.Christmas.ServerProgressType;
        
        switch (serverProgressType)
        {
            case 1:
                return progressArray[level].CandyCount1;
            case 2:
                return progressArray[level].CandyCount2;
            case 3:
                return progressArray[level].CandyCount3;
            case 4:
                return progressArray[level].CandyCount4;
            default:
                // An unknown type is logged, and column 1 is used so the caller still gets a
                // value.
                Debug.LogError($"Server Progress Type Error：{serverProgressType}");
                return progressArray[level].CandyCount1;
        }
    }

    #endregion

    #region 邀请
    /// <summary>
    /// 通过Id获取邀请改变的配置
    /// </summary>
    /// <param name="_id">Id</param> 
    public static Data_ChristmasTree_Invite GetTreeInviteCfg(int _id)
    {
        // The lookup is by Lv, and a miss logs an error and returns null.
        var cfg = m_treeInviteArray.FirstOrDefault(x => x.Lv == _id);
        if (cfg == null) { Debug.LogError($"没有Id:{_id}的圣诞树邀请配置！"); }
        return cfg;
    }

    /// <summary>
    /// 获取所有邀请配置
    /// </summary>
    public static List<Data_ChristmasTree_Invite> GetAllTreeInviteCfgs()
    {
        return m_treeInviteArray.ToList();
    }

    /// <summary>
    /// 获取邀请最高等级
    /// </summary>
    public static int GetTreeInviteMaxLevel()
    {
        // Returns the row count, not the largest Lv, so the two agree only when Lv runs 1..n.
        return m_treeInviteArray.Length;
    }
    #endregion 邀请

    #endregion 圣诞树配置
}
