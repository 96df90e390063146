/*
 * Holds the Thanksgiving event configuration in static state: the constant row, purchasable packs,
 * pass levels and tasks, and lottery items with their milestone (total-draw) rewards. Init must
 * run first, because every lookup reads the collections it fills. The lottery methods combine
 * these tables with the player's draw count and claimed-milestone state from
 * GameEntity.DataCtrl.Thanksgiving to pick random prizes and list claimable milestones. Pack and
 * pass lookups are plain searches over the loaded rows.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ThanksgivingCfgHelper
{
    public static Data_Thanksgiving_Const Const { get; private set; }

    public static void Init(Data_Thanksgiving_Const[] constCfgs, Data_ThanksgivingPack[] packCfgs,
      Data_ThanksgivingPassLevel[] passLevels, Data_ThanksgivingPassTask[] passTasks,
      Data_ThanksgivingLotteryItem[] lotteryItemArray,
      Data_ThanksgivingLotteryTotal[] lotteryTotalItemArray)
    {
        // Only the first constant row is kept.
        Const = constCfgs[0];
        // Calling Init again appends to the pack list and keeps existing pass entries, but it
        // replaces the lottery collections.
        InitPackData(packCfgs);
        InitPass(passLevels, passTasks);
        InitLottery(lotteryItemArray, lotteryTotalItemArray);
    }


    #region 抽奖

    public static Data_ThanksgivingLotteryTotal FirstLotteryTotalItem { get; private set; }
    public static Data_ThanksgivingLotteryTotal LotteryBigPrize { get; private set; }
    private static List<int> LotteryWeightList { get; set; } = new List<int>();

    public static Dictionary<int, Data_ThanksgivingLotteryItem> LotteryItemDict { get; private set; } =
      new Dictionary<int, Data_ThanksgivingLotteryItem>();

    public static Dictionary<int, Data_ThanksgivingLotteryTotal> LotteryTotalItemDict { get; private set; } =
      new Dictionary<int, Data_ThanksgivingLotteryTotal>();

    private static void InitLottery(Data_ThanksgivingLotteryItem[] lotteryItemArray,
      Data_ThanksgivingLotteryTotal[] lotteryTotalItemArray)
    {
        // ToDictionary throws if two rows share an Id.
        LotteryItemDict = lotteryItemArray.ToDictionary(a => a.Id);
        // The weights are stored in array order, so a weight's position must match its item's
        // position in lotteryItemArray.
        LotteryWeightList = lotteryItemArray.Select(a => a.RewardWeight).ToList();
        LotteryTotalItemDict = lotteryTotalItemArray.ToDictionary(a => a.Id);
        // The first and last rows in array order become the first milestone and the big prize.
        FirstLotteryTotalItem = lotteryTotalItemArray[0];
        LotteryBigPrize = lotteryTotalItemArray[lotteryTotalItemArray.Length - 1];
    }

    public static Data_ThanksgivingLotteryTotal GetFirstUnreceivedTotalReward()
    {
        int drawTimes = GameEntity.DataCtrl.Thanksgiving.TotalDrawTimes;
        // Returns the first milestone, in dictionary order, that is either not yet reached or
        // reached but unclaimed. It returns null once every milestone is both reached and claimed.
        return LotteryTotalItemDict.Values.ToList().FirstOrDefault(t =>
          t.TotalCount > drawTimes || !GameEntity.DataCtrl.Thanksgiving.GetTotalRewardState(t.Id));
    }

    public static Data_ThanksgivingLotteryItem GetRandomLotteryItemConfig()
    {
        // An empty list is only logged, and the draw still goes ahead.
        if (LotteryWeightList.Count < 1)
            Debug.LogError("感恩节抽奖物品配置错误，权重列表为空！");

        int index = RandomUtils.GetRandomIndexOfWeights(LotteryWeightList.ToArray());
        // Item Ids are assumed to be 1-based and in the same order as the weights. For weights
        // [10,30,60], drawn index 2 gives Id 3.
        int giftId = index + 1;
        return LotteryItemDict[giftId];
    }

    public static BaseRewardItem[] GetAllUnreceivedTotalRewardItem()
    {
        int drawTimes = GameEntity.DataCtrl.Thanksgiving.TotalDrawTimes;
        // This selects milestones already reached (TotalCount <= draws) that have not been
        // claimed. The query is lazy, so each Count() call runs it again.
        var list = LotteryTotalItemDict.Values
               .Where(t => t.TotalCount <= drawTimes &&
                           !GameEntity.DataCtrl.Thanksgiving.GetTotalRewardState(t.Id));
        // Returns null rather than an empty array when nothing is claimable.
        if (list.Count() <= 0) return null;
        var result = new BaseRewardItem[list.Count()];

        var enumerator = list.GetEnumerator();
        for (var i = 0; i < list.Count(); i++)
        {
            enumerator.MoveNext();
            var current = enumerator.Current;
            result[i] = BaseRewardItem.CreateByRewardId(current.RewardId, current.RewardNumber);
        }

        return result;
    }
    #endregion

    #region 充值

    private static List<Data_ThanksgivingPack> m_packCfgList = new List<Data_ThanksgivingPack>();

    public static void InitPackData(Data_ThanksgivingPack[] packCfgs)
    {
        m_packCfgList.AddRange(packCfgs);
    }

    public static IReadOnlyList<Data_ThanksgivingPack> GetAllPackCfgList()
    {
        return m_packCfgList;
    }
    public static int GetPackLimitNum(int packId)
    {
        // Searches by Id and returns the first match.
        var cfg = m_packCfgList.FirstOrDefault(cfg => cfg.Id == packId);
        return cfg.LimitNum;
    }

    public static Data_ThanksgivingPack GetPackCfgByPaytag(string paytag)
    {
        return m_packCfgList.FirstOrDefault(cfg => cfg.Paytag == paytag);
    }

    public static Data_ThanksgivingPack GetPackCfgByPaytag(StoreProductEnum paytag)
    {
        // Matches the enum member's name against the Paytag string.
        return m_packCfgList.FirstOrDefault(cfg => cfg.Paytag == paytag.ToString());
    }
    #endregion

    #region 通行证

    private static Dictionary<int, Data_ThanksgivingPassLevel> passLevelDic = new();
    private static Dictionary<int, Data_ThanksgivingPassTask> passTaskDic = new();


    private static void InitPass(Data_ThanksgivingPassLevel[] passLevels,
      Data_ThanksgivingPassTask[] passTasks)
    {
        var levelLen = passLevels.Length;
        for (int i = 0; i < levelLen; i++)
        {
            var cfg = passLevels[i];
            // When several rows share a level, the first one wins. The same applies to task IDs
            // below.
            if (!passLevelDic.ContainsKey(cfg.PassLevel))
                passLevelDic.Add(cfg.PassLevel, cfg);
        }

        var taskLen = passTasks.Length;
        for (int i = 0; i < taskLen; i++)
        {
            var cfg = passTasks[i];
            if (!passTaskDic.ContainsKey(cfg.ID))
                passTaskDic.Add(cfg.ID, cfg);
        }
    }

    public static Data_ThanksgivingPassLevel GetPassLevelCfg(int passLevel)
    {
        if (passLevelDic.TryGetValue(passLevel, out Data_ThanksgivingPassLevel passLevelCfg))
            return passLevelCfg;

        Debug.LogError($"没有等级:{passLevel}的感恩节通行证配置！");
        return null;
    }

    public static int GetPassMaxLevel()
    {
        // This is the number of distinct levels loaded, not the highest level key, so levels are
        // assumed to be numbered contiguously.
        return passLevelDic.Count;
    }

    public static int GetPassMaxExp()
    {
        var list = GetAllPassLevelCfgs();
        // Uses the second-to-last entry of the level list, so at least two levels must be loaded.
        // With 30 levels, this reads the LevelNeed of the 29th entry.
        return list[list.Count - 2].LevelNeed;
    }


    public static bool IsPassMaxLv(int level)
    {
        // Any level at or above the level count counts as maxed.
        return level >= GetPassMaxLevel();
    }

    public static List<Data_ThanksgivingPassLevel> GetAllPassLevelCfgs()
    {
        return passLevelDic.Values.ToList();
    }

    public static Data_ThanksgivingPassTask GetPassTaskCfg(int passTaskId)
    {
        if (passTaskDic.TryGetValue(passTaskId, out Data_ThanksgivingPassTask passTaskCfg))
            return passTaskCfg;

        Debug.LogError($"没有Id:{passTaskId}的感恩节通行证任务配置！");
        return null;
    }

    public static List<Data_ThanksgivingPassTask> GetAllPassTaskCfgs()
    {
        return passTaskDic.Values.ToList();
    }

    public static List<int> GetAllPassTaskIds()
    {
        // Builds a new list sized to the key count, so callers can modify it without affecting the
        // dictionary.
        var list = new List<int>(passTaskDic.Count);
        foreach (var cfg in passTaskDic.Keys)
            list.Add(cfg);

        return list;
    }
    #endregion

}
