/*
 * Holds battle level configs by chapter and level, and boss configs by boss id, both loaded by
 * Init. From them it derives neighbouring levels, the final level, boss stats and boss display
 * data. Init also records the last chapter and its last level, which IsPassFinalLv checks against
 * the player's defeated bosses. GetLvCfg and GetBossCfg log an error and return null for missing
 * rows, and their callers turn that into 0, empty strings or default values.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public static class BossCfgExtend
{
    /// <summary>
    /// Name and skeleton data are both read from the monster config through MonsterId.
    /// </summary>
    public static string Name(this Data_Battle_Boss cfg) => MonsterCfgHelper.GetMonsterName(cfg.MonsterId);

    public static (string assetPath, string skin) SkeletonAssetPathAndSkin(this Data_Battle_Boss cfg) =>
        MonsterCfgHelper.GetMonsterSkeletonDataPathAndSkin(cfg.MonsterId);
}

public static class BossCfgHelper
{
    /// <summary>
    /// Maps a chapter id to its levels, each keyed by level number; Add throws on a repeated
    /// chapter/level pair.
    /// </summary>
    private static Dictionary<int, Dictionary<int, Data_Battle_Lv>> m_BattleLvCfgs = new();
    private static Dictionary<int, Data_Battle_Boss> m_BossCfgs = new();

    // 游戏最终章
    private static int m_FinalChapter;
    /// <summary>
    /// Along with m_FinalChapter, starts at 0 and is raised during Init to the highest chapter and
    /// that chapter's highest level, whatever the row order: rows (1,2), (2,3), (2,1) end at
    /// chapter 2, level 3.
    /// </summary>
    private static int m_FinalLv;

    public static void Init(Data_Battle_Lv[] lvCfgs, Data_Battle_Boss[] bossCfgs)
    {
        foreach (var config in lvCfgs)
        {
            var chapterId = config.ChapterId;
            var lv = config.Lv;
            m_BattleLvCfgs.GetOrAdd(chapterId)
                          .Add(lv, config);
            if (chapterId > m_FinalChapter)
            {
                m_FinalChapter = chapterId;
                m_FinalLv = lv;
            }
            else if (chapterId == m_FinalChapter && lv > m_FinalLv)
            {
                m_FinalLv = lv;
            }
        }

        foreach (var config in bossCfgs)
        {
            m_BossCfgs.Add(config.BossId, config);
        }
    }

    public static Data_Battle_Lv GetLvCfg(int chapterId, int lv)
    {
        if (!m_BattleLvCfgs.TryGetValue(chapterId, out var lvs))
        {
            Debug.LogError($"章节{chapterId}没有战斗关卡数据");
            return null;
        }

        if (!lvs.TryGetValue(lv, out var lvConfig))
        {
            Debug.LogError($"不存在章节{chapterId}战斗关卡{lv}的数据");
            return null;
        }

        return lvConfig;
    }

    /// <summary>
    /// Same two-step lookup as GetLvCfg but silent, so it suits probing levels that may not exist.
    /// </summary>
    public static bool IsLvExist(int chapterId, int lv)
    {
        if (!m_BattleLvCfgs.TryGetValue(chapterId, out var lvs))
        {
            return false;
        }

        if (!lvs.TryGetValue(lv, out var lvConfig))
        {
            return false;
        }

        return true;
    }
    
    public static int GetLvBossId(int chapterId, int lv)
    {
        var config = GetLvCfg(chapterId, lv);
        if (config == null)
            return 0;

        return config.BossId;
    }

    public static int GetChallengingBossId()
    {
        var (chapterId, lv) = GameEntity.DataCtrl.Battle.GetChallengingChapterAndLv();
        return GetLvBossId(chapterId, lv);
    }

    public static (int chestPropId,int adChesPropId) GetLvChestPropIds(int chapterId, int lv)
    {
        var config = GetLvCfg(chapterId, lv);
        if (config == null)
            return (0, 0);

        return (config.ChestPropId, config.ADChestPropId);
    }

    public static double GetLvCDSeconds(int chapterId, int lv)
    {
        var config = GetLvCfg(chapterId, lv);
        // A missing level reads as 0 seconds, which means no cooldown.
        if (config == null)
            return 0;

        return config.CDSeconds;
    }

    /// <summary>
    /// 获取上一个关卡配置
    /// </summary>
    public static (int chapterId, int lv) GetLastChapterAndLv(int currentChapterId, int currentLv)
    {
        var currentLvs = m_BattleLvCfgs.GetValueOrDefault(currentChapterId);
        // An unknown current level gives (-1,-1) rather than a neighbour.
        if (currentLvs == null)
        {
            Debug.LogError($"章节{currentChapterId}没有战斗关卡数据");
            return (-1, -1);
        }

        if (!currentLvs.ContainsKey(currentLv))
        {
            Debug.LogError($"不存在章节{currentChapterId}战斗关卡{currentLv}的数据");
            return (-1, -1);
        }

        int targetChapterId = currentChapterId;
        // Inside a chapter this simply steps back, e.g. (3,4) gives (3,3).
        int targetLv = currentLv - 1;
        
        // 当前关卡已经是本章第一关
        if (targetLv <= 0)
        {
            // From a chapter's first level the result moves to the previous chapter, whose level
            // count is taken as its last level, so levels are expected to run 1..n: (3,1) gives
            // (2,n). With no previous chapter the current level is returned, so (1,1) stays (1,1).
            targetChapterId = currentChapterId - 1;
            if (!m_BattleLvCfgs.ContainsKey(targetChapterId))
            {
                targetChapterId = currentChapterId;
                targetLv = currentLv;
            }
            else
            {
                var chapterLvs = m_BattleLvCfgs[targetChapterId];
                targetLv = chapterLvs.Values.Count;
            }
        }

        return (targetChapterId, targetLv);
    }

    /// <summary>
    /// 获取下一个关卡配置
    /// </summary>
    public static (int chapterId, int lv) GetNextChapterAndLv(int currentChapterId, int currentLv)
    {
        var currentLvs = m_BattleLvCfgs.GetValueOrDefault(currentChapterId);
        if (currentLvs == null)
        {
            Debug.LogError($"章节{currentChapterId}没有战斗关卡数据");
            return (-1, -1);
        }

        if (!currentLvs.ContainsKey(currentLv))
        {
            Debug.LogError($"不存在章节{currentChapterId}战斗关卡{currentLv}的数据");
            return (-1, -1);
        }

        int targetChapterId = currentChapterId;
        int targetLv = currentLv + 1;

        //当前章节已经是最后一个关卡
        if (!currentLvs.ContainsKey(targetLv))
        {
            // Past a chapter's last level, the next chapter is taken to start at level 1: with
            // chapter 1 ending at level 5, (1,5) gives (2,1).
            targetChapterId = currentChapterId + 1;
            targetLv = 1;
        }

        // 章节不存在,回退
        if (!m_BattleLvCfgs.ContainsKey(targetChapterId))
        {
            // When that next chapter is not configured the current level is returned, so at the
            // final level the result equals the input.
            targetChapterId = currentChapterId;
            targetLv = currentLv;
        }

        return (targetChapterId, targetLv);
    }

    // 是否已经通过终关
    public static bool IsPassFinalLv()
    {
        // Uses the final level recorded by Init; if that level has no config, the boss id is 0.
        var bossId = GetLvBossId(m_FinalChapter, m_FinalLv);
        return GameEntity.DataCtrl.Battle.IsBossDefeated(bossId);
    }

    public static Data_Battle_Boss GetBossCfg(int bossId)
    {
        if (m_BossCfgs.TryGetValue(bossId, out var bossConfig))
            return bossConfig;

        Debug.LogError($"不存在BossId为{bossId}的Boss配置表数据");
        return null;
    }

    /// <summary>
    /// 获取boss战斗信息
    /// </summary>
    public static (string key, BattleInfo battleInfo) GetBossKeyAndBattleInfo(int bossId)
    {
        var bossConfig = GetBossCfg(bossId);
        if (bossConfig == null)
            return (string.Empty, default);

        // The key is the boss's name key taken from its monster, not localized text; a missing
        // boss gives an empty key and a default BattleInfo.
        return (bossConfig.Name(),
            new BattleInfo(bossConfig.HP, bossConfig.ATK, bossConfig.SPEED,
                bossConfig.BattleAttributes, bossConfig.BattleAttributeNums));
    }

    public static double GetBossPower(int bossId)
    {
        // A missing boss yields the Power of a default BattleInfo.
        var battleInfo = GetBossKeyAndBattleInfo(bossId).battleInfo;
        return battleInfo.Power;
    }

    public static string GetBossName(int bossId)
    {
        var bossConfig = GetBossCfg(bossId);
        if (bossConfig == null)
            return string.Empty;

        // The name key is always localized in English.
        return GameEntity.LanguageCtrl.GetById(bossConfig.Name(),
            Language.English);
    }

    public static int GetBossMonsterId(int bossID)
    {
        var config = GetBossCfg(bossID);
        if (config == null)
        {
            return 0;
        }

        return config.MonsterId;
    }

    public static (string assetPath, string skin) GetBossSkeletonAssetPathAndSkin(int bossId)
    {
        var config = GetBossCfg(bossId);
        if (config == null)
            return (string.Empty, string.Empty);

        return config.SkeletonAssetPathAndSkin();
    }
}
