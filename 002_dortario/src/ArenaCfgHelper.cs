/*
 * Indexes arena config rows by season after Init: rewards and milestones are grouped into
 * per-season lists, while season rows and score-calculation rows are keyed singly, with later rows
 * overwriting earlier ones that share a key. Lookups then filter those lists by star level, find
 * the reward whose rank range holds a given rank, and pick a K factor by score band.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class ArenaCfgHelper
{
    public static readonly int ARENA_DUNGEON_ID = 999; // 竞技场战斗 固定使用 999关卡配置
    public static Dictionary<int, Data_Arena> ArenaCfgMap { get { return _arenaCfgMap; } }
    public static Data_Arena_Const Const { get; private set;}

    /// <summary>
    /// Season id to all reward rows of that season in input order; that order decides which row
    /// wins in GetOwnDailyReward.
    /// </summary>
    private static Dictionary<int, List<Data_Arena_Reward>> _arenaRewardCfgMap = new();
    private static Dictionary<int, Data_Arena> _arenaCfgMap = new();
    private static Dictionary<int, List<Data_Arena_Milestone>> _arenaMilestoneCfgMap = new();
    private static Dictionary<int, Data_Arena_Score_Calculate> _arenaScoreCalculateCfgMap = new();

    public static void Init(Data_Arena_Const[] constCfg, Data_Arena_Reward[] arenaRewardCfgMap, 
        Data_Arena[] arenaCfgMap, Data_Arena_Milestone[] arenaMilestoneCfgMap, Data_Arena_Score_Calculate[] arenaScoreCalculateCfgMap)
    {
        // An empty constCfg array throws here; the other arrays may be empty.
        Const = constCfg[0];
        for (int i = 0; i < arenaRewardCfgMap.Length; i++)
        {
            if (!_arenaRewardCfgMap.TryGetValue(arenaRewardCfgMap[i].SeasonId, out var list))
            {
                list = new List<Data_Arena_Reward>();
                _arenaRewardCfgMap[arenaRewardCfgMap[i].SeasonId] = list;
            }

            list.Add(arenaRewardCfgMap[i]);
        }

        for (int i = 0; i < arenaCfgMap.Length; i++)
        {
            _arenaCfgMap[arenaCfgMap[i].SeasonId] = arenaCfgMap[i];
        }

        for (int i = 0; i < arenaMilestoneCfgMap.Length; i++)
        {
            if (!_arenaMilestoneCfgMap.TryGetValue(arenaMilestoneCfgMap[i].SeasonId, out var list))
            {
                list = new List<Data_Arena_Milestone>();
                _arenaMilestoneCfgMap[arenaMilestoneCfgMap[i].SeasonId] = list;
            }

            list.Add(arenaMilestoneCfgMap[i]);
        }

        for (int i = 0; i < arenaScoreCalculateCfgMap.Length; i++)
        {
            _arenaScoreCalculateCfgMap[arenaScoreCalculateCfgMap[i].Score] = arenaScoreCalculateCfgMap[i];
        }
    }

    public static Data_Arena GetArenaSeasonConfig(int season)
    {
        if (!_arenaCfgMap.TryGetValue(season, out var cfg))
        {
           return null;
        }
        
        return cfg;
    }

    public static List<Data_Arena_Reward> GetArenaSeasonRewardList(int seasonId, int starLv)
    {
        if (!_arenaRewardCfgMap.TryGetValue(seasonId, out var cfgList))
        {
            Debug.LogError($"不存在赛季{seasonId}的竞技场奖励配置");
            return null;
        }

        // Returns a new list, empty when the season exists but has no rows for this star level.
        return cfgList.Where(reward => reward.StarLv == starLv).ToList();
    }

    // 上周排名奖励
    public static Data_Arena_Reward GetOwnDailyReward(int seasonId, int starLv, int rank)
    {
        // Walks the filtered rows in order and returns the first match. A one-element RankRange
        // matches that exact rank and a two-element one is an inclusive range, so rank 5 matches
        // [4, 10]; other lengths never match, and no match returns null.
        var rewards = GetArenaSeasonRewardList(seasonId, starLv);
        if (rewards == null || rewards.Count == 0)
        {
            return null;
        }
        
        for (int i = 0; i < rewards.Count; i++)
        {
            var reward = rewards[i];
            var rankRange = reward.RankRange;
            if (rankRange.Length == 1 &&rank == rankRange[0])
                return reward;
            else if (rankRange.Length == 2 &&(rank >= rankRange[0] && rank <= rankRange[1]))
                return reward;
        }

        return null;
    }

    public static List<Data_Arena_Milestone> GetSeasonMilestoneList(int seasonId, int starLv)
    {
        if (!_arenaMilestoneCfgMap.TryGetValue(seasonId, out var cfg))
        {
            Debug.LogError($"不存在赛季{seasonId}的竞技场配置");
            return null;
        }

        // Same filtering as the reward list: a new list of the season's milestones at this star
        // level.
        return cfg.Where(reward => reward.StarLv == starLv).ToList();
    }

    public static int GetScoreCalculateKFactor(double score)
    {
        // Walks entries in dictionary enumeration order, taking each row's KFactor_Victory and
        // stopping at the first key that is at least score. With keys 1000 and 2000 in that order,
        // score 1500 stops at 2000; a score above every key keeps the last visited value; an empty
        // table gives 0.
        var kFactor = 0;
        foreach (var pair in _arenaScoreCalculateCfgMap)
        {
            kFactor = pair.Value.KFactor_Victory;
            if (score <= pair.Key)
            {
                break;
            }
        }

        return kFactor;
    }
}
