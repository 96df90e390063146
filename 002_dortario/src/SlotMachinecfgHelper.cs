/*
 * Caches slot-machine config tables in static dictionaries and answers lookups from them. Init
 * must run before any getter and fills every table in one pass. Most getters log an error and
 * return null on a missing key. Several lookups start from the current activity scene and map it
 * to a slot-machine id. The ranking part builds a leaderboard from the player's score: it picks
 * each NPC's score from threshold pairs, inserts the player, then orders the entries by sorting or
 * by counting.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

public class SlotMachinecfgHelper
{
    /// <summary>
    /// Stands for the player in rank lists. GetPlayerRanking matches on it, so no NPC config may
    /// use this ID.
    /// </summary>
    public const int playerID = 9999;
    /// <summary>
    /// Keyed by activity terrain id, not by slot-machine id.
    /// </summary>
    static Dictionary<int, Data_SlotMachine> slotMachineCfgs = new Dictionary<int, Data_SlotMachine>();
    static Dictionary<int, Data_SlotMachine_Design> slotMachineDesignCfgs = new Dictionary<int, Data_SlotMachine_Design>();
    static Dictionary<SlotMachineCheckType, Data_SlotMachine_CheckType> slotMachineCheckTypeCfgs = new Dictionary<SlotMachineCheckType, Data_SlotMachine_CheckType>();
    /// <summary>
    /// Slot-machine id to the set of discount ids that belong to it.
    /// </summary>
    static Dictionary<int, HashSet<int>> slotMachineDiscountIds = new Dictionary<int, HashSet<int>>();
    static Dictionary<int, Data_SlotMachineDiscountCfg> slotMachineDisCountCfgs = new Dictionary<int, Data_SlotMachineDiscountCfg>();

    static Dictionary<int, List<Data_ActSlotMachineRankReward>> rankRewardDic = new Dictionary<int, List<Data_ActSlotMachineRankReward>>();
    /// <summary>
    /// Terrain id, then round number, then that round's NPC entries in config order.
    /// </summary>
    static Dictionary<int, Dictionary<int, List<ActSlotMachineRankNpcInfo>>> npcInTerrainDic = new Dictionary<int, Dictionary<int, List<ActSlotMachineRankNpcInfo>>>();
    static Dictionary<int, HashSet<int>> slotMachineRankDuringIds = new Dictionary<int, HashSet<int>>();
    static Dictionary<int, Data_SlotMachineRankDuringCfg> slotMachineRankDuringCfgs = new Dictionary<int, Data_SlotMachineRankDuringCfg>();

    static Dictionary<int, SlotMachineRewardCfgBase> slotMachineRewardCfgDic = new Dictionary<int, SlotMachineRewardCfgBase>();

    /// <summary>
    /// Dictionary.Add throws on a duplicate key, so repeated ids in the keyed tables, or a second
    /// Init call with the same data, raise an exception. Grouped tables are appended to instead.
    /// </summary>
    public static void Init(Data_SlotMachine[] slotMachines, Data_SlotMachine_Design[] designs, Data_SlotMachine_CheckType[] checkTypes, Data_SlotMachine_Discount[] discounts, Data_SlotMachineReward[] rewards,
        Data_ActSlotMachineRankReward[] rankRewards, Data_ActSlotMachineRankNpcInfo[] npcInfos, Data_ActSlotMachineRankDuring[] rankDurings)
    {
        foreach (var item in slotMachines)
        {
            slotMachineCfgs.Add(item.TerrainId, item);
        }
        foreach (var item in designs)
        {
            slotMachineDesignCfgs.Add(item.ID, item);
        }
        foreach (var item in checkTypes)
        {
            slotMachineCheckTypeCfgs.Add(item.CheckType, item);
        }
        foreach (var item in discounts)
        {
            var cfg = new Data_SlotMachineDiscountCfg();
            cfg.baseCfg = item;
            cfg.triggerConditionDic.AddConditions(item.TriggerCondition);
            slotMachineDisCountCfgs.Add(item.Id, cfg);
            slotMachineDiscountIds.GetOrAdd(item.SlotMachineId).Add(item.Id);
        }
        InitRewardCfg(rewards);
        foreach (var item in rankRewards)
        {
            // Row order is kept per terrain and matters, because GetRankReward returns the first
            // range that matches.
            rankRewardDic.GetOrAdd(item.TerrainId).Add(item);
        }
        foreach (var item in npcInfos)
        {
            // The config order of NPCs per round becomes their list order in GetCurNpcRankInfo,
            // around the player inserted at index 3.
            npcInTerrainDic.GetOrAdd(item.TerrainId).GetOrAdd(item.CircleNum).Add(new ActSlotMachineRankNpcInfo(item));
        }
        foreach (var item in rankDurings)
        {
            var cfg = new Data_SlotMachineRankDuringCfg();
            cfg.baseCfg = item;
            cfg.triggerConditionDic.AddConditions(item.TriggerCondition);
            slotMachineRankDuringCfgs.Add(item.Id, cfg);
            slotMachineRankDuringIds.GetOrAdd(item.SlotMachineId).Add(item.Id);
        }
    }

    public static Data_SlotMachine GetCfg(int actTerrainId)
    {
        if (slotMachineCfgs.TryGetValue(actTerrainId, out var cfg))
        {
            return cfg;
        }
        Debug.LogError($"当前运营沙盘不存在老虎机配置!ActTerrainId:{actTerrainId}");
        return null;
    }

    public static bool HasSlotMachine(int actTerrainId)
    {
        return slotMachineCfgs.ContainsKey(actTerrainId);
    }

    /// <summary>
    /// Dereferences the config without a null check, so a terrain with no config throws after
    /// GetCfg logs. Use HasSlotMachine first.
    /// </summary>
    public static int GetSlotMachineId(int actTerrainId)
    {
        return GetCfg(actTerrainId).Id;
    }

    /// <summary>
    /// Returns null when the terrain has no slot-machine config; the other array getters behave the
    /// same.
    /// </summary>
    public static int[] GetMutiples(int actTerrainId)
    {
        return GetCfg(actTerrainId)?.Multiples;
    }

    public static int GetCostPropId(int actTerrainId)
    {
        return GetCfg(actTerrainId).CostPropIds;
    }

    public static int[] GetCostPropNums(int actTerrainId)
    {
        return GetCfg(actTerrainId)?.CostPropNums;
    }

    public static int[] GetMultUnlockTypes(int actTerrainId)
    {
        return GetCfg(actTerrainId)?.MultUnlockTypes;
    }

    public static int[][] GetMultUnlockValues(int actTerrainId)
    {
        return GetCfg(actTerrainId)?.MultUnlockValues;
    }

    public static int[] GetIconShow(int actTerrainId)
    {
        return GetCfg(actTerrainId)?.IconShow;
    }


    public static Data_SlotMachine_Design GetDesignCfg(int designId)
    {
        if (slotMachineDesignCfgs.TryGetValue(designId, out var cfg))
        {
            return cfg;
        }
        Debug.LogError($"奖励花色图案配置获取出错!designId:{designId}");
        return null;
    }

    public static string GetDesignIconPath(int designId)
    {
        return GetDesignCfg(designId)?.IconPath;
    }


    public static Data_SlotMachine_CheckType GetCheckTypeCfg(SlotMachineCheckType checkType)
    {
        if (slotMachineCheckTypeCfgs.TryGetValue(checkType, out var cfg))
        {
            return cfg;
        }
        Debug.LogError($"获取老虎机打折检测配置出错!SlotMachineCheckType:{checkType}");
        return null;
    }

    public static int GetCheckParamCount(SlotMachineCheckType checkType)
    {
        return GetCheckTypeCfg(checkType).ParamCount;
    }

    public static SlotMachineCheckType[] GetAllCheckTypes()
    {
        return slotMachineCheckTypeCfgs.Keys.ToArray();
    }

    /// <summary>
    /// Returns the cached set itself, so changes a caller makes alter the cache. An unconfigured
    /// slot machine gets a fresh empty set.
    /// </summary>
    public static HashSet<int> GetAllDiscountIds()
    {
        var id = GetSlotMachineId(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        if (slotMachineDiscountIds.ContainsKey(id))
        {
            return slotMachineDiscountIds[id];
        }
        else
        {
            return new HashSet<int>();
        }
    }

    public static Data_SlotMachineDiscountCfg GetDiscountCfg(int disCountId)
    {
        if (slotMachineDisCountCfgs.TryGetValue(disCountId, out var cfg))
        {
            return cfg;
        }
        Debug.LogError($"获取老虎机打折详细配置出错!disCountId:{disCountId}");
        return null;
    }

    /// <summary>
    /// Like the two methods after it, this throws for an unknown id, because the null from
    /// GetDiscountCfg is dereferenced.
    /// </summary>
    public static int GetDiscountDuring(int disCountId)
    {
        return GetDiscountCfg(disCountId).baseCfg.During;
    }

    public static int[] GetDiscountCostPropNums(int disCountId)
    {
        return GetDiscountCfg(disCountId).baseCfg.CostPropNums;
    }

    public static string GetDiscountValueStr(int disCountId)
    {
        return GetDiscountCfg(disCountId).baseCfg.DiscountValue;
    }


    /// <summary>
    /// Looks up by GameEntity.Terrain.CurrentTerrainId, whereas the NPC tables use
    /// TerrainData.CurrentActivityScene. Ranges are inclusive and the first match wins: with rows
    /// 1-1 and 2-3, rankId 3 returns the second row.
    /// </summary>
    public static Data_ActSlotMachineRankReward GetRankReward(int rankId)
    {
        var terrainId = GameEntity.Terrain.CurrentTerrainId;
        if (!rankRewardDic.TryGetValue(terrainId, out var list))
        {
            Debug.LogError($"当前运营沙盘没有配置老虎机抽奖排行榜数据，请检查！TerrainId:{terrainId}");
            return null;
        }

        for (int i = 0; i < list.Count; i++)
        {
            var item = list[i];
            if ((rankId >= item.MinRange) && rankId <= item.MaxRange)
            {
                return item;
            }
        }

        Debug.LogError($"没有对应的排名数据！RankId:{rankId}");
        return null;
    }

    /// <summary>
    /// Returns the cached list, not a copy.
    /// </summary>
    public static List<Data_ActSlotMachineRankReward> GetRankRewardsByTerrainId(int terrainId)
    {
        if (!rankRewardDic.TryGetValue(terrainId, out var list))
        {
            Debug.LogError($"当前运营沙盘没有配置老虎机抽奖排行榜数据，请检查！TerrainId:{terrainId}");
            return null;
        }
        return list;
    }

    /// <summary>
    /// 获取当前排行榜数据
    /// </summary>
    /// <param name="curScore"></param>
    /// <param name="circleNum"></param>
    /// <returns></returns>
    public static List<ActSlotMachineRankInfo> GetCurNpcRankInfo(int curScore, int circleNum)
    {
        var dic = GetCurTerrainCircleDic();
        if(dic == null || !dic.TryGetValue(circleNum, out var list))
        {
            Debug.LogError($"当前运营沙盘没有配置老虎机抽奖排行榜对应轮次，请检查！circleNum:{circleNum}");
            return null;
        }

        var result = new List<ActSlotMachineRankInfo>();
        foreach (var item in list)
        {
            // For each NPC, walks the thresholds from the highest index down. It takes the NPC
            // score paired with the first player threshold that curScore meets. For example, with
            // playerScores {0,100,300}, npcScores {50,150,400} and curScore 200, index 2 fails and
            // index 1 gives 150. If no threshold is met, npcScores[0] is used, so each entry needs
            // at least one pair.
            var count = item.npcScores.Length - 1;
            var score = item.npcScores[0];
            for (var i = count; i >= 0; i--)
            {
                var needScore = item.playerScores[i];
                if (curScore >= needScore)
                {
                    score = item.npcScores[i];
                    break;
                }
            }

            ActSlotMachineRankInfo info = new ActSlotMachineRankInfo();
            info.Init(item.baseCfg.ID, score);
            result.Add(info);
        }

        ActSlotMachineRankInfo playerInfo = new ActSlotMachineRankInfo();
        playerInfo.Init(playerID, curScore);
        // Insert at index 3 needs at least three NPCs in the round, or List.Insert throws. Before
        // sorting, the player sits fourth.
        result.Insert(3, playerInfo);

        return result;
    }

    /// <summary>
    /// 排名排序
    /// </summary>
    /// <returns></returns>
    public static List<ActSlotMachineRankInfo> RankSort()
    {
        // A null from GetCurNpcRankInfo would throw at Sort. The order is descending by score, and
        // List.Sort is unstable, so tied entries may come out in any order.
        var list = GetCurNpcRankInfo(GameEntity.DataCtrl.SlotMachine.GetRankScore(), GameEntity.DataCtrl.SlotMachine.GetRankCircleNum() <= 0 ? 1 : GameEntity.DataCtrl.SlotMachine.GetRankCircleNum());
        list.Sort((x, y) => {
            return y.npcScore - x.npcScore;
        });
        for (int i = 0; i < list.Count; i++)
        {
            // The entries are structs, so SetRankId changes the copy returned by the indexer.
            // Writing that copy back is what stores the rank.
            list[i] = list[i].SetRankId(i + 1);
        }
        return list;
    }

    /// <summary>
    /// 邪修排名
    /// </summary>
    /// <returns></returns>
    public static List<ActSlotMachineRankInfo> RankDisorder()
    {
        // A round number of zero or less falls back to round 1, as in RankSort.
        var list = GetCurNpcRankInfo(GameEntity.DataCtrl.SlotMachine.GetRankScore(), GameEntity.DataCtrl.SlotMachine.GetRankCircleNum() <= 0 ? 1 : GameEntity.DataCtrl.SlotMachine.GetRankCircleNum());
        // Keeps the unsorted list order and computes each rank as 6 minus the number of other
        // entries scoring at or below it. Scores 50,40,40,30,20,10 give ranks 1,2,2,4,5,6. With n
        // entries the top rank is 7 minus n, so the ranks run 1 to 6 only for six entries.
        var count = list.Count;
        for (int i = 0; i < count; i++)
        {
            var item = list[i];
            var rank = 6;
            for (int j = 0; j < count; j++)
            {
                if (i != j && item.npcScore >= list[j].npcScore)
                {
                    rank--;
                }
            }
            list[i] = item.SetRankId(rank);
        }
        return list;
    }

    /// <summary>
    /// 获取玩家排名
    /// </summary>
    /// <returns></returns>
    public static int GetPlayerRanking()
    {
        // Returns the list position after RankSort; with tied scores the unstable sort can change
        // the answer between calls.
        var list = RankSort();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].npcId == playerID)
            {
                return i + 1;
            }
        }
        Debug.LogError("没有玩家的数据？？");
        return -1;
    }

    /// <summary>
    /// Returns the position in the list as given, not the rankId field, so the list must already be
    /// in rank order.
    /// </summary>
    public static int GetRanking(List<ActSlotMachineRankInfo> list, int npcId)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].npcId == npcId)
            {
                return i + 1;
            }
        }
        Debug.LogError("没有玩家的数据？？");
        return -1;
    }

    public static Dictionary<int, List<ActSlotMachineRankNpcInfo>> GetCurTerrainCircleDic()
    {
        var terrainId = GameEntity.DataCtrl.TerrainData.CurrentActivityScene;
        if (!npcInTerrainDic.TryGetValue(terrainId, out var dic))
        {
            Debug.LogError($"当前运营沙盘没有配置老虎机抽奖排行榜数据，请检查！TerrainId:{terrainId}");
            return null;
        }
        return dic;
    }

    /// <summary>
    /// Returns an empty list, not null, when the terrain or round is not configured.
    /// </summary>
    public static List<int> GetCurCircleAllNpcId(int circleId)
    {
        var dic = GetCurTerrainCircleDic();
        var list = new List<int>();
        if (dic != null && dic.TryGetValue(circleId, out var cfgList))
        {
            for (int i = 0; i < cfgList.Count; i++)
            {
                list.Add(cfgList[i].baseCfg.ID);
            }
        }
        return list;
    }

    /// <summary>
    /// Same shape as GetAllDiscountIds: the cached set, or a new empty one.
    /// </summary>
    public static HashSet<int> GetAllRankDuringIds()
    {
        var id = GetSlotMachineId(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        if (slotMachineRankDuringIds.ContainsKey(id))
        {
            return slotMachineRankDuringIds[id];
        }
        else
        {
            return new HashSet<int>();
        }
    }

    public static Data_SlotMachineRankDuringCfg GetRankDuringCfg(int rankId)
    {
        if (slotMachineRankDuringCfgs.TryGetValue(rankId, out var cfg))
        {
            return cfg;
        }
        Debug.LogError($"获取老虎机抽奖排行榜详细配置出错!rankId:{rankId}");
        return null;
    }

    /// <summary>
    /// 判断是否拥有抽奖排行榜条件
    /// </summary>
    /// <param name="slotMachineId"></param>
    /// <returns></returns>
    public static bool SlotMachineHasRank(int slotMachineId)
    {
        // Only checks whether any rank-window config names this slot machine; its trigger
        // conditions are not evaluated.
        return slotMachineRankDuringIds.ContainsKey(slotMachineId);
    }


    /// <summary>
    /// Groups reward rows by slot-machine id, then by reward type. Unlike Init's Add calls, a
    /// duplicate reward type is skipped silently and the first row is kept.
    /// </summary>
    static void InitRewardCfg(Data_SlotMachineReward[] rewards)
    {
        int id;
        SlotMachineRewardCfgBase cfgBase;

        for(int i = 0; i < rewards.Length; i++)
        {
            var cfg = rewards[i];
            id = cfg.SlotMachineId;
            if (!slotMachineRewardCfgDic.ContainsKey(id))
            {
                cfgBase = new SlotMachineRewardCfgBase();
                slotMachineRewardCfgDic.Add(id, cfgBase);
            }
            else
            {
                cfgBase = slotMachineRewardCfgDic[id];
            }
            if (!cfgBase.rewardDic.ContainsKey(cfg.SlotMachineRewardType))
            {
                cfgBase.rewardDic.Add(cfg.SlotMachineRewardType, cfg);
            }
        }

        // InitArray runs only after every row is grouped, so each base config sees its full set of
        // reward types.
        foreach (var kv in slotMachineRewardCfgDic)
        {
            kv.Value.InitArray();
        }
    }

    public static SlotMachineRewardCfgBase GetRewardBaseCfg(int slotMachineId)
    {
        if(slotMachineRewardCfgDic.TryGetValue(slotMachineId, out var cfgs))
        {
            return cfgs;
        }
        Debug.LogError($"获取老虎机奖励配置出错,slotMachineId:{slotMachineId}");
        return null;
    }


    public static Data_SlotMachineReward GetRewardCfg(int slotMachineId, SlotMachineRewardType rewardType)
    {
        // Throws when the slot machine has no reward config, because GetRewardBaseCfg returns null
        // after logging.
        return GetRewardBaseCfg(slotMachineId).GetRewardCfg(rewardType);
    }
}


public class Data_SlotMachineDiscountCfg
{
    public Data_SlotMachine_Discount baseCfg;
    /// <summary>
    /// Check type to its parameter array, filled from the discount row's trigger condition in Init.
    /// </summary>
    public Dictionary<SlotMachineCheckType, int[]> triggerConditionDic = new Dictionary<SlotMachineCheckType, int[]>();

    public SlotMachineCheckType[] GetAllTriggerCheckTypes()
    {
        return triggerConditionDic.Keys.ToArray();
    }

    /// <summary>
    /// All conditions must pass: the first failing check type ends the loop with false, and an
    /// empty dictionary yields true.
    /// </summary>
    public bool Check()
    {
        foreach (var item in triggerConditionDic)
        {
            if (!GameEntity.SlotMachine.CheckByType(item.Key, item.Value))
            {
                return false;
            }
        }
        return true;
    }
}


public class ActSlotMachineRankNpcInfo
{
    public Data_ActSlotMachineRankNpcInfo baseCfg;
    public int[] playerScores;
    public int[] npcScores;

    /// <summary>
    /// Splits each RewardIds pair into a player threshold and the NPC score reached at that
    /// threshold, index for index.
    /// </summary>
    public ActSlotMachineRankNpcInfo(Data_ActSlotMachineRankNpcInfo cfg)
    {
        baseCfg = cfg;
        var length = cfg.RewardIds.Length;
        playerScores = new int[length];
        npcScores = new int[length];
        var rewardIds = baseCfg.RewardIds;
        for (int index = 0; index < rewardIds.Length; index++)
        {
            var item = rewardIds[index];
            // An empty pair leaves 0 in both arrays at that index; a pair with a single element
            // would throw at item[1].
            if(item.Length == 0)
            {
                continue;
            }
            playerScores[index] = item[0];
            npcScores[index] = item[1];
        }
    }
}

/// <summary>
/// A value type: copies taken from a list must be written back for a change to persist.
/// </summary>
public struct ActSlotMachineRankInfo
{
    public int npcId;
    public int rankId;
    public int npcScore;

    public void Init(int npcId, int npcScore)
    {
        this.npcId = npcId;
        this.npcScore = npcScore;
    }

    /// <summary>
    /// Returns the changed copy; callers must store the result, as RankSort and RankDisorder do.
    /// </summary>
    public ActSlotMachineRankInfo SetRankId(int rankId)
    {
        this.rankId = rankId;
        return this;
    }

}

/// <summary>
/// Rank-window config with its trigger conditions. Check follows the same all-must-pass rule as the
/// discount config.
/// </summary>
public class Data_SlotMachineRankDuringCfg
{
    public Data_ActSlotMachineRankDuring baseCfg;
    public Dictionary<SlotMachineCheckType, int[]> triggerConditionDic = new Dictionary<SlotMachineCheckType, int[]>();

    public SlotMachineCheckType[] GetAllTriggerCheckTypes()
    {
        return triggerConditionDic.Keys.ToArray();
    }

    public bool Check()
    {
        foreach (var item in triggerConditionDic)
        {
            if (!GameEntity.SlotMachine.CheckByType(item.Key, item.Value))
            {
                return false;
            }
        }
        return true;
    }
}
