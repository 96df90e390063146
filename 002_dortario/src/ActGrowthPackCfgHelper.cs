/*
 * Keeps growth-pack configs in memory, grouped first by terrain ID and then by pack ID, plus
 * unlock-type configs keyed by unlock type, and answers reward and unlock questions from them.
 * Init must run before any query, because every query reads the two static dictionaries it fills.
 * A lookup that misses logs an error and returns null or an empty array. The methods here treat
 * that result as having nothing to show or claim. Claim state comes from
 * GameEntity.DataCtrl.ActivityTerrain, and unlock checks pass through the config's IsMeetCondition
 * extension back into IsMeetCondition here.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/*
 * 成长礼包表
 */
public static class ActGrowthPackCfgHelper
{
    /// <summary>
    /// The outer key is the terrain ID and the inner key is the pack ID, so the same pack ID can
    /// appear under different terrains.
    /// </summary>
    static Dictionary<int, Dictionary<int, Data_ActGrowthPack>> m_GrowthPackCfgs = new Dictionary<int, Dictionary<int, Data_ActGrowthPack>>();//Dictionary<TerrainID, Dictionary<id, cfg>>
    static Dictionary<GrowthPackUnlockType, Data_ActGrowthPackUnlockType> m_GrowthPackUnlockTypeCfgs = new Dictionary<GrowthPackUnlockType, Data_ActGrowthPackUnlockType>();//Dictionary<unlockType, cfg>
    /// <summary>
    /// Dictionary.Add throws ArgumentException on a repeated pack ID within one terrain or a
    /// repeated unlock type, so each of these must be unique in the input arrays.
    /// </summary>
    public static void Init(Data_ActGrowthPack[] growthPackCfgs, Data_ActGrowthPackUnlockType[] growthPackUnlockTypeCfgs)
    {
        foreach (Data_ActGrowthPack c in growthPackCfgs)
        {
            var terrianCfgs = m_GrowthPackCfgs.GetOrAdd(c.TerrainID);
            terrianCfgs.Add(c.ID, c);
        }

        foreach (Data_ActGrowthPackUnlockType c in growthPackUnlockTypeCfgs)
        {
            m_GrowthPackUnlockTypeCfgs.Add(c.UnlockType, c);
        }
    }

    /// <summary>
    /// 获取成长礼包的配置数据
    /// </summary>
    public static Data_ActGrowthPack GetGrowthPackCfg(int terrianID, int id)
    {
        if (!m_GrowthPackCfgs.TryGetValue(terrianID, out Dictionary<int, Data_ActGrowthPack> terrainGroups))
        {
            Debug.LogError($"TerrainID: {terrianID} 没有成长礼包配置");
            return null;
        }

        // When the pack ID is missing, TryGetValue leaves cfg as null, so the method logs and then
        // returns null through the same return below.
        if (!terrainGroups.TryGetValue(id, out Data_ActGrowthPack cfg))
        {
            Debug.LogError($"TerrainID: {terrianID} 成长礼包ID: {id} 没有配置");
        }
        return cfg;
    }

    /// <summary>
    /// 获取该沙盘所有成长礼包的ID
    /// </summary>
    public static int[] GetAllGrowthPackIDsByTerrianID(int terrianID)
    {
        if (m_GrowthPackCfgs.TryGetValue(terrianID, out Dictionary<int, Data_ActGrowthPack> terrainGroups))
        {
            return terrainGroups.Keys.ToArray();
        }
        Debug.LogError($"TerrainID: {terrianID} 没有成长礼包配置");
        // A terrain with no packs gives an empty array, so callers that loop over it do nothing.
        return new int[]{};
    }

    /// <summary>
    /// 获取成长礼包奖励道具列表
    /// </summary>
    public static BaseRewardItem[] GetGrowthPackRewardItems(int terrainID, int id)
    {
        Data_ActGrowthPack cfg = GetGrowthPackCfg(terrainID, id);
        // A missing config gives no reward items instead of passing null to CreateByRewardIds.
        if (cfg == null) return new BaseRewardItem[]{};
        return BaseRewardItem.CreateByRewardIds(cfg.RewardIds, cfg.RewardNums);
    }

    /// <summary>
    /// 该沙盘是否有成长礼包可领取
    /// </summary>
    public static bool IsAnyGrowthPackCanReceiveRewards(int terrainID)
    {
        // Stops at the first claimable pack and returns false when the terrain has no packs.
        int[] ids = GetAllGrowthPackIDsByTerrianID(terrainID);
        foreach (int id in ids)
        {
            if (IsGrowthPackCanReceiveRewards(terrainID, id)) return true;
        }
        return false;
    }
    
     /// <summary>
    /// 该礼包是否可领取
    /// </summary>
    public static bool IsGrowthPackCanReceiveRewards(int terrainID, int id)
    {
        Data_ActGrowthPack cfg = GetGrowthPackCfg(terrainID, id);
        if (cfg == null)
        {
            return false;
        }

        //已领取
        if (GameEntity.DataCtrl.ActivityTerrain.IsClaimedGrowthPack(id))
        {
            // A claimed pack is never claimable again, whatever its unlock condition says.
            return false;
        }

        return cfg.IsMeetCondition();
    }


    /// <summary>
    /// 所有开放的奖励是否都领完了
    /// </summary>
    public static bool IsAllRewardsClaimed(int terrainID)
    {
        // Checks every configured ID whether or not its unlock condition is met, and returns true
        // for a terrain with no packs.
        int[] ids = GetAllGrowthPackIDsByTerrianID(terrainID);
        foreach (int id in ids)
        {
            if (!GameEntity.DataCtrl.ActivityTerrain.IsClaimedGrowthPack(id)) return false;
        }
        return true;
    }

    /// <summary>
    /// 是否满足成长礼包解锁条件
    /// </summary>
    public static bool IsMeetCondition(GrowthPackUnlockType unlockType, double[] param)
    {
        // Only DeviceUnlock is handled; every other unlock type logs an error and counts as not
        // met.
        if (unlockType == GrowthPackUnlockType.DeviceUnlock)
        {
            // The first parameter is the device ID, truncated from double to int. The device is
            // checked in TerrainData.CurrentScene, not in a terrain passed by the caller.
            int deviceId = (int)param[0];
            return GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(GameEntity.DataCtrl.TerrainData.CurrentScene, deviceId);
        }
        else
        {
            Debug.LogError($"请补充逻辑");
            return false;
        }
    }


    /// <summary>
    /// 获取最后一个领取奖励的index
    /// 如果一个都没领取，返回第一个奖励的index
    /// </summary>
    public static int GetLastClaimedRewardIndex(int terrainID)
    {
        // The index is a position in the array from GetAllGrowthPackIDsByTerrianID. For IDs [101,
        // 102, 103] with 101 and 102 claimed, it returns 1; with none claimed, or with no IDs, it
        // returns 0.
        int[] ids = GetAllGrowthPackIDsByTerrianID(terrainID);
        for (int i = ids.Length - 1; i >= 0; i--)
        {
            if (GameEntity.DataCtrl.ActivityTerrain.IsClaimedGrowthPack(ids[i])) return i;
        }
        return 0;
    }

    /// <summary>
    /// 获取成长礼包解锁条件Cfg
    /// </summary>
    //************************* Cfg *************************//
    public static Data_ActGrowthPackUnlockType GetGrowthPackUnlockTypeCfg(GrowthPackUnlockType unlockType)
    {
        // On a miss cfg stays null, so callers such as GetDesc must handle a null result.
        if (!m_GrowthPackUnlockTypeCfgs.TryGetValue(unlockType, out Data_ActGrowthPackUnlockType cfg))
        {
            Debug.LogError($"成长礼包解锁类型: {unlockType} 没有配置");
        }
        return cfg;
    }
}
