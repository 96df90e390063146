/*
 * Holds the Hallowmas event tables in static state and answers lookups against them for the boss
 * ranking, lottery, gift pack and pass features. Init must run first: it keeps the first constant
 * row and builds each feature's maps from the arrays passed in. The lookups take the player's boss
 * rank, draw count and reward-claim state from GameEntity.DataCtrl.Hallowmas and match them
 * against the config rows. Reward rows store item ids and counts as comma-separated text, and the
 * lookups split them into parallel arrays.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class HallowmasCfgHelper
{
    public static Data_Hallowmas_Const Const { get; private set; }

    public static void Init(Data_Hallowmas_Const[] constCfgs, Data_HallowmasPack[] packCfgs, Data_HallowmasPassLevel[] passLevels, Data_HallowPassTask[] passTasks, Data_HallowmasBossRankingReward[] bossRankingRewardArray, Data_HallowLotteryItem[] lotteryItemArray, Data_HallowLotteryTotalItem[] lotteryTotalItemArray)
    {
        // Only the first constant row is used, so the array must hold at least one entry or
        // indexing throws.
        Const = constCfgs[0];

        // Packs are appended, not replaced, so a second Init call adds every pack row again. The
        // lottery and boss maps are rebuilt instead, and the pass maps keep entries they already
        // hold.
        InitPackData(packCfgs);
        InitPass(passLevels, passTasks);
        InitLottery(lotteryItemArray, lotteryTotalItemArray);
        InitBoss(bossRankingRewardArray);
    }

    #region Boss

    /// <summary>
    /// Keeps every boss reward row by Id, whatever its RewardType, so reward-Id lookups reach rows
    /// of any type.
    /// </summary>
    private static Dictionary<int, Data_HallowmasBossRankingReward> bossRankingRewardDic = new Dictionary<int, Data_HallowmasBossRankingReward>();
    public static Dictionary<int, Data_HallowmasBossRankingReward> BossRankingDailyRewardDic { get; private set; } = new Dictionary<int, Data_HallowmasBossRankingReward>();
    public static Dictionary<int, Data_HallowmasBossRankingReward> BossRankingSeasonRewardDic { get; private set; } = new Dictionary<int, Data_HallowmasBossRankingReward>();

    private static void InitBoss(Data_HallowmasBossRankingReward[] bossRankingRewardArray)
    {
        bossRankingRewardDic = bossRankingRewardArray.ToDictionary(r => r.Id);
        // RewardType 1 rows form the daily table and RewardType 2 rows the season table. Rows of
        // any other type appear only in the full map. ToDictionary throws on a duplicate Id.
        BossRankingDailyRewardDic = bossRankingRewardArray.Where(r => r.RewardType == 1).ToDictionary(r => r.Id);
        BossRankingSeasonRewardDic = bossRankingRewardArray.Where(r => r.RewardType == 2).ToDictionary(r => r.Id);
    }

    /// <summary>
    /// 获取奖励对应的物品配置与数量
    /// </summary>
    public static (string[] propListPath, int[] itemCount) GetItemPathAndCountByRewardId(int id)
    {
        if (!bossRankingRewardDic.ContainsKey(id))
        {
            Debug.LogError($"不存在Id:{id}的万圣节Boss排名奖励配置！");
        }

        var rewardCfg = bossRankingRewardDic[id];

        // Ids and counts are matched by position. For example, RewardIdList "101,102" with
        // RewardNumberList "5,1" yields two icon paths from the prop configs and the counts [5,1].
        var propListPath = rewardCfg.RewardIdList.Split(",").Select(r => GamePropCfgHelper.GetPropCfgByID(int.Parse(r)).iconPath).ToArray();
        var itemCount = rewardCfg.RewardNumberList.Split(",").Select(int.Parse).ToArray();

        return (propListPath, itemCount);
    }
    
    /// <summary>
    /// 获取当前排名可以领取的奖励配置
    /// </summary>
    public static (string[] propListPath, int[] itemCount) GetItemPathAndCountByRanking(int tabIndex)
    {
        // Tab索引从1开始
        var rankingRewardDic = tabIndex == 1 ? BossRankingDailyRewardDic : BossRankingSeasonRewardDic;


        var currentRanking = GameEntity.DataCtrl.Hallowmas.GetCurrentBossRanking();

        // A smaller rank number is a better place, so RequiredMaxRanking is the lower bound and
        // RequiredMinRanking the upper. A row with 4 and 10 matches ranks 4 through 10. When
        // ranges overlap, the first row in enumeration order wins.
        var targetRankingRewardConfig = rankingRewardDic.Values.FirstOrDefault(rankingRewardConfig => currentRanking >= rankingRewardConfig.RequiredMaxRanking && currentRanking <= rankingRewardConfig.RequiredMinRanking);
        
        if (targetRankingRewardConfig is { } hallowmasBossRankingReward)
        {
            return GetItemPathAndCountByRewardId(hallowmasBossRankingReward.Id);
        }
        else
        {
            // With no matching range, empty arrays are returned rather than null, so callers can
            // iterate the result directly.
            return (System.Array.Empty<string>(), System.Array.Empty<int>());
        }
    }

    #endregion
    #region Lottery

    public static Data_HallowLotteryTotalItem FirstLotteryTotalItem { get; private set; }
    public static Data_HallowLotteryTotalItem LotteryBigPrize { get; private set; }

    /// <summary>
    /// 抽奖-物品配置
    /// </summary>
    public static Dictionary<int, Data_HallowLotteryItem> LotteryItemDict { get; private set; } = new Dictionary<int, Data_HallowLotteryItem>();

    /// <summary>
    /// Weights are stored in array order, so position i in this list corresponds to the i-th
    /// lottery item row.
    /// </summary>
    private static List<int> LotteryWeightList { get; set; } = new List<int>();

    /// <summary>
    /// ID-当前玩家总抽数-物品id-物品数量
    /// </summary>
    public static Dictionary<int, Data_HallowLotteryTotalItem> LotteryTotalItemDict { get; private set; } = new Dictionary<int, Data_HallowLotteryTotalItem>();

    private static void InitLottery(Data_HallowLotteryItem[] lotteryItemArray, Data_HallowLotteryTotalItem[] lotteryTotalItemArray)
    {
        LotteryItemDict = lotteryItemArray.ToDictionary(a => a.Id);
        LotteryWeightList = lotteryItemArray.Select(a => a.RewardWeight).ToList();
        LotteryTotalItemDict = lotteryTotalItemArray.ToDictionary(a => a.Id);
        // The total-reward array must be non-empty. Its first row serves as the first milestone
        // and its last row as the big prize, so the table's order matters.
        FirstLotteryTotalItem = lotteryTotalItemArray[0];
        LotteryBigPrize = lotteryTotalItemArray[lotteryTotalItemArray.Length - 1];
    }

    /// <summary>
    /// 获取第一个未完成（未满足抽数条件或没有领取过）的累计奖励 Id越小 越靠前
    /// </summary>
    public static Data_HallowLotteryTotalItem GetFirstUnreceivedTotalReward()
    {
        var drawTimes = GameEntity.DataCtrl.Hallowmas.TotalDrawTimes;

        // Returns the first milestone that is not yet reached or not yet claimed, or null once
        // every milestone is both reached and claimed. With TotalCount 10, 30 and 50, 35 draws,
        // and only the 10 milestone claimed, the 30 row is returned.
        return LotteryTotalItemDict.Values.ToList().FirstOrDefault(t => t.TotalCount > drawTimes || // 未满足抽数条件
                                                                        !GameEntity.DataCtrl.Hallowmas.GetTotalRewardState(t.Id)); // 没领取过
    }

    /// <summary>
    /// 获取随机物品抽奖配置
    /// </summary>
    public static Data_HallowLotteryItem GetRandomLotteryItemConfig()
    {
        if (LotteryWeightList.Count < 1)
        {
            Debug.LogError("万圣节抽奖物品配置错误，权重列表为空！");
        }

        // The returned index is a position in the weight list. Adding one turns it into an item
        // Id, which holds only when the item Ids run 1, 2, 3 and so on in array order.
        var rewardIndex = RandomUtils.GetRandomIndexOfWeights(LotteryWeightList.ToArray());

        return LotteryItemDict[rewardIndex + 1];
    }

    /// <summary>
    /// 获取所有满足条件但未领取的物品奖励
    /// </summary>
    public static BaseRewardItem[] GetAllUnreceivedTotalRewardItem()
    {
        var drawTimes = GameEntity.DataCtrl.Hallowmas.TotalDrawTimes;

        // The Where query is lazy, so each Count() call and the loop below re-run the filter
        // against the current claim state.
        var unreceivedTotalRewardArray = LotteryTotalItemDict.Values.Where(t => t.TotalCount <= drawTimes &&   // 满足抽数条件
                                                                                !GameEntity.DataCtrl.Hallowmas.GetTotalRewardState(t.Id)); // 没领取过

        // When nothing is claimable, null is returned, not an empty array.
        if (unreceivedTotalRewardArray.Count() <= 0)
        {
            return null;
        }

        var rewardArray = new BaseRewardItem[unreceivedTotalRewardArray.Count()];

        var index = 0;
        
        foreach (var unreceivedTotalItem in unreceivedTotalRewardArray)
        {
            // Each reached but unclaimed milestone becomes one reward item built from its RewardId
            // and RewardNumber.
            rewardArray[index++] = BaseRewardItem.CreateByRewardId(unreceivedTotalItem.RewardId, unreceivedTotalItem.RewardNumber);
        }
        
        return rewardArray;
    }

    #endregion
    #region Pack

    public static void InitPackData(Data_HallowmasPack[] packCfgs)
    {
        m_packCfgList.AddRange(packCfgs);
    }

    /// <summary>
    /// 获取所有万圣节礼包配置列表
    /// </summary>
    public static IReadOnlyList<Data_HallowmasPack> GetAllPackCfgList()
    {
        return m_packCfgList;
    }

    /// <summary>
    /// 获取礼包容量
    /// </summary>
    public static int GetPackLimitNum(int packId)
    {
        var pack = m_packCfgList.FirstOrDefault(cfg => cfg.Id == packId);

        return pack.LimitNum;
    }

    /// <summary>
    /// 根据支付渠道查找指定万圣节礼包
    /// </summary>
    public static Data_HallowmasPack GetPackCfgByPaytag(string paytag)
    {
        return m_packCfgList.FirstOrDefault(cfg => cfg.Paytag == paytag);
    }

    public static Data_HallowmasPack GetPackCfgByPaytag(StoreProductEnum paytag)
    {
        // The enum name is compared with the text Paytag, so a pack matches only when its Paytag
        // spells the enum member's name exactly.
        var paytagContent = paytag.ToString();
        return m_packCfgList.FirstOrDefault(cfg => cfg.Paytag == paytagContent);
    }

    private static List<Data_HallowmasPack> m_packCfgList = new List<Data_HallowmasPack>();

    #endregion
    #region Pass

    private static void InitPass(Data_HallowmasPassLevel[] passLevels, Data_HallowPassTask[] passTasks)
    {
        foreach (var passLevelCfg in passLevels)
        {
            // Rows with a repeated PassLevel or task ID are skipped, so the first row for each key
            // wins.
            if (!passLevelDic.ContainsKey(passLevelCfg.PassLevel))
                passLevelDic.Add(passLevelCfg.PassLevel, passLevelCfg);
        }

        foreach (var passTaskCfg in passTasks)
        {
            if (!passTaskDic.ContainsKey(passTaskCfg.ID))
                passTaskDic.Add(passTaskCfg.ID, passTaskCfg);
        }
    }

    /// <summary>
    /// 通行证等级 字典（key：通行证等级，value：等级配置）
    /// </summary>
    private static Dictionary<int, Data_HallowmasPassLevel> passLevelDic = new Dictionary<int, Data_HallowmasPassLevel>();

    /// <summary>
    /// 通行证任务 字典（key：ID，value：任务配置）
    /// </summary>
    private static Dictionary<int, Data_HallowPassTask> passTaskDic = new Dictionary<int, Data_HallowPassTask>();

    /// <summary>
    /// 获取万圣节通行证奖励配置
    /// </summary>
    /// <param name="passLevel">等级</param>
    public static Data_HallowmasPassLevel GetPassLevelCfg(int passLevel)
    {
        if (passLevelDic.TryGetValue(passLevel, out var cfg))
        {
            return cfg;
        }

        Debug.LogError($"没有等级:{passLevel}的万圣节通行证配置！");

        return null;
    }

    /// <summary>
    /// 获取万圣节通行证最大等级
    /// </summary>
    public static int GetPassMaxLevel()
    {
        // This is the number of distinct configured levels. It equals the top level only when the
        // levels run 1 to N without gaps.
        return passLevelDic.Count;
    }

    public static int GetPassMaxExp()
    {
        List<Data_HallowmasPassLevel> list = GetAllPassLevelCfgs();
        // Reads LevelNeed from the next-to-last level row in the dictionary's value order, so at
        // least two levels must be configured.
        return list[list.Count - 2].LevelNeed;
    }

    public static bool IsPassMaxLv(int level)
    {
        // With levels 1 to 30 configured, any level of 30 or more counts as maxed.
        return level >= GetPassMaxLevel();
    }

    public static List<Data_HallowmasPassLevel> GetAllPassLevelCfgs()
    {
        return passLevelDic.Values.ToList();
    }


    /// <summary>
    /// 获取万圣节通行证任务配置
    /// </summary>
    /// <param name="passTaskId">任务ID</param>
    public static Data_HallowPassTask GetPassTaskCfg(int passTaskId)
    {
        if (passTaskDic.TryGetValue(passTaskId, out var cfg))
        {
            return cfg;
        }

        Debug.LogError($"没有Id:{passTaskId}的万圣节通行证任务配置！");

        return null;
    }

    public static List<Data_HallowPassTask> GetAllPassTaskCfgs()
    {
        return passTaskDic.Values.ToList();
    }

    public static List<int> GetAllPassTaskIds()
    {
        // Copies the keys into a new list, so callers can change the result without touching the
        // task map.
        var taskIds = new List<int>(passTaskDic.Count);
        foreach (var taskId in passTaskDic.Keys)
        {
            taskIds.Add(taskId);
        }

        return taskIds;
    }

    #endregion
}
