/*
 * Loads supervisor configuration tables into static lookups and answers game queries about
 * supervisors, their star and level progression, skills, recruitment draws, packs and the
 * supervisor pass. Init must run first. It turns each raw config array into dictionaries keyed by
 * id, level, star, pool, pack or pass, and the getters below read those static fields, so calling
 * one before Init dereferences a null field. Most getters log through Debug.LogError on a missing
 * key and return null, 0, -1 or a fallback row instead of throwing. A few methods combine these
 * tables with live player state from GameEntity.DataCtrl.Supervisor and server time from
 * GameEntity.DateTimeServer to work out the current rate-up pool, the time left in that pool, the
 * star that unlocks the next skill level, and pass progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

/// <summary>
/// 监督者配置帮助方法
/// </summary>
public class SupervisorConfigHelper
{
    #region 属性序列化

    // 监督者配置
    private static Dictionary<int, Data_Supervisor> supervisorConfigDict;

    // 碎片道具ID到监督者ID的映射表
    private static Dictionary<int, int> piecePropId2SupervisorIdIdDict;

    // 等级配置字典（supervisorId-> (level -> Data_SupervisorLevel)）
    private static Dictionary<int, Dictionary<int, Data_SupervisorLevel>> levelConfigDict;

    // 星级配置字典（supervisorId -> (star -> Data_SupervisorStar)）
    private static Dictionary<int, Dictionary<int, Data_SupervisorStar>> starConfigDict;

    // 星级最大等级字典（supervisorId -> (star -> maxLevel)）
    private static Dictionary<int, Dictionary<int, int>> supervisorMaxLevelDict;

    // 监督者最大星级字典（supervisorId -> maxStar）
    private static Dictionary<int, int> supervisorMaxStarDict;

    // 技能配置字典（skillId -> Data_SupervisorSkill）
    private static Dictionary<int, Data_SupervisorSkillBase> supervisorSkillDict;

    // 技能升级字典（Id -> SubId  -> SkillLevel -> Data_SupervisorSkillLevelConfig）
    private static Dictionary<int, Dictionary<int, Dictionary<int, Data_SupervisorSkillLevel>>> supervisorSkillLevelDict;

    // 监督者通用抽卡配置
    private static Data_SupervisorConst supervisorConst;

    // 监督者普通抽卡配置
    private static Dictionary<int, Data_SupervisorCommonDraw> supervisorCommonDrawDict;

    // 卡等配置
    private static List<int> allRareSupervisorIds;
    /// <summary>
    /// Per-quality id lists are filled in Init in config-array order.
    /// GetQualitySupervisorIdsInTargetPool hands out the rare list object itself for an empty
    /// target pool, so callers must not modify what they receive.
    /// </summary>
    private static List<int> allEpicSupervisorIds;
    private static List<int> allLegendarySupervisorIds;
    private static List<int> allMythicalSupervisorIds;

    // 限定UP角色卡池
    private static Dictionary<int, Data_SupervisorRateUpPool> rateUpPoolDict;

    // 抽卡阶层表
    private static Dictionary<int, Data_SupervisorDrawlPool> drawlPoolDict;

    // 卡池礼包
    private static Dictionary<int, Data_SupervisorDrawPack> drawPackDict;

    // 碎片礼包
    private static Dictionary<int, Dictionary<int, Data_SupervisorPiecePropPack>> piecePropPackDict;

    // 成长礼包
    private static Dictionary<StoreProductEnum, Dictionary<int, Data_SupervisorGrowthPack>> growthPackDict;

    // 监督者通行证
    private static Dictionary<int, Dictionary<int, Data_SupervisorPassLevel>> passLevelDict;

    // 监督者通行证任务
    private static Dictionary<int, Data_SupervisorPassTask> passTaskDict;

    /// <summary>
    /// Resolved through GameEntity on every access rather than stored, so it always reflects the
    /// data controller GameEntity currently holds. GetNextShowRewardLv reads pass level and max
    /// pass level through it.
    /// </summary>
    private static SupervisorDataService SupervisorDataService => GameEntity.DataCtrl.Supervisor;

    #endregion

    #region 属性

    /// <summary>
    /// 监督者Id列表
    /// </summary>
    public static List<int> AllSupervisorIds { get; private set; }


    /// <summary>
    /// Kept parallel to AllSupervisorIds: both lists are appended in the same loop, so index i of
    /// each list describes the same config row, repeats included.
    /// </summary>
    public static List<int> AllSupervisorPiecePropIds { get; private set; }

    /// <summary>
    /// 招募礼包等级最大值
    /// </summary>
    public static int DrawPackMaxLevel { get; private set; }

    #endregion

    #region 初始化

    /// <summary>
    /// Rebuilds every lookup from scratch, so a second call replaces all earlier data. Each array
    /// must be non-null. In the loops, a later row with a repeated key overwrites the earlier one.
    /// Growth packs are the exception: ToDictionary throws if two rows under one Paytag share a
    /// PackId. supervisorConst is only assigned when its array has rows, so an empty array leaves
    /// the previous value in place, or null on the first call.
    /// </summary>
    public static void Init(
        Data_Supervisor[] supervisorConfigArray,
        Data_SupervisorLevel[] levelArray,
        Data_SupervisorStar[] starArray,
        Data_SupervisorSkillBase[] skillArray,
        Data_SupervisorSkillLevel[] skillLevelArray,
        Data_SupervisorConst[] supervisorConstArray,
        Data_SupervisorCommonDraw[] supervisorCommonDrawArray,
        Data_SupervisorRateUpPool[] supervisorRateUpPoolArray,
        Data_SupervisorDrawlPool[] supervisorDrawlPoolArray,
        Data_SupervisorDrawPack[] supervisorDrawPackArray,
        Data_SupervisorPiecePropPack[] piecePropPackArray,
        Data_SupervisorGrowthPack[] growthPackArray,
        Data_SupervisorPassLevel[] passLevelArray,
        Data_SupervisorPassTask[] passTaskArray
    )
    {
        supervisorConfigDict = new Dictionary<int, Data_Supervisor>();
        allRareSupervisorIds = new List<int>();
        allEpicSupervisorIds = new List<int>();
        allLegendarySupervisorIds = new List<int>();
        allMythicalSupervisorIds = new List<int>();
        // These lists are rebuilt on every Init so ids from a previous load don't linger.
        AllSupervisorIds = new List<int>();
        AllSupervisorPiecePropIds = new List<int>();
        foreach (var item in supervisorConfigArray)
        {
            // A repeated Id keeps only the last row here, but it is still appended once per
            // occurrence to AllSupervisorIds and to its quality list below.
            supervisorConfigDict[item.Id] = item;

            // A quality outside these four still lands in the dictionary and in AllSupervisorIds,
            // but in none of the quality lists.
            if (item.Quality == SupervisorQuality.Rare)
            {
                allRareSupervisorIds.Add(item.Id);
            }
            else if (item.Quality == SupervisorQuality.Epic)
            {
                allEpicSupervisorIds.Add(item.Id);
            }
            else if (item.Quality == SupervisorQuality.Legendary)
            {
                allLegendarySupervisorIds.Add(item.Id);
            }
            else if (item.Quality == SupervisorQuality.Mythical)
            {
                allMythicalSupervisorIds.Add(item.Id);
            }

            AllSupervisorIds.Add(item.Id);
            AllSupervisorPiecePropIds.Add(item.PiecePropId);
        }

        // 构建碎片道具ID到监督者ID的映射表
        piecePropId2SupervisorIdIdDict = new Dictionary<int, int>();
        // A separate pass over the same array. If two supervisors share a PiecePropId, the later
        // row wins, so GetSupervisorIdByPieceId returns the last one.
        foreach (var item in supervisorConfigArray)
        {
            piecePropId2SupervisorIdIdDict[item.PiecePropId] = item.Id;
        }

        // Rows are grouped per supervisor and then keyed by level. For example, level 5 of
        // supervisor 10 ends up at levelConfigDict[10][5].
        levelConfigDict = new Dictionary<int, Dictionary<int, Data_SupervisorLevel>>();
        foreach (var item in levelArray)
        {
            int supervisorId = item.Id;
            if (!levelConfigDict.ContainsKey(supervisorId))
            {
                levelConfigDict[supervisorId] = new Dictionary<int, Data_SupervisorLevel>();
            }

            levelConfigDict[supervisorId][item.Level] = item;
        }

        // Same two-level shape as the level table, keyed by Star inside each supervisor.
        starConfigDict = new Dictionary<int, Dictionary<int, Data_SupervisorStar>>();
        foreach (var item in starArray)
        {
            int supervisorId = item.Id;
            if (!starConfigDict.ContainsKey(supervisorId))
            {
                starConfigDict[supervisorId] = new Dictionary<int, Data_SupervisorStar>();
            }

            starConfigDict[supervisorId][item.Star] = item;
        }

        // This projects the same star rows down to MaxLevel only, so GetSupervisorMaxLevelById can
        // answer with a plain int lookup.
        supervisorMaxLevelDict = new Dictionary<int, Dictionary<int, int>>();
        foreach (var item in starArray)
        {
            int supervisorId = item.Id;
            if (!supervisorMaxLevelDict.ContainsKey(supervisorId))
            {
                supervisorMaxLevelDict[supervisorId] = new Dictionary<int, int>();
            }

            supervisorMaxLevelDict[supervisorId][item.Star] = item.MaxLevel;
        }

        //填充最大星级
        supervisorMaxStarDict = new Dictionary<int, int>();
        // Keeps the largest Star seen per supervisor whatever the row order. Rows with stars 3, 1
        // and 5 give 5. The first row seeds the value, so negative stars are handled too.
        foreach (var item in starArray)
        {
            int supervisorId = item.Id;
            if (!supervisorMaxStarDict.ContainsKey(supervisorId))
            {
                supervisorMaxStarDict[supervisorId] = item.Star;
            }

            if (item.Star > supervisorMaxStarDict[supervisorId])
            {
                supervisorMaxStarDict[supervisorId] = item.Star;
            }
        }


        //填充监督者技能字典
        supervisorSkillDict = new Dictionary<int, Data_SupervisorSkillBase>();
        // Keyed by skill Id. Skill level rows live separately in supervisorSkillLevelDict.
        foreach (var item in skillArray)
        {
            supervisorSkillDict[item.Id] = item;
        }


        //填充监督者技能等级字典
        supervisorSkillLevelDict = new Dictionary<int, Dictionary<int, Dictionary<int, Data_SupervisorSkillLevel>>>();
        // Builds three levels: skill Id, then SubId, then SkillLevel. Missing inner dictionaries
        // are created on first use, so rows can arrive in any order.
        foreach (var item in skillLevelArray)
        {
            if (!supervisorSkillLevelDict.ContainsKey(item.Id))
            {
                supervisorSkillLevelDict[item.Id] = new Dictionary<int, Dictionary<int, Data_SupervisorSkillLevel>>();
            }

            if (!supervisorSkillLevelDict[item.Id].ContainsKey(item.SubId))
            {
                supervisorSkillLevelDict[item.Id][item.SubId] = new Dictionary<int, Data_SupervisorSkillLevel>();
            }

            supervisorSkillLevelDict[item.Id][item.SubId][item.SkillLevel] = item;
        }

        //填充监督者通用配置
        if (supervisorConstArray.Length > 0)
        {
            // Only the first constant row is used; any further rows are ignored.
            supervisorConst = supervisorConstArray[0];
        }


        //填充监督者通用抽卡配置
        supervisorCommonDrawDict = new Dictionary<int, Data_SupervisorCommonDraw>();
        foreach (var item in supervisorCommonDrawArray)
        {
            // Common-draw rows are keyed by Level. GetCommonDrawMaxLevel later takes the largest
            // key.
            supervisorCommonDrawDict[item.Level] = item;
        }


        //填充限定UP角色卡池
        rateUpPoolDict = new Dictionary<int, Data_SupervisorRateUpPool>();
        foreach (var item in supervisorRateUpPoolArray)
        {
            // Pools are keyed by PoolId. GetNowRateUpPool computes ids 1..Count, so pool ids must
            // run from 1 without gaps for every rotation slot to resolve.
            rateUpPoolDict[item.PoolId] = item;
        }

        //填充抽卡阶层表
        drawlPoolDict = new Dictionary<int, Data_SupervisorDrawlPool>();
        foreach (var item in supervisorDrawlPoolArray)
        {
            // Keyed by StageId. GetSupervisorDrawlPoolByLevel passes its level argument straight
            // in as this key.
            drawlPoolDict[item.StageId] = item;
        }

        //填充监督者礼包配置
        drawPackDict = new Dictionary<int, Data_SupervisorDrawPack>();
        // The maximum starts at 0, so with no rows, or only non-positive PackLevels,
        // DrawPackMaxLevel stays 0.
        DrawPackMaxLevel = 0;
        foreach (var item in supervisorDrawPackArray)
        {
            drawPackDict[item.PackLevel] = item;
            if (item.PackLevel > DrawPackMaxLevel)
            {
                DrawPackMaxLevel = item.PackLevel;
            }
        }

        //填充监督者碎片礼包配置
        piecePropPackDict = new Dictionary<int, Dictionary<int, Data_SupervisorPiecePropPack>>();
        foreach (var item in piecePropPackArray)
        {
            // Piece packs are grouped by owning supervisor and then by PackLevel.
            // CalculateLevelStarUpPackLevel filters the inner dictionary's values.
            var supervisorId = item.SupervisorId;
            if (!piecePropPackDict.ContainsKey(supervisorId))
            {
                piecePropPackDict[supervisorId] = new Dictionary<int, Data_SupervisorPiecePropPack>();
            }

            piecePropPackDict[supervisorId][item.PackLevel] = item;
        }

        //填充成长礼包配置
        growthPackDict = growthPackArray
            .GroupBy(item => item.Paytag) // 按 Paytag 分组
            .ToDictionary(
                group => group.Key, // 外层字典的键是 Paytag
                group => group.ToDictionary(
                    subItem => subItem.PackId // Data_SupervisorGrowthPack 的 PackId 作为内层字典的键
                )
            );


        // Pass rows are grouped by PassId, then keyed by PassLevel. GetPassCount reports the
        // largest PassId, and the pass getters fall back to PassId 1.
        passLevelDict = new Dictionary<int, Dictionary<int, Data_SupervisorPassLevel>>();
        foreach (var item in passLevelArray)
        {
            var passId = item.PassId;
            if (!passLevelDict.ContainsKey(passId))
            {
                passLevelDict[passId] = new Dictionary<int, Data_SupervisorPassLevel>();
            }

            passLevelDict[passId][item.PassLevel] = item;
        }


        //填充通行证任务
        passTaskDict = new Dictionary<int, Data_SupervisorPassTask>();
        foreach (var item in passTaskArray)
        {
            // Keyed by ID. GetPassTaskById falls back to ID 1 when a lookup misses.
            passTaskDict[item.ID] = item;
        }
    }

    #endregion

    #region 监督者通用配置

    /// <summary>
    /// 通过碎片道具ID获取对应的监督者ID
    /// </summary>
    public static int GetSupervisorIdByPieceId(int pieceId)
    {
        // Returns -1 for an unknown piece id, so callers must check for it before using the result
        // as a supervisor id.
        if (piecePropId2SupervisorIdIdDict.TryGetValue(pieceId, out int supervisorId))
        {
            return supervisorId;
        }

        Debug.LogError($"GetSupervisorIdByPieceId: pieceId {pieceId} not found");
        return -1;
    }

    #endregion

    #region 读取配置

    /// <summary>
    /// 监督者配置
    /// </summary>
    public static Data_Supervisor GetSupervisorConfigById(int supervisorId)
    {
        // Many getters below route through this method, so a missing id is logged here and often
        // logged again by the caller.
        if (supervisorConfigDict.TryGetValue(supervisorId, out Data_Supervisor config))
        {
            return config;
        }

        Debug.LogError($"GetSupervisorConfigById: supervisorId {supervisorId} not found");
        return null;
    }

    /// <summary>
    /// 通过监督者Id获取其品质
    /// </summary>
    public static SupervisorQuality GetQualityById(int supervisorId)
    {
        // An unknown id falls back to Rare after both log calls, so callers cannot tell a real
        // Rare supervisor from a missing one.
        Data_Supervisor config = GetSupervisorConfigById(supervisorId);
        if (config != null)
        {
            return config.Quality;
        }

        Debug.LogError($"GetAppearanceIdById: supervisorId {supervisorId} not found");
        return SupervisorQuality.Rare;
    }

    /// <summary>
    /// 通过监督者Id获取其AppearanceId
    /// </summary>
    public static int GetAppearanceIdById(int supervisorId)
    {
        Data_Supervisor config = GetSupervisorConfigById(supervisorId);
        if (config != null)
        {
            return config.AppearanceId;
        }

        Debug.LogError($"GetAppearanceIdById: supervisorId {supervisorId} not found");
        return -1;
    }

    /// <summary>
    /// Resolves the avatar path indirectly: the supervisor's AppearanceId is handed to
    /// RoleCfgHelper.GetRoleAvatarPath. Returns null when the id is unknown.
    /// </summary>
    public static string GetAvatarPathById(int supervisorId)
    {
        Data_Supervisor config = GetSupervisorConfigById(supervisorId);
        if (config != null)
        {
            return RoleCfgHelper.GetRoleAvatarPath(config.AppearanceId);
        }

        Debug.LogError($"GetAppearanceIdById: supervisorId {supervisorId} not found");

        return null;
    }

    /// <summary>
    /// Unlike the unlocked avatar, the locked path is read straight from the supervisor row.
    /// </summary>
    public static string GetLockedAvatarPathById(int supervisorId)
    {
        Data_Supervisor config = GetSupervisorConfigById(supervisorId);
        if (config != null)
        {
            return config.LockedAvatarPath;
        }

        Debug.LogError($"GetLockedAvatarPathById: supervisorId {supervisorId} not found");
        return null;
    }

    /// <summary>
    /// 监督者等级配置
    /// </summary>
    public static Data_SupervisorLevel GetSupervisorLevelConfig(int supervisorId, int level)
    {
        // Both the supervisor and the level must exist. A miss at either step gives the same null
        // and the same log line.
        if (levelConfigDict.TryGetValue(supervisorId, out var levelConfig) && levelConfig.TryGetValue(level, out var levelUpConfig))
        {
            return levelUpConfig;
        }

        Debug.LogError($"GetSupervisorLevelUpNeedExp: supervisorId {supervisorId} level {level} not found");

        return null;
    }

    /// <summary>
    /// 监督者星级配置
    ///  </summary>
    public static Data_SupervisorStar GetSupervisorStarConfig(int supervisorId, int star)
    {
        // Returns null when either the supervisor or the star is missing.
        // GetSupervisorSkillMaxLevelById and GetSupervisorStarSkillLevel dereference this result
        // directly.
        if (starConfigDict.TryGetValue(supervisorId, out var starConfig) && starConfig.TryGetValue(star, out var starUpConfig))
        {
            return starUpConfig;
        }

        Debug.LogError($"GetSupervisorStarUpNeedExp: supervisorId {supervisorId} star {star} not found");
        return null;
    }


    /// <summary>
    /// 监督者当前等级的最大值
    /// </summary>
    public static int GetSupervisorMaxLevelById(int supervisorId, int star)
    {
        // Reads the MaxLevel projection built in Init. It returns 0 for a missing supervisor or
        // star, with a separate log message for each case.
        if (supervisorMaxLevelDict.TryGetValue(supervisorId, out var maxLevelDict))
        {
            if (maxLevelDict.TryGetValue(star, out var maxLevel))
            {
                return maxLevel;
            }

            Debug.LogError($"GetSupervisorMaxLevelById: supervisorId {supervisorId} nowStar {star} not found");
        }
        else
        {
            Debug.LogError($"GetSupervisorMaxLevelById: supervisorId {supervisorId} not found");
        }

        return 0;
    }

    /// <summary>
    /// 监督者星级最大值
    /// </summary>
    public static int GetSupervisorMaxStarById(int supervisorId)
    {
        // Returns 0 when the supervisor has no star rows. A star-0 lookup then also misses unless
        // such a row exists.
        if (supervisorMaxStarDict.TryGetValue(supervisorId, out var star))
        {
            return star;
        }

        Debug.LogError($"GetSupervisorMaxStarById: supervisorId {supervisorId} not found");
        return 0;
    }

    /// <summary>
    /// 监督者技能最大等级值
    /// </summary>
    public static int GetSupervisorSkillMaxLevelById(int supervisorId, int skillSlotIndex)
    {
        // The skill cap is the slot's value in the highest-star row. This needs star rows for the
        // supervisor and a slot index inside SkillLevel, because the returned row is indexed
        // without checks.
        int star = GetSupervisorMaxStarById(supervisorId);
        return GetSupervisorStarConfig(supervisorId, star).SkillLevel[skillSlotIndex];
    }

    /// <summary>
    /// 监督者技能升级到下一个等级所需的星级
    /// </summary>
    public static int GetSupervisorNextSkillUpNeedStarLevel(int supervisorId, int skillSlotIndex)
    {
        int nowStar = GameEntity.DataCtrl.Supervisor.GetNowStarById(supervisorId);
        // A supervisor at star 0, or with no star yet, is evaluated against the star-1 row.
        nowStar = Mathf.Max(nowStar, 1);
        int maxStar = GetSupervisorMaxStarById(supervisorId);
        // This is the skill level the slot already has at the current (clamped) star. The search
        // below looks for the first row that raises it.
        int skillLevel = GetSupervisorStarConfig(supervisorId, nowStar).SkillLevel[skillSlotIndex];
        // The indexer throws KeyNotFoundException if the supervisor has no star rows, so it must
        // exist in the star table.
        Dictionary<int, Data_SupervisorStar> starConfig = starConfigDict[supervisorId];
        // Walks the rows in dictionary enumeration order and returns the first star whose slot
        // level is higher than the current one. Example: slot levels for stars 1..5 of 1, 1, 2, 2,
        // 3 at nowStar 2 give skillLevel 1, and star 3 is the first row above it, so the result is
        // 3. This gives the lowest such star only when rows enumerate in ascending star order.
        for (int i = 0; i < starConfig.Count; i++)
        {
            // Values and Keys are converted to arrays on each iteration, and the same index pairs
            // a row with its star key.
            if (starConfig.Values.ToArray()[i].SkillLevel[skillSlotIndex] > skillLevel)
                return starConfig.Keys.ToArray()[i];
        }

        // When no star raises the slot further, the highest star is returned.
        return maxStar;
    }

    /// <summary>
    /// 获取监督者品质颜色
    /// </summary>
    public static SupervisorQualityColors GetSupervisorQualityColors(int supervisorId)
    {
        // Reads supervisorConfigDict directly, so a missing id is logged once here rather than
        // twice as with GetSupervisorConfigById.
        if (supervisorConfigDict.TryGetValue(supervisorId, out var config))
        {
            // Quality 1 maps to index 0 of each per-quality color array in the constant row. Every
            // array must have an entry for each quality in use.
            int qualityIndex = (int)config.Quality - 1; // 转换为数组索引
            return new SupervisorQualityColors
            {
                GradientColor1 = supervisorConst.GradientColor1[qualityIndex],
                GradientColor2 = supervisorConst.GradientColor2[qualityIndex],
                AttributeTitleColor = supervisorConst.AttributeTitleColor[qualityIndex],
                AttributeTitleTextColor = supervisorConst.AttributeTitleTextColor[qualityIndex],
                AttributeValueTypeColor = supervisorConst.AttributeValueTypeColor[qualityIndex],
                AttributeRareStateTitleColor = supervisorConst.AttributeRareStateTitleColor[qualityIndex],
                AttributeRareStateLineColor = supervisorConst.AttributeRareStateLineColor[qualityIndex],
            };
        }

        Debug.LogError($"GetSupervisorQualityColors: supervisorId {supervisorId} not found");
        return null;
    }

    public static string GetGamePropQualityBg(GamePropQualityEnum quality)
    {
        int qualityIndex = (int)quality - 1; // 品质枚举与索引的对应关系
        // The clamp sends a quality value of 0 (or lower) to index 0, the same slot as quality 1.
        // Nothing guards the upper end.
        qualityIndex = Math.Max(0, qualityIndex);

        return supervisorConst.PropQualityBgs[qualityIndex];
    }

    /// <summary>
    /// Returns the skill's base row by skill id, or null with a log entry when the id is unknown.
    /// </summary>
    public static Data_SupervisorSkillBase GetSupervisorSkillById(int skillId)
    {
        if (supervisorSkillDict.TryGetValue(skillId, out var config))
        {
            return config;
        }

        Debug.LogError($"GetSupervisorSkillById: skillId {skillId} not found");
        return null;
    }

    /// <summary>
    /// Descends skill Id, then SubId, then SkillLevel. Each missing step returns null with its own
    /// log message.
    /// </summary>
    public static Data_SupervisorSkillLevel GetSupervisorSkillLevelById(int skillId, int subSkillId, int skillLevel)
    {
        if (supervisorSkillLevelDict.TryGetValue(skillId, out var subConfig))
        {
            if (subConfig.TryGetValue(subSkillId, out var levelConfig))
            {
                if (levelConfig.TryGetValue(skillLevel, out var starConfig))
                {
                    return starConfig;
                }

                Debug.LogError($"GetSupervisorSkillLevelById: skillId {skillId} subSkillId {subSkillId} skillLevel {skillLevel} not found");
                return null;
            }

            Debug.LogError($"GetSupervisorSkillLevelById: skillId {skillId} skillLevel {subSkillId} not found");
            return null;
        }

        Debug.LogError($"GetSupervisorSkillLevelById: skillId {skillId} not found");
        return null;
    }

    public static int GetSupervisorStarSkillLevel(int supervisorId, int star, int skillSlotIndex)
    {
        Data_SupervisorStar starConfig = GetSupervisorStarConfig(supervisorId, star);
        // Only the slot index is bounds-checked. The star row itself must exist, because a null
        // row would be dereferenced on this line.
        if (skillSlotIndex < 0 || skillSlotIndex >= starConfig.SkillLevel.Length)
        {
            Debug.LogError($"GetSupervisorStarSkillLevel: supervisorId {supervisorId} star {star} skillSlotIndex {skillSlotIndex} not found");
            return 0;
        }

        return starConfig.SkillLevel[skillSlotIndex];
    }

    public static string GetSupervisorJobImageById(int supervisorId)
    {
        Data_Supervisor config = GetSupervisorConfigById(supervisorId);
        if (config != null)
        {
            // Job 1 maps to JobImages[0]. An unknown supervisor also gets JobImages[0] as a
            // default icon.
            int jobIndex = (int)config.Job - 1;

            return supervisorConst.JobImages[jobIndex];
        }

        Debug.LogError($"GetSupervisorJobImageById: supervisorId {supervisorId} not found");
        return supervisorConst.JobImages[0];
    }


    /// <summary>
    /// Same quality-to-index rule as the colors: quality minus one. An unknown supervisor gets the
    /// first background.
    /// </summary>
    public static string GetSupervisorQualityBgById(int supervisorId)
    {
        Data_Supervisor config = GetSupervisorConfigById(supervisorId);
        if (config != null)
        {
            int qualityIndex = (int)config.Quality - 1;

            return supervisorConst.QualityBgs[qualityIndex];
        }

        Debug.LogError($"GetSupervisorQualityBgById: supervisorId {supervisorId} not found");
        return supervisorConst.QualityBgs[0];
    }

    /// <summary>
    /// Head backgrounds use their own array with the same indexing, and index 0 is the fallback.
    /// </summary>
    public static string GetSupervisorHeadQualityBgById(int supervisorId)
    {
        Data_Supervisor config = GetSupervisorConfigById(supervisorId);
        if (config != null)
        {
            int qualityIndex = (int)config.Quality - 1;

            return supervisorConst.HeadQualityBgs[qualityIndex];
        }

        Debug.LogError($"GetSupervisorHeadQualityBgById: supervisorId {supervisorId} not found");
        return supervisorConst.HeadQualityBgs[0];
    }

    /// <summary>
    /// Returns the StarIcons array from the constant row as it is stored.
    /// </summary>
    public static string[] GetQualityStarPaths()
    {
        return supervisorConst.StarIcons;
    }

    /// <summary>
    /// 获取指定 supervisorId、star、level 的总拥有血量
    /// </summary>
    public static double GetSupervisorOwnedHealth(int supervisorId, int star, int level)
    {
        // Owned health is the star row's value plus the level row's value. Example: a star row
        // with 20 and a level row with 35 gives 55. A missing row adds nothing, but its getter
        // still logs an error.
        Data_SupervisorStar starConfig = GetSupervisorStarConfig(supervisorId, star);
        Data_SupervisorLevel levelConfig = GetSupervisorLevelConfig(supervisorId, level);

        double totalOwnedHealth = 0;

        if (starConfig != null)
        {
            totalOwnedHealth += starConfig.OwnedHealth;
        }

        if (levelConfig != null)
        {
            totalOwnedHealth += levelConfig.OwnedHealth;
        }

        return totalOwnedHealth;
    }

    /// <summary>
    /// 获取指定 supervisorId、star、level 的总拥有攻击力
    /// </summary>
    public static double GetSupervisorOwnedAttack(int supervisorId, int star, int level)
    {
        // Mirrors GetSupervisorOwnedHealth: star OwnedAttack plus level OwnedAttack, and a missing
        // row contributes 0.
        Data_SupervisorStar starConfig = GetSupervisorStarConfig(supervisorId, star);
        Data_SupervisorLevel levelConfig = GetSupervisorLevelConfig(supervisorId, level);

        double totalOwnedAttack = 0;

        if (starConfig != null)
        {
            totalOwnedAttack += starConfig.OwnedAttack;
        }

        if (levelConfig != null)
        {
            totalOwnedAttack += levelConfig.OwnedAttack;
        }

        return totalOwnedAttack;
    }

    #endregion

    #region 抽卡相关

    /// <summary>
    /// 获取招募经费的道具ID
    /// </summary>
    public static int GetCommonDrawCostPropId()
    {
        // Each draw cost getter returns one field of the constant row as configured. Ten-draw
        // costs are separate fields rather than ten times the single-draw cost.
        return supervisorConst.CommonDrawCostPropId;
    }

    /// <summary>
    /// 获取特招文书的道具ID
    /// </summary>
    public static int GetSuperDrawCostPropId()
    {
        return supervisorConst.SuperDrawCostPropId;
    }

    /// <summary>
    /// 获取招募经费单抽消耗数量
    /// </summary>
    public static int GetCommonOneDrawCostNum()
    {
        return supervisorConst.CommonOneDrawCostNum;
    }

    /// <summary>
    /// 获取招募经费十连抽消耗数量
    /// </summary>
    public static int GetCommonTenDrawCostNum()
    {
        return supervisorConst.CommonTenDrawCostNum;
    }

    /// <summary>
    /// 获取特招文书单抽消耗数量
    /// </summary>
    public static int GetSuperOneDrawCostNum()
    {
        return supervisorConst.SuperOneDrawCostNum;
    }

    /// <summary>
    /// 获取特招文书十连抽消耗数量
    /// </summary>
    public static int GetSuperTenDrawCostNum()
    {
        return supervisorConst.SuperTenDrawCostNum;
    }

    /// <summary>
    /// 根据抽卡阶段等级获取普通抽卡配置
    /// </summary>
    public static Data_SupervisorCommonDraw GetSupervisorCommonDrawByDrawLevel(int level)
    {
        // Returns null with a log entry when no common-draw row exists for the level.
        if (supervisorCommonDrawDict.TryGetValue(level, out var data))
        {
            return data;
        }

        Debug.LogError($"GetSupervisorCommonDrawByDrawLevel: level {level} not found");
        return null;
    }

    /// <summary>
    /// 获取监督者普通抽卡配置的最大阶段等级
    /// </summary>
    /// <returns></returns>
    public static int GetCommonDrawMaxLevel()
    {
        // Needs at least one common-draw row, since Max over an empty key collection throws
        // InvalidOperationException.
        return supervisorCommonDrawDict.Keys.Max();
    }

    /// <summary>
    /// 特招累积奖励所需的抽卡次数
    /// </summary>
    public static int GetSuperCumulativeNeedCount()
    {
        return supervisorConst.SuperCumulativeCount;
    }

    /// <summary>
    /// 特招抽卡传说保底次数
    /// </summary>
    public static int GetSuperLegendaryPityCount()
    {
        return supervisorConst.SuperLegendaryPityCount;
    }


    /// <summary>
    /// Quality 1 reads SuperDrawRate[0]. Out-of-range qualities log an error and give a rate of 0.
    /// </summary>
    public static float GetSuperDrawRate(SupervisorQuality quality)
    {
        int index = (int)quality - 1; // 假设品质枚举值从1开始
        if (index < 0 || index >= supervisorConst.SuperDrawRate.Length)
        {
            Debug.LogError($"GetSuperDrawRate: quality {quality} not found");
            return 0f;
        }

        return supervisorConst.SuperDrawRate[index];
    }

    /// <summary>
    /// 特招抽取指定品质监督者时,通过检查UP监督者是否存在计算UP倍权重变化后的概率
    /// </summary>
    public static float GetRateUpRate(List<int> rateUpQualityCards, List<int> allQualityCards, SupervisorQuality quality)
    {
        // Unlike GetSuperDrawRate, this index is not bounds-checked, so RateUps needs an entry for
        // the quality.
        int qualityIndex = (int)quality - 1; // 品质枚举值从1开始
        float currentRateUp = supervisorConst.RateUps[qualityIndex];
        // Each rate-up card weighs currentRateUp and every other card weighs 1. The numerator is
        // the rate-up cards' combined weight.
        float upMultiply = rateUpQualityCards.Count * currentRateUp;
        // The total weight is all cards plus the extra (rate - 1) weight for each rate-up card.
        // Example: 10 cards, 2 of them rate-up, rate 3: 6 / (10 + 2*2) = 6/14, about 0.43.
        float totalMultiply = allQualityCards.Count + (currentRateUp - 1) * rateUpQualityCards.Count;
        // With both lists empty the float division is 0/0, which yields NaN. With no rate-up cards
        // but a non-empty pool it yields 0.
        return upMultiply / totalMultiply;
    }

    /// <summary>
    /// 获取当前的抽卡限定池子
    /// </summary>
    /// <returns></returns>
    public static Data_SupervisorRateUpPool GetNowRateUpPool()
    {
        // Pools rotate on a fixed cycle that starts at midnight of the configured date.
        // PrizePoolStartTime holds year, month and day at indices 0..2.
        var nowTime = GameEntity.DateTimeServer.Now;

        // 从配置读
        var firstPrizePoolStartTime = new DateTime(
            supervisorConst.PrizePoolStartTime[0],
            supervisorConst.PrizePoolStartTime[1],
            supervisorConst.PrizePoolStartTime[2],
            0, 0, 0);

        var differentDate = nowTime - firstPrizePoolStartTime;
        // Elapsed time is truncated to whole seconds since the first pool started.
        long differentSeconds = (long)differentDate.TotalSeconds;

        // PrizePoolDuration is in minutes. It must be positive, because it is the divisor in the
        // next line.
        int loopSeconds = supervisorConst.PrizePoolDuration * 60;

        var loopCount = (int)(differentSeconds / loopSeconds) ;
        // Before the start date the elapsed time is negative. Clamping it keeps the first pool
        // active instead of producing a negative modulo.
        if (loopCount < 0)
        {
            loopCount = 0;
        }
        // This must be non-zero, because the modulo below throws DivideByZeroException when no
        // rate-up pools are configured.
        int poolSize = rateUpPoolDict.Count;
        // Cycles through slots 0..Count-1, and the +1 turns them into pool ids 1..Count. Example:
        // a 7-day duration (604800 s), 20 days elapsed (1728000 s) and 3 pools give loopCount 2
        // and pool id 3.
        int prizePoolId = loopCount % poolSize;
        prizePoolId += 1;

        // 如果数据存在，则返回该数据
        if (rateUpPoolDict.TryGetValue(prizePoolId, out var nowPrizePoolConfig))
        {
            return nowPrizePoolConfig;
        }

        Debug.LogError($"GetNowPrizePoolById: poolId {prizePoolId} not found");
        return null;
    }

    /// <summary>
    /// 获取UP卡池的游戏开始时间，格式：年月日
    /// </summary>
    public static int[] GetFirstPrizePoolStartTime()
    {
        return supervisorConst.PrizePoolStartTime;
    }

    /// <summary>
    /// 剩余时间字符串，格式：未满一天显示小时数，未满一小时显示分钟数，未满一分钟显示秒数
    /// </summary>
    public static string GetPrizePoolRemainingTime()
    {
        // Uses the same start date and cycle length as GetNowRateUpPool, so the countdown ends
        // when that method moves to the next pool.
        var nowTime = GameEntity.DateTimeServer.Now;

        var firstPrizePoolStartTime = new DateTime(
            supervisorConst.PrizePoolStartTime[0],
            supervisorConst.PrizePoolStartTime[1],
            supervisorConst.PrizePoolStartTime[2],
            0, 0, 0);
        var differentDate = nowTime - firstPrizePoolStartTime;
        // Elapsed seconds are cast to int here, while GetNowRateUpPool uses a long.
        var differentSeconds = (int)differentDate.TotalSeconds;
        var prizePoolDurationSeconds = supervisorConst.PrizePoolDuration * 60;

        // Time left in the current cycle. Once the start date has passed it ranges from 1 to the
        // full duration. Example: a 604800 s cycle with 1728000 s elapsed leaves 604800 - 518400 =
        // 86400 s.
        var remainingTimeTotalSeconds = prizePoolDurationSeconds -  differentSeconds % prizePoolDurationSeconds;

        // 按秒为单位的从大到小层级计算
        int days = remainingTimeTotalSeconds / (60 * 60 * 24);
        // Each unit is taken from the remainder of the next larger unit. Example: 3725 s gives 0
        // days, 1 hour, 2 minutes and 5 seconds.
        int hours = (remainingTimeTotalSeconds % (60 * 60 * 24)) / (60 * 60);
        int minutes = (remainingTimeTotalSeconds % (60 * 60)) / 60;
        int seconds = remainingTimeTotalSeconds % 60;

        // 根据层次大小返回格式化字符串
        if (days > 0)
        {
            // Only the two largest non-zero units are shown. 86400 s prints "1d0h" and 3725 s
            // prints "1h2m".
            return $"{days}d{hours}h";
        }
        else if (hours > 0)
        {
            return $"{hours}h{minutes}m";
        }
        else if (minutes > 0)
        {
            return $"{minutes}m{seconds}s";
        }
        else
        {
            return $"{seconds}s";
        }
    }

    /// <summary>
    /// 特招抽卡对应的UP阵容（不包含地形等级变化）
    /// </summary>
    public static List<int> GetSuperDrawRateUpCardsWithoutTerrainLevel(SupervisorQuality quality)
    {
        // Needs a current pool to resolve, because a null pool would be dereferenced in the switch
        // below.
        var rateUpPool = GetNowRateUpPool();
        int[] rateUpArray;

        switch (quality)
        {
            case SupervisorQuality.Rare:
                rateUpArray = rateUpPool.RateUpRareCards;
                break;
            case SupervisorQuality.Epic:
                rateUpArray = rateUpPool.RateUpEpicCards;
                break;
            case SupervisorQuality.Legendary:
                rateUpArray = rateUpPool.RateUpLegendaryCards;
                break;
            case SupervisorQuality.Mythical:
                rateUpArray = rateUpPool.RateUpMythicalCards;
                break;
            default:
                rateUpArray = rateUpPool.RateUpRareCards; // 默认返回稀有品质的UP
                break;
        }

        // A new list is built from the pool's array on every call.
        return rateUpArray.ToList();
    }

    /// <summary>
    /// 特招抽卡对应的UP阵容，剔除超过地形等级的监督官
    /// </summary>
    public static List<int> GetSuperDrawRateUpCardsWithTerrainLevel(int terrainLevel, SupervisorQuality quality)
    {
        // Keeps ids whose config StageId does not exceed terrainLevel. An id without config gives
        // a null StageId through ?., the lifted comparison is false, and the id is dropped.
        return GetSuperDrawRateUpCardsWithoutTerrainLevel(quality)
            .Where(id => GetSupervisorConfigById(id)?.StageId <= terrainLevel).ToList();
    }

    /// <summary>
    /// 特招抽卡累积奖励的监督官列表
    /// </summary>
    public static List<int> GetCumulativeRewardSupervisorIds()
    {
        // Returns an empty list rather than null when no pool resolves. The pool lookup itself
        // still logs in that case.
        Data_SupervisorRateUpPool rateUpPool = GetNowRateUpPool();
        if (rateUpPool is not null)
        {
            return rateUpPool.SuperCumulativeRewards.ToList();
        }

        return new List<int>();
    }

    /// <summary>
    /// 获取指定品质的监督官ID
    /// </summary>
    public static List<int> GetSupervisorIdListByQuality(SupervisorQuality quality)
    {
        // Built fresh from the dictionary on each call, unlike the per-quality lists cached in
        // Init.
        return supervisorConfigDict.Values
            .Where(e => e.Quality == quality)
            .Select(e => e.Id)
            .ToList();
    }

    /// <summary>
    /// 找到所有品质池子指定品质列表中的指定品质监督官
    /// 若无所有品质池子指定品质监督官,则返回其他品质的池子列表
    /// </summary>
    public static List<int> GetQualitySupervisorIdsInTargetPool(List<int> targetPool, SupervisorQuality quality)
    {
        // A null or empty target pool returns the cached rare list itself rather than a new list.
        if (targetPool == null || targetPool.Count == 0)
        {
            return allRareSupervisorIds;
        }

        List<int> rareSupervisorIds = new List<int>();
        List<int> epicSupervisorIds = new List<int>();
        List<int> legendarySupervisorIds = new List<int>();
        List<int> mythicalSupervisorIds = new List<int>();

        // 将监督者按品质分类存入对应列表
        foreach (var id in targetPool)
        {
            // Every id in targetPool must have a config, since a null config is dereferenced on
            // the next line. Ids whose quality matches none of the cases are skipped.
            var supervisorConfig = GetSupervisorConfigById(id);
            switch (supervisorConfig.Quality)
            {
                case SupervisorQuality.Rare:
                    rareSupervisorIds.Add(id);
                    break;
                case SupervisorQuality.Epic:
                    epicSupervisorIds.Add(id);
                    break;
                case SupervisorQuality.Legendary:
                    legendarySupervisorIds.Add(id);
                    break;
                case SupervisorQuality.Mythical:
                    mythicalSupervisorIds.Add(id);
                    break;
            }
        }

        // 根据请求的品质查找可用列表
        switch (quality)
        {
            // Fallback order when the requested quality is absent: Rare tries epic, legendary,
            // mythical; Epic tries legendary, mythical, rare; Legendary tries epic, mythical,
            // rare; Mythical tries legendary, epic, rare.
            case SupervisorQuality.Rare:
                if (rareSupervisorIds.Count > 0) return rareSupervisorIds;
                if (epicSupervisorIds.Count > 0) return epicSupervisorIds;
                if (legendarySupervisorIds.Count > 0) return legendarySupervisorIds;
                if (mythicalSupervisorIds.Count > 0) return mythicalSupervisorIds;
                break;
            case SupervisorQuality.Epic:
                if (epicSupervisorIds.Count > 0) return epicSupervisorIds;
                if (legendarySupervisorIds.Count > 0) return legendarySupervisorIds;
                if (mythicalSupervisorIds.Count > 0) return mythicalSupervisorIds;
                if (rareSupervisorIds.Count > 0) return rareSupervisorIds;
                break;
            case SupervisorQuality.Legendary:
                // Example: a Legendary request against a pool holding only epic and rare ids
                // returns the epic list.
                if (legendarySupervisorIds.Count > 0) return legendarySupervisorIds;
                if (epicSupervisorIds.Count > 0) return epicSupervisorIds;
                if (mythicalSupervisorIds.Count > 0) return mythicalSupervisorIds;
                if (rareSupervisorIds.Count > 0) return rareSupervisorIds;
                break;
            case SupervisorQuality.Mythical:
                if (mythicalSupervisorIds.Count > 0) return mythicalSupervisorIds;
                if (legendarySupervisorIds.Count > 0) return legendarySupervisorIds;
                if (epicSupervisorIds.Count > 0) return epicSupervisorIds;
                if (rareSupervisorIds.Count > 0) return rareSupervisorIds;
                break;
        }

        // This is reached when the pool held no recognised ids at all, or when the requested
        // quality matches no case.
        return new List<int>(); // 所有列表都为空时返回空列表
    }


    /// <summary>
    /// 按照抽卡次数获取配置的监督官阶层，仅在一个卡池周期中生效
    /// </summary>
    public static Data_SupervisorDrawlPool GetSupervisorDrawlPoolByLevel(int level)
    {
        // The level argument is looked up as a StageId key of the draw-pool table. Returns null
        // with a log entry if it is missing.
        if (drawlPoolDict.TryGetValue(level, out var data))
        {
            return data;
        }

        Debug.LogError($"GetSupervisorDrawlPoolByLevel: level {level} not found");
        return null;
    }

    /// <summary>
    /// 获取限定招募券间隔时间
    /// </summary>
    public static int GetVideoIntervalSeconds()
    {
        // AdInternal is in minutes. It is converted to seconds, so 5 becomes 300.
        return supervisorConst.AdInternal * 60;
    }

    /// <summary>
    /// 获取招募免广告次数
    /// </summary>
    public static int GetNoCoolDownAdDrawCount()
    {
        // Returns the configured AdNoCoolDownCount as it is.
        return supervisorConst.AdNoCoolDownCount;
    }

    #endregion

    #region 监督官升级相关

    /// <summary>
    /// 获取普通升级道具的道具ID
    /// </summary>
    public static int GetLevelUpCommonPropId()
    {
        // Returns the configured common level-up prop id as it is.
        return supervisorConst.LevelUpCommonProp;
    }

    /// <summary>
    /// 获取高级升级道具的道具ID
    /// </summary>
    public static int GetLevelUpSuperPropId()
    {
        return supervisorConst.LevelUpSuperProp;
    }

    /// <summary>
    /// 监督官碎片转换道具数量配置（每个单位为可转换的道具数量）
    /// </summary>
    public static (int propId, int propNum) GetConvertPropsBySupervisorQuality(SupervisorQuality quality)
    {
        // Both arrays are read at quality minus one without bounds checks, so they must stay
        // parallel and cover every quality in use.
        return (supervisorConst.CardConvertPropIds[(int)quality - 1],
            supervisorConst.CardConvertPropNums[(int)quality - 1]);
    }

    public static Data_SupervisorDrawPack GetDataSupervisorDrawPackByLevel(int level)
    {
        if (drawPackDict.TryGetValue(level, out var data))
        {
            return data;
        }

        Debug.LogError($"GetDataSupervisorDrawPackByLevel: level {level} not found");
        // The fallback needs a pack row with PackLevel 0. Without one, the indexer throws
        // KeyNotFoundException.
        return drawPackDict[0];
    }

    public static int GetDrawPackDurationSeconds(int level)
    {
        if (drawPackDict.TryGetValue(level, out var data))
        {
            return data.PackDuration * 60;
        }

        Debug.LogError($"GetDrawPackDurationMinute: level {level} not found");
        // An unknown level falls back to 1800 seconds, 30 minutes. A known level converts
        // PackDuration from minutes to seconds.
        return 30 * 60;
    }

    /// <summary>
    /// 卡池礼包的循环持续时间（配置单位为天）
    /// </summary>
    public static int GetDrawPackLoopDurationSeconds()
    {
        // The configured days are converted to seconds. For example, 7 days is 604800.
        return supervisorConst.DrawPackLoopDuration * 24 * 60 * 60;
    }

    /// <summary>
    /// 监督官碎片礼包配置
    /// </summary>
    public static Data_SupervisorPiecePropPack GetDataSupervisorPiecePropPackBySusprvisorLevel(int supervisorId, int level)
    {
        if (piecePropPackDict.TryGetValue(supervisorId, out var data))
        {
            // The supervisor is known here, but the level must also exist, because the indexer
            // throws KeyNotFoundException otherwise.
            return data[level];
        }

        Debug.LogError($"GetDataSupervisorPiecePropPackBySusprvisorLevel: {level} not found");
        // An unknown supervisor falls back to supervisor 1's level-1 pack, which must exist.
        return piecePropPackDict[1][1];
    }

    /// <summary>
    /// 监督官碎片礼包持续时间
    /// </summary>
    public static int GetPiecePropPackDurationSeconds(int level)
    {
        // Every level gets the same duration: PiecePackDuration minutes converted to seconds.
        return supervisorConst.PiecePackDuration * 60;
    }

    /// <summary>
    /// 计算监督官碎片礼包档位
    /// </summary>
    public static int CalculateLevelStarUpPackLevel(int supervisorId, int pieceMissing, double lowPropMissing, double highPropMissing)
    {
        // The supervisor must have piece packs, because this indexer throws KeyNotFoundException
        // otherwise.
        var packList = piecePropPackDict[supervisorId];
        var packMatchList = new List<Data_SupervisorPiecePropPack>();
        packMatchList.AddRange(packList.Values);

        // 从后往前遍历以便安全地移除元素
        for (int i = packMatchList.Count - 1; i >= 0; i--)
        {
            var pack = packMatchList[i];
            // A pack survives the filter only if it covers all three shortfalls: enough pieces,
            // and at least the missing amounts of both props.
            int lowestPieceCount = pack.PieceCount;
            // PropCounts index 0 is compared with the low prop shortfall and index 1 with the high
            // one, so each pack needs at least two entries.
            int lowestPropCount = pack.PropCounts[0];
            int highestPropCount = pack.PropCounts[1];

            // 检查当前档位是否满足所有缺失数量要求
            if (lowestPieceCount < pieceMissing)
            {
                packMatchList.RemoveAt(i);
            }
            else if (lowestPropCount < lowPropMissing)
            {
                // The int counts are compared with double shortfalls, so a fractional need such as
                // 2.5 requires a count of at least 3.
                packMatchList.RemoveAt(i);
            }
            else if (highestPropCount < highPropMissing)
            {
                packMatchList.RemoveAt(i);
            }
        }


        // Example: packs at level 1 (10 pieces, props 100/5) and level 2 (30, 300/15) with 20
        // pieces, 50 low and 3 high missing. Level 1 fails on pieces and level 2 remains.
        if (packMatchList.Count == 0)
        {
            // 无匹配时使用最大档位的礼包
            var packMaxLevel = GetPiecePropPackMaxLevel(supervisorId);
            packMatchList.Add(GetDataSupervisorPiecePropPackBySusprvisorLevel(supervisorId, packMaxLevel));
        }

        // Takes the first surviving pack in dictionary enumeration order. This is the cheapest
        // level only when rows enumerate in ascending PackLevel order.
        return packMatchList.First().PackLevel;
    }


    /// <summary>
    /// 获取监督官碎片礼包最大等级
    /// </summary>
    public static int GetPiecePropPackMaxLevel(int supervisorId)
    {
        // Returns the largest PackLevel for the supervisor, or 1 when it has no packs.
        // CalculateLevelStarUpPackLevel uses this as its fallback level.
        if (piecePropPackDict.TryGetValue(supervisorId, out var data))
        {
            return data.Keys.Max();
        }

        return 1;
    }

    /// <summary>
    /// 升级时使用钻石道具的数量
    /// </summary>
    public static float GetDiamondCountForLevelUp()
    {
        // The integer-like config value is returned as a float here.
        return supervisorConst.LevelUpCommonPropCostDiamond;
    }

    /// <summary>
    /// 监督官碎片礼包循环持续时间（配置单位为天）
    /// </summary>
    public static int GetPiecePropPackLoopDurationSeconds()
    {
        // PiecePropPackLoopDuration is in days and is returned in seconds.
        return supervisorConst.PiecePropPackLoopDuration * 24 * 60 * 60;
    }

    /// <summary>
    /// 监督官碎片礼包不同品质的购买上限
    /// </summary>
    public static int GetPiecePropPackMaxBuyingCount(SupervisorQuality quality)
    {
        int index = (int)quality - 1; // 品质枚举与索引的对应关系
        // Quality 1 reads index 0. There is no bounds check, so the array must cover every quality
        // passed in.
        return supervisorConst.PiecePropPackMaxBuyingCount[index];
    }

    #endregion

    #region 成长专属礼包配置

    /// <summary>
    /// 获取所有的包PayTagList
    /// </summary>
    public static List<StoreProductEnum> GetGrowPackPayTagList()
    {
        // Returns the Paytag keys in the order the grouping produced them.
        return growthPackDict.Keys.ToList();
    }

    /// <summary>
    /// 根据包的PayTag和礼包ID，获取商品信息
    /// </summary>
    public static Data_SupervisorGrowthPack GetGrowthPackListByPayTagAndPackId(StoreProductEnum payTag, int packId)
    {
        // Looks up the Paytag first, then the PackId. Either miss logs and returns null.
        if (growthPackDict.TryGetValue(payTag, out var packDict))
        {
            if (packDict.TryGetValue(packId, out var pack))
            {
                return pack;
            }
            else
            {
                Debug.LogError($"GetGrowthPackListByPayTagAndStageId: stageId {packId} not found for payTag {payTag}");
                return null;
            }
        }
        else
        {
            Debug.LogError($"GetGrowthPackListByPayTagAndStageId: payTag {payTag} not found");
            return null;
        }
    }

    /// <summary>
    /// 根据包的PayTag，获取该PayTag对应的PackId列表
    /// </summary>
    public static List<int> GetGrowthPackIdListByPayTag(StoreProductEnum payTag)
    {
        // An unknown Paytag gives an empty list without logging, so callers can iterate the result
        // directly.
        if (!growthPackDict.TryGetValue(payTag, out var packDict))
        {
            return new List<int>();
        }

        return packDict.Keys.ToList();
    }

    #endregion

    #region 监督者通行证

    /// <summary>
    /// Returns the stored inner dictionary itself, so changes made by a caller affect later
    /// lookups.
    /// </summary>
    public static Dictionary<int /*level*/, Data_SupervisorPassLevel> GetPassLevelsByPassId(int passId)
    {
        if (passLevelDict.TryGetValue(passId, out var levelDropDict))
        {
            return levelDropDict;
        }

        Debug.LogError($"缺少Id为{passId}的通行证等级组数据");
        // An unknown pass falls back to pass 1's levels, which must exist, because the indexer
        // throws otherwise.
        return passLevelDict[1];
    }

    /// <summary>
    /// 根据passId和passLevel获取通行证等级配置数据
    /// </summary>
    /// <param name="passId">通行证ID</param>
    /// <param name="passLevel">通行证等级</param>
    /// <returns>对应的通行证等级配置数据</returns>
    public static Data_SupervisorPassLevel GetPassLevelConfigByPassLevelId(int passId, int passLevel)
    {
        // The level must exist in the resolved pass, or in pass 1 after a fallback, because the
        // indexer throws KeyNotFoundException otherwise.
        return GetPassLevelsByPassId(passId)[passLevel];
    }

    /// <summary>
    /// 当前通行证的最大等级
    /// </summary>
    public static int GetMaxPassLevel()
    {
        // Uses the player's current pass id from the data service, not a parameter. The result is
        // the highest PassLevel among that pass's rows.
        return GetPassLevelsByPassId(GameEntity.DataCtrl.Supervisor.GetPassId()).Values.Max(x => x.PassLevel);
    }

    /// <summary>
    /// 监督官通行证第一个对应的游戏开始时间，格式：年月日
    /// </summary>
    public static int[] GetFirstPassStartTime()
    {
        // Returns PassStartTime from the constant row unchanged.
        return supervisorConst.PassStartTime;
    }

    /// <summary>
    /// 监督官通行证持续时间（配置单位为天）
    /// </summary>
    public static int GetPassDurationSeconds()
    {
        // PassDuration is configured in days and returned in seconds.
        return supervisorConst.PassDuration * 24 * 60 * 60;
    }


    /// <summary>
    /// 通行证配置中设置的总数据阶段数量
    /// </summary>
    public static int GetPassCount()
    {
        // This is the highest PassId, not a count of passes. Ids 1, 2 and 5 give 5.
        return passLevelDict.Keys.Max();
    }

    /// <summary>
    /// 获取当前通行证下一个奖励的通行证等级配置及是否存在
    /// </summary>

    public static bool GetNextShowRewardLv(int passID, out int nextLv)
    {
        var dataSupervisor = SupervisorDataService;

        // The max level and the current level come from the data service, while the rows scanned
        // below come from the passID argument.
        int maxLv = dataSupervisor.GetMaxPassLevel();
        nextLv = maxLv;
        int passLv = dataSupervisor.GetPassLevel();

        Dictionary<int, Data_SupervisorPassLevel> levelDict = SupervisorConfigHelper.GetPassLevelsByPassId(passID);
        foreach (var data in levelDict.Values)
        {
            var level = data.PassLevel;
            // Keeps the smallest flagged level above the player's level and below the max.
            // Example: player at 3, max 30, IsShowNext set on 5, 10 and 30 gives 5.
            if (passLv < level && data.IsShowNext && level < nextLv)
            {
                nextLv = level;
            }
        }

        // A flagged level below the max was found.
        if (nextLv != maxLv)
        {
            return true;
        }

        //  取到的值最大值时，进度条的最大值也是最大值时，下一级为最大等级
        if (nextLv == maxLv && passLv != maxLv)
        {
            // No flagged level lies below the max but the player is not there yet, so the max
            // level counts as the next reward. Example: player at 12 with flags on 5, 10 and 30
            // gives 30 and true.
            return true;
        }

        // This is reached only when the player is already at the max level.
        return false;
    }

    /// <summary>
    /// 获取所有任务
    /// </summary>
    public static List<Data_SupervisorPassTask> GetAllPassTaskList()
    {
        // Returns every pass task as a new list, in dictionary order.
        return passTaskDict.Values.ToList();
    }

    /// <summary>
    /// 根据任务id获取任务
    /// </summary>
    /// <param name="id"></param>
    public static Data_SupervisorPassTask GetPassTaskById(int id)
    {
        if (passTaskDict.TryGetValue(id, out var passTask))
        {
            return passTask;
        }

        Debug.LogError($"GetPassTaskById: id {id} not found");
        // An unknown task id falls back to task 1, which must exist.
        return passTaskDict[1];
    }

    /// <summary>
    ///  通过等级id获取本级需求经验
    /// </summary>
    /// <param name="passId"></param>
    /// <param name="passLevel"></param>
    /// <returns></returns>
    public static int GetPassThisLevelNeedExp(int passId, int passLevel)
    {
        var dicLevelConfig = GetPassLevelsByPassId(passId);
        // The max level comes from the player's current pass, while the ExpNeed rows come from
        // passId.
        var maxLevel = GetMaxPassLevel();
        var nextLevel = passLevel + 1;
        var nowAllExp = GameEntity.DataCtrl.Supervisor.GetAllPassExp();
        if (passLevel < maxLevel) // 未满
        {
            // ExpNeed is cumulative, so the size of a step is the difference between neighbouring
            // levels. Example: level 4 at 300 and level 5 at 450 means level 4 needs 150. Rows
            // must exist for passLevel and passLevel + 1.
            return dicLevelConfig[nextLevel].ExpNeed - dicLevelConfig[passLevel].ExpNeed;
        }

        // At or past the max level, the size of the last step is reported, so the bar can show as
        // full. This needs rows for maxLevel and maxLevel - 1.
        return dicLevelConfig[maxLevel].ExpNeed - dicLevelConfig[maxLevel - 1].ExpNeed;
    }

    /// <summary>
    ///  获取通过当前等级显示的经验数值
    /// </summary>
    /// <param name="passId"></param>
    /// <param name="passLevel"></param>
    /// <returns></returns>
    public static int GetPassThisLevelShowExp(int passId, int passLevel)
    {
        var dicLevelConfig = GetPassLevelsByPassId(passId);
        var maxLevel = GetMaxPassLevel();
        var nowAllExp = GameEntity.DataCtrl.Supervisor.GetAllPassExp();
        if (passLevel < maxLevel) // 未满
        {
            // Progress inside the current level is total exp minus the level's cumulative
            // threshold. Example: 360 total at level 4 (300) shows 60 of 150.
            return nowAllExp - dicLevelConfig[passLevel].ExpNeed;
        }

        // At the max level this returns the last step's full size, matching
        // GetPassThisLevelNeedExp so the bar reads full.
        return dicLevelConfig[maxLevel].ExpNeed - dicLevelConfig[maxLevel - 1].ExpNeed;
    }

    /// <summary>
    /// 通过任务Id查询任务是否可领取
    /// </summary>
    public static bool IsTaskAchievable(int taskId)
    {
        // An unknown id resolves to task 1's data, while the claimed check below still uses the
        // original taskId.
        var taskData = GetPassTaskById(taskId);
        var isClaimed = GameEntity.DataCtrl.Supervisor.HasClaimedPassTaskReward(taskId);
        // An already claimed task is never achievable. Otherwise the task system's progress
        // decides.
        if (!isClaimed)
        {
            // Progress is evaluated through TaskCfgExtend under the supervisor task system. Only
            // its isComplete flag is used.
            var info = TaskCfgExtend.GetProgress(taskData, TaskSystemEnum.SupervisorTask);
            if (info.isComplete)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 获取监督官通行证经验图标路径
    /// </summary>
    public static string GetPassExpIcon()
    {
        // Returns the PassExpIcon path from the constant row.
        return supervisorConst.PassExpIcon;
    }

    /// <summary>
    /// 获取每1经验升级购买的钻石数量
    /// </summary>
    /// <returns></returns>
    public static int GetDiamondCountPerExp()
    {
        // Returns PassExpCostDiamond, the configured diamond cost per point of pass exp.
        return supervisorConst.PassExpCostDiamond;
    }

    #endregion

    #region

    /// <summary>
    /// 官职卡升级道具生成间隔
    /// </summary>
    public static double UpgradePropInternal => supervisorConst.GenerateUpgradePropInternal;

    /// <summary>
    /// 官职卡升级道具每日上限
    /// </summary>
    public static double UpgradePropLimit => supervisorConst.GenerateUpgradePropLimit;

    /// <summary>
    /// 成长礼包发放时间段数组
    /// </summary>
    public static int[] GrowthPackStartTimeArray => supervisorConst.GrowthPackStartTimeArray;

    /// <summary>
    /// 成长礼包的可用持续时间
    /// </summary>
    public static int GrowthPackDuration => supervisorConst.GrowthPackDuration;

    /// <summary>
    /// 成长礼包的间隔时间
    /// </summary>
    public static int GrowthPackInterval => supervisorConst.GrowthPackInterval;

    /// <summary>
    /// 解锁高档成长礼包的关卡ID
    /// </summary>
    public static int UnlockSeniorGrowthPackLevelId => supervisorConst.UnlockSeniorGrowthPackLevelId;



    #endregion
}
