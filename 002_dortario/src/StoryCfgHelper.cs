/*
 * Keeps story config rows in two static lookups filled by Init: one by story id and one by terrain
 * id. It answers queries against them, and the terrain query also asks the player's story data
 * whether the story has already played. Init must run before any getter.
 */
using System.Collections.Generic;
using UnityEngine;

public static class StoryCfgHelper
{
    /// <summary>
    /// 数据源
    /// </summary>
    static Dictionary<int, Data_Story> m_StoryCfgs = new();
    static Dictionary<int, int> m_TerrainId2StoryIdDic = new();

    public static void Init(Data_Story[] cfgs)
    {
        foreach (var item in cfgs)
        {
            m_StoryCfgs[item.StoryId] = item;
            // The story-id map lets a later row overwrite an earlier one, but Add throws on a
            // repeated terrain id, so each terrain maps to at most one story.
            m_TerrainId2StoryIdDic.Add(item.TerrainId, item.StoryId);
        }
    }

    /// <summary>
    /// 根据剧情id获得剧情配置表
    /// </summary>
    /// <param name="storyId"></param>
    /// <returns></returns>
    public static Data_Story GetStoryCfg(int storyId)
    {
        if (!m_StoryCfgs.TryGetValue(storyId, out var cfg))
        {
            Debug.LogError($"StoryCfgHelper.GetStoryCfg: storyId {storyId} not found");
        }
        return cfg;
    }

    /// <summary>
    /// 获得剧情预制体路径
    /// </summary>
    public static string GetStoryPrefabPath(int storyId)
    {
        var cfg = GetStoryCfg(storyId);
        if (cfg == null) return string.Empty;
        return cfg.PathPrefab;
    }

    public static bool TryGetUnplayedStoryIdByTerrainId(int terrainId, out int storyId)
    {
        storyId = -1;
        if (!m_TerrainId2StoryIdDic.TryGetValue(terrainId, out storyId)) return false;
        // A story that has already played also returns false, but in that case storyId keeps the
        // id that was found.
        if(GameEntity.DataCtrl.Story.IsStoryPlayed(storyId)) return false;
        return true;
    }
}
