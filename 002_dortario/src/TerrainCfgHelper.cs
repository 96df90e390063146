/*
 * Reads the terrain (sandbox) config tables, which Init loads once into static dictionaries. The
 * tables cover terrains by id, chapters plus a reverse terrain-to-chapter map, per-terrain upgrade
 * tables, upgrade types and unlockable systems. Most lookups log an error on a missing id and
 * return null, -1, 0 or an empty string instead of throwing. Many methods combine this config with
 * save data from GameEntity.DataCtrl.TerrainData, such as owned upgrades, device levels and
 * unlocked terrains. From these they derive chapter/level labels, remaining upgrades, costs,
 * employee and adventure counts, and next-terrain unlock checks. Init must run before any getter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Dortario.Framework;
using Dortario.PB;


/// <summary>
/// 沙盘相关配置读取
/// </summary>
public static partial class TerrainCfgHelper
{
    #region 章节
    static readonly Dictionary<int, Data_TerrainChapter> m_TerrainChapterDic = new(); // Chapter -> Data_TerrainChapter
    /// <summary>
    /// Built in Init from each chapter's TerrainIds. If a terrain is listed in two chapters,
    /// Dictionary.Add throws during Init.
    /// </summary>
    static readonly Dictionary<int, int> m_TerrainID2ChapterIDDic = new(); // TerrainID -> ChapterID

    public static Data_TerrainChapter GetChapterCfg(int chapter)
    {
        if (m_TerrainChapterDic.ContainsKey(chapter))
        {
            return m_TerrainChapterDic[chapter];
        }
        else
        {
            UnityEngine.Debug.LogError($"不存在章节{chapter}的配置数据");
            return null;
        }
    }
    
    public static string GetChapterBattleFieldBgPath(int chapterId)
    {
        // A missing chapter yields an empty string rather than null, so callers can use the path
        // without a null check.
        var chapterCfg = GetChapterCfg(chapterId);
        if (chapterCfg == null)
        {
            return string.Empty;
        }
        else
        {
            return chapterCfg.BattleFieldBgPath;
        }
    }
    
    #region 沙盘 和章节相互转换

    public static int GetChapterId(int terrainId)
    {
        // Unknown terrains return -1. Callers that pass this on to GetChapterCfg then log a second
        // error and get null, unless a chapter -1 exists.
        if (!m_TerrainID2ChapterIDDic.ContainsKey(terrainId))
        {
            UnityEngine.Debug.LogError( $"沙盘{terrainId}不存在于任何章节中，请检查沙盘表");
            return -1;
        }
        return m_TerrainID2ChapterIDDic[terrainId];
    }
    
    public static int GetCurrentChapterId()
    {
        return GetChapterId(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene);
    }

    /// <summary>
    /// 1-based place of the terrain in its chapter's list; -1 for an unknown terrain.
    /// </summary>
    public static int GetTerrainLvInChapter(int terrainId)
    {
        var chapterCfg = GetChapterCfg(GetChapterId(terrainId));
        if (chapterCfg == null)
        {
            return -1;
        }
        // IndexOf is 0-based, hence the +1. For example, with TerrainIds [101, 102, 103], terrain
        // 102 gives level 2.
        return Array.IndexOf(chapterCfg.TerrainIds, terrainId) + 1;
    }

    public static int GetCurrentTerrainLvInChapter()
    {
        return GetTerrainLvInChapter(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene);
    }

    public static (int chapterId, int lv) GetChapterIdAndLv(int terrainId)
    {
        return (GetChapterId(terrainId), GetTerrainLvInChapter(terrainId));
    }
    
    public static (int chapterId, int lv) GetCurrentChapterIdAndLv()
    {
        return GetChapterIdAndLv(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene);
    }
    
    public static string GetChapterAndLvString(int terrainId)
    {
        // Formats "chapter-level", e.g. "2-3". An unknown terrain gives "-1--1", because both
        // parts fall back to -1.
        return $"{GetChapterId(terrainId)}-{GetTerrainLvInChapter(terrainId)}";
    }
    
    public static string GetCurrentChapterAndLvString()
    {
        return GetChapterAndLvString(GameEntity.DataCtrl.TerrainData.CurrentTerrainScene);
    }

    public static int GetTerrainIdByChaperAndLv(int chapterId, int lv)
    {
        var chapterCfg = GetChapterCfg(chapterId);
        if (chapterCfg == null)
        {
            return -1;
        }
        else
        {
            // This is the inverse of GetTerrainLvInChapter, so lv is 1-based. lv 0 or lv beyond
            // the array length throws IndexOutOfRangeException.
            return chapterCfg.TerrainIds[lv - 1];
        }
    }
    #endregion

    /// <summary>
    /// 通过章节id，获取该章节的所有地形id
    /// </summary>
    /// <param name="chapter"></param>
    /// <returns></returns>
    public static List<int> GetTerrainsByChapter(int chapter)
    {
        if (m_TerrainChapterDic.TryGetValue(chapter, out var chapterCfg))
        {
            // ToList returns a copy, so callers may change it without touching the config.
            return chapterCfg.TerrainIds.ToList();
        }
        // An unknown chapter gives an empty list without logging, unlike GetChapterCfg.
        return new List<int>();
    }
    #endregion

    #region 沙盘
    static readonly Dictionary<int, Data_TerrainCfg> m_TerrainDic = new(); // TerrainID -> Data_TerrainCfg
    
    /// <summary>
    /// Fills every dictionary in the class, including those declared in later regions.
    /// Dictionary.Add throws on duplicate ids, so duplicate rows or a second Init call throw.
    /// </summary>
    public static void Init(Data_TerrainCfg[] terrainCfgs, Data_TerrainUpgrade[] terrainUpgrades, Data_TerrainUpgradeType[] terrainUpgradeTypes, Data_TerrainChapter[] chapterCfgs
        ,Data_TerrainUnlockSystem[] unlockSystems
        )
    {
        foreach (var cfg in terrainCfgs)
        {
            m_TerrainDic.Add(cfg.Id, cfg);
        }

        foreach (var upgrade in terrainUpgrades)
        {
            // 添加Id到升级项的数据
            if (m_TerrainUpgradeDic.TryGetValue(upgrade.TerrainId, out var upgradeIdDic))
            {
                upgradeIdDic.Add(upgrade.UpgradeId, upgrade);
            }
            else
            {
                upgradeIdDic = new Dictionary<int, Data_TerrainUpgrade>()
                {
                    { upgrade.UpgradeId, upgrade }
                };
                m_TerrainUpgradeDic.Add(upgrade.TerrainId, upgradeIdDic);
            }
        }

        foreach (var typeCfg in terrainUpgradeTypes)
        {
            m_TerrainUpgradeTypesDic.Add(typeCfg.Type, typeCfg);
        }

        foreach (var chapterTerrains in chapterCfgs)
        {
            m_TerrainChapterDic.Add(chapterTerrains.Chapter, chapterTerrains);
            foreach (var terrainId in chapterTerrains.TerrainIds)
            {
                m_TerrainID2ChapterIDDic.Add(terrainId, chapterTerrains.Chapter);
            }
        }
        
        foreach (var unlockSystem in unlockSystems)
        {
            m_unlockSystemDic.Add(unlockSystem.Id, unlockSystem);
        }
    }

    public static int[] GetAllTerrainId()
    {
        return m_TerrainDic.Keys.ToArray();
    }

    public static int GetMinTerrainId()
    {
        // Enumerable.Min throws InvalidOperationException when no terrains are loaded, whereas
        // GetMaxTerrainId returns int.MinValue in that case.
        return m_TerrainDic.Keys.Min();
    }

    public static int GetMaxTerrainId()
    {
        int max = int.MinValue;
        foreach (int terrainId in m_TerrainDic.Keys)
        {
            if (terrainId > max)
            {
                max = terrainId;
            }
        }

        return max;
    }

    public static Data_TerrainCfg GetTerrainCfg(int terrainID)
    {
        if (!m_TerrainDic.TryGetValue(terrainID, out var data))
        {
            UnityEngine.Debug.LogError("Error cannot find Terrain cfg id:" + terrainID);
            return null;
        }
        
        return data;
    }

    public static bool HasTerrain(int terrainId)
    {
        return m_TerrainDic.ContainsKey(terrainId);
    }

    public static string GetCurrentTerrainNameWithChapter()
    {
        return GetTerrainNameWithChapter(GameEntity.DataCtrl.TerrainData.CurrentScene);
    }

    public static string GetTerrainNameWithChapter(int terrainId)
    {
        var terrainCfg = GetTerrainCfg(terrainId);
        string name = string.Empty;
        // A missing config still yields a string: the name stays empty, and the chapter part and
        // trailing space are still appended, e.g. " (2-3) ".
        if (terrainCfg != null)
        {
            name = GameEntity.LanguageCtrl.GetById(terrainCfg.Name, Language.Default);
        }
        var chapterAndLv = GetChapterAndLvString(terrainId);
        return name + " (" + chapterAndLv + ") ";
    }

    public static int GetExploreMonsterId(int terrainId)
    {
        var cfg = GetTerrainCfg(terrainId);
        if (cfg == null)
        {
            return 0;
        }

        return cfg.ExploreMonsterId;
    }

    public static int GetDefaultDeviceId()
    {
        // Reads GameEntity.Terrain.CurrentTerrainId and gives 0 when that terrain has no config.
        return GetTerrainCfg(GameEntity.Terrain.CurrentTerrainId)?.DefaultDeviceId ?? 0;
    }

    public static bool ExistSpawnMonster(int terrainId)
    {
        var cfg = GetTerrainCfg(terrainId);
        if (cfg == null)
        {
            return false;
        }

        return cfg.SpawnMonsterIds.Length > 0;
    }
    #endregion

    #region 沙盘升级项
    static readonly Dictionary<int, Dictionary<int, Data_TerrainUpgrade>> m_TerrainUpgradeDic
        = new(); // TerrainID -> UpgradeID -> Data_TerrainUpgrade
    
    static readonly Dictionary<TerrainUpgradeType, Data_TerrainUpgradeType> m_TerrainUpgradeTypesDic 
        = new(); // Type -> Data_TerrainUpgradeType
    /// <summary>
    /// Shared buffer that GetRemainTerrainUpgrades clears and refills on every call.
    /// </summary>
    static readonly List<int> m_RemainTerrainUpgrades = new(); // 剩余所有未购买的升级项Id


    public static bool IsExistTerrainUpgrade(int terrainID, int upgradeID)
    {
        // Checks existence without logging, so it serves as a quiet pre-check before
        // GetTerrainUpgrade.
        return m_TerrainUpgradeDic.TryGetValue(terrainID, out var dic) && dic.TryGetValue(upgradeID, out _);
    }

    public static Dictionary<int, Data_TerrainUpgrade> GetAllTerrainUpgrades(int terrainID)
    {
        if (m_TerrainUpgradeDic.TryGetValue(terrainID, out var dic))
        {
            return dic;
        }
        else
        {
            Debug.LogError($"缺少沙盘{terrainID}的升级项配置");
            return null;
        }
    }

    /// <summary>
    /// 获取剩余未购买的所有升级项Id
    /// </summary>
    public static List<int> GetRemainTerrainUpgrades(int terrainID)
    {
        // 获取当前只买了部分升级项目
        var allTerrainUpgrade = GetAllTerrainUpgrades(terrainID);
        if (allTerrainUpgrade == null)
        {
            return null;
        }

        // Owned ids go into a HashSet so each membership test below is constant-time. The returned
        // list is the shared static buffer, so a later call overwrites a result the caller still
        // holds.
        HashSet<int> idHash = new HashSet<int>(GameEntity.DataCtrl.TerrainData.GetAllOwnedUpgradeIds(terrainID));
        m_RemainTerrainUpgrades.Clear();
        foreach (var kvp in allTerrainUpgrade)
        {
            if (!idHash.Contains(kvp.Key))
            {
                m_RemainTerrainUpgrades.Add(kvp.Key);
            }
        }

        return m_RemainTerrainUpgrades;
    }

    /// <summary>
    /// 获取剩余最低花费的沙盘升级项id
    /// </summary>
    /// <param name="terrainID"></param>
    /// <returns></returns>
    public static int GetRemainMinCostTerrainUpgradeId(int terrainID)
    {
        var remains = GetRemainTerrainUpgrades(terrainID);
        if (remains == null || remains.Count == 0)
        {
            return -1;
        }

        // Sorts the shared buffer in place by NeedCoin, ascending, so index 0 is the cheapest
        // remaining upgrade. List.Sort does not keep the order of equal costs.
        remains.Sort((l, r) =>
        {
            var lTerrainUpgradeCfg = TerrainCfgHelper.GetTerrainUpgrade(terrainID, l);
            var rTerrainUpgradeCfg = TerrainCfgHelper.GetTerrainUpgrade(terrainID, r);
            return lTerrainUpgradeCfg.NeedCoin.CompareTo(rTerrainUpgradeCfg.NeedCoin);
        });

        return remains[0];
    }

    public static int GetTerrainUpgradeAdCountLimit(int terrainId)
    {
        var dic = GetAllTerrainUpgrades(terrainId);
        float ratio = NormalCfgHelper.Data.TerrainUpgradeRatio;
        // Truncates toward zero. For example, 10 upgrades with a ratio of 0.35 allow 3 ad watches.
        return (int)(dic.Count * ratio);
    }

    public static double GetTerrainUpgradeDiamondCostCount(int terrainId, int upgradeId)
    {
        var terrUpgrade = GetTerrainUpgrade(terrainId, upgradeId);
        if (terrUpgrade == null)
        {
            return 0;
        }
        var costHard = GameEntity.Device.GetProfitPerMinuteSum();
        float ratio = NormalCfgHelper.Data.TerrainUpgradeDiamondExchangeCoinRatio;
        // Converts the coin price into minutes of total device profit, then scales by the config
        // ratio. For example, NeedCoin 6000, profit 200 per minute and ratio 0.5 give 15. The
        // result is not rounded.
        var count = terrUpgrade.NeedCoin / costHard * ratio;
        // Any result below 1 is raised to 1, so an upgrade never costs less than one diamond.
        count = count < 1 ? 1 : count;
        return count;
    }

    public static bool IsUnlockTerrinUpgradeAd()
    {
        return GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.TerrainUpgradeAd);
    }

    public static bool IsCanWatchTerrainUpgradeAd(int terrainId)
    {
        var limit = GetTerrainUpgradeAdCountLimit(terrainId);
        // The saved watch count is compared against the limit derived from the given terrain's
        // upgrade count.
        return GameEntity.DataCtrl.TerrainData.WatchTerrainUpgradeAdCount < limit;
    }

    public static string GetTerrainUpgradeIconPath(int terrinUpgradeId)
    {
        // The terrain comes from CurrentScene, so this works only for upgrades of the current
        // scene.
        var upgradeCfg = GetTerrainUpgrade(GameEntity.DataCtrl.TerrainData.CurrentScene, terrinUpgradeId);
        if (upgradeCfg == null)
        {
            Debug.LogError($"沙盘升级项配置不存在,id:{terrinUpgradeId}");
            return string.Empty;
        }
        // The icon source depends on the type: a shared type icon, the hired employee's icon, the
        // device's icon or the raw material's icon. In the last three cases, Params_1 holds that
        // target's id.
        switch (upgradeCfg.Type)
        {
            case TerrainUpgradeType.EmployeeWalkSpeedAdd:
            case TerrainUpgradeType.AddCustomers:
            case TerrainUpgradeType.GlobalIncomeAdd:
            case TerrainUpgradeType.WeightBearingAdd:
                return GetTerrainUpgradeType(upgradeCfg.Type).MainIconPath;
            case TerrainUpgradeType.HireNewEmployee:
                return EmployeeCfgHelper.GetEmployeeIconPath((int)upgradeCfg.Params_1);
            case TerrainUpgradeType.DeviceSpeedAdd:
            case TerrainUpgradeType.DeviceIncomeAdd:
                int deviceId = (int) upgradeCfg.Params_1;
                return GameEntity.Device.GetDeviceById(deviceId).IconPath;
            case TerrainUpgradeType.RawmaterialSpeedAdd:
            case TerrainUpgradeType.WarehouseCapacityAdd:
                return GatheringPointCfgHelper.GetRawmaterialCfg((int)upgradeCfg.Params_1).Icon;
            case TerrainUpgradeType.AddEmployeeAndAddAdventure:
                Debug.LogError("这种类型的升级项配置只用于运营沙盘的特殊需求中，你能看到这个报错说明配置错了");
                return string.Empty;
            default:
                Debug.LogError($"缺少升级项类型,检查是否需要补充逻辑，Type:{upgradeCfg.Type}");
                return string.Empty;
        }
    }

    public static Data_TerrainUpgradeType GetTerrainUpgradeType(TerrainUpgradeType type)
    {
        if (m_TerrainUpgradeTypesDic.TryGetValue(type, out var cfg))
        {
            return cfg;
        }
        else
        {
            Debug.LogError($"缺少沙盘升级项类型{type}的配置");
            return null;
        }
    }

    public static bool TerrainContainsUpgrade(int terrainId, int upgradeId)
    {
        if (m_TerrainUpgradeDic.TryGetValue(terrainId, out var dic) && dic.ContainsKey(upgradeId))
        {
            return true;
        }

        return false;
    }

    public static Data_TerrainUpgrade GetTerrainUpgrade(int terrainID, int upgradeID)
    {
        // Both a missing terrain and a missing upgrade id log the same message and return null.
        if (m_TerrainUpgradeDic.TryGetValue(terrainID, out var dic))
        {
            if (dic.TryGetValue(upgradeID, out var cfg))
            {
                return cfg;
            }
            string l10n = "请删除存档重试，或检查配置表";
            var msg = string.Format($"缺少沙盘{terrainID}的升级项{upgradeID}配置\n"+ l10n);
            Debug.LogError(msg);
            return null;
        }

        {
            string l10n = "请删除存档重试，或检查配置表";
            var msg = string.Format($"缺少沙盘{terrainID}的升级项{upgradeID}配置\n"+ l10n);
            Debug.LogError(msg);
            return null;
        }
    }

    /// <summary>
    /// 获取当前主地形和子地形对应的背景音乐配置
    /// </summary>
    /// <returns></returns>
    public static int GetCurChapterBGMID()
    {
        var cfg = GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
        if (cfg == null)
        {
            return -1;
        }
        else
        {
            return cfg.audio;
        }
    }

    /// <summary>
    /// 获取当前主地形和子地形对应的背景音乐音量配置
    /// </summary>
    /// <returns></returns>
    public static float GetCurChapterBGMIntense()
    {
        var cfg = GetTerrainCfg(GameEntity.DataCtrl.TerrainData.CurrentScene);
        if (cfg == null)
        {
            return 0;
        }
        else
        {
            return cfg.volume;
        }
    }

    /// <summary>
    /// 获取当前地形配置的各项数据
    /// </summary>
    public static CameraArgs GetCameraArgs(int terrainID)
    {
        
        var data = GetTerrainCfg(terrainID);
        if (data == null)
        {
            Debug.LogError($"缺少沙盘{terrainID}的摄像机数据");
            return new CameraArgs();
        }

        // MinSize and MaxSize both equal CameraSize, so the zoom range collapses to the default
        // size. CameraLimit must have at least two entries.
        CameraArgs args = new CameraArgs
        {
            DefaultPos = data.CameraPos,
            DefaultSize = data.CameraSize,
            MinSize = data.CameraSize,
            MaxSize = data.CameraSize,
            ClampX = data.CameraLimit[0],
            ClampY = data.CameraLimit[1],
        };
        
        return args;
    }

    /// <summary>
    /// 获取地形冒险任务总数
    /// </summary>
    public static int GetTotalAdventureAmount(int terrainId)
    {
        // Starts from a base of 1. For example, an owned AddCustomers with Params_1 = 2 and one
        // AddEmployeeAndAddAdventure give 1 + 2 + 1 = 4.
        int amount = 1; // 默认1
        var upgradeIds = GameEntity.DataCtrl.TerrainData.GetAllOwnedUpgradeIds(terrainId);
        foreach (int upgradeId in upgradeIds)
        {
            // Skips owned ids that are no longer in config, which avoids the error log
            // GetTerrainUpgrade would write for them.
            if (!IsExistTerrainUpgrade(terrainId, upgradeId))
            {
                continue;
            }
            var cfg = GetTerrainUpgrade(terrainId, upgradeId);
            if (cfg == null)
            {
                continue;
            }
            var type = cfg.Type;
            if (type == TerrainUpgradeType.AddCustomers)
            {
                amount += (int)cfg.Params_1;
            }
            else if(type == TerrainUpgradeType.AddEmployeeAndAddAdventure)
            {
                amount++;
            }
        }

        return amount;
    }
    
    /// <summary>
    /// 获取所有员工
    /// </summary>
    public static int[] GetAllEmployees(int terrainId)
    {
        List<int> idList = new List<int>();
        var upgradeIds = GameEntity.DataCtrl.TerrainData.GetAllOwnedUpgradeIds(terrainId);
        foreach (int upgradeId in upgradeIds)
        {
            if (!IsExistTerrainUpgrade(terrainId, upgradeId))
            {
                continue;
            }
            var cfg = GetTerrainUpgrade(terrainId, upgradeId);
            if (cfg == null)
            {
                continue;
            }
            var type = cfg.Type;
            // Both hiring types store the employee id in Params_1. Two upgrades that hire the same
            // id add it twice.
            if (type == TerrainUpgradeType.HireNewEmployee || type == TerrainUpgradeType.AddEmployeeAndAddAdventure)
            {
                idList.Add((int)cfg.Params_1);
            }
        }

        return idList.ToArray();
    }

    #endregion

    #region 地形工具
    
    public static bool CanUnlockNextTerrain(int terrainId)
    {
        // The next terrain is taken to be terrainId + 1, so terrain ids must be consecutive for
        // unlocking to proceed.
        var unlockTerrainId = terrainId + 1;
        if (!HasTerrain(unlockTerrainId))
        {
            return false;
        }
        var cfg = GetTerrainCfg(unlockTerrainId);
        if (cfg == null)
        {
            return false;
        }

        // This checks the current scene against the configured highest open terrain, not the
        // terrainId argument.
        if (CurrIsOpenHighestTerrain())
        {
            return false;
        }
        if (IsUnlockNextTerrainUseTask() == false)
        {
            // Device rule: every device of the terrain must be at its max level. A single lower
            // device blocks the unlock.
            foreach (int deviceId in DeviceCfgHelper.GetAllDeviceIdInTerrain(terrainId))
            {
                var curLvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(terrainId, deviceId);
                var maxLvl = DeviceCfgHelper.GetDeviceMaxLvl(deviceId);
                if (curLvl < maxLvl)
                {
                    return false;
                }
            }
            return true;
        }
        else
        {
            return MainTaskCfgHelper.IsCurTerrainAllTaskCompleted();
        }
    }

    public static bool IsUnlockNextTerrainUseTask(int terrainId = -1)
    {
        // -1 means "use the current terrain scene". Only terrain 1 returns false and so uses the
        // device-level rule.
        if (terrainId == -1)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentTerrainScene;
        }
        if (terrainId == 1)
        {
            // 第一章的第一个沙盘transferta还没做 特化处理
            return false;
        }
        return true;
    }
    
    public static bool CurrIsOpenHighestTerrain()
    {
        return GameEntity.DataCtrl.TerrainData.CurrentScene == NormalCfgHelper.Data.OpenHighestTerrainId;
    }

    /// <summary>
    /// 获取沙盘基础员工
    /// </summary>
    /// <param name="terrainId"></param>
    /// <returns></returns>
    public static int[] GetDefaultEmployeeIds(int terrainId)
    {
        var cfg = GetTerrainCfg(terrainId);
        if (cfg != null)
        {
            return cfg.DefaultEmployeeIds;
        }

        Debug.LogWarning($"缺少沙盘{terrainId}的配置");
        return null;
    }

    public static double GetDefaultCoins(int terrainId)
    {
        // The configured starting coins are scaled by the current technology effect multiplier.
        return GetTerrainCfg(terrainId).DefaultCoins * TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff10);
    }

    public static int GetMaxUnlockedMainTerrainId()
    {
        var unlockedIds = GameEntity.DataCtrl.TerrainData.GetUnlockedTerrainIds();
        int maxUnlockedMainTerrainId = 0;
        foreach (var id in unlockedIds)
        {
            // Activity terrains are ignored. The result is 0 when no main terrain is unlocked.
            if (id > maxUnlockedMainTerrainId && !ActivityTerrainCfgHelper.IsActivityTerrain(id))
            {
                maxUnlockedMainTerrainId = id;
            }
        }
        return maxUnlockedMainTerrainId;
    }
    #endregion

    public static double[] GetBestMultiples()
    {
        // Gives null when the current terrain has no config.
        return GetTerrainCfg(GameEntity.Terrain.CurrentTerrainId)?.Multiples ?? null;
    }

    #region 地图的解锁系统
    /// <summary>
    /// Filled in Init; keyed by the unlock system's Id.
    /// </summary>
    private static Dictionary<int,Data_TerrainUnlockSystem> m_unlockSystemDic = new Dictionary<int, Data_TerrainUnlockSystem>();

    public static Data_TerrainUnlockSystem GetTerrainUnlockSystemCfg(int systemId)
    {
        if (m_unlockSystemDic.TryGetValue(systemId, out var cfg))
        {
            return cfg;
        }
        else
        {
            Debug.LogError($"解锁的系统配置不存在！systemId:{systemId}");
            return null;
        }
    }

    public static string GetUnlockSystemName(int systemId)
    {
        return GetTerrainUnlockSystemCfg(systemId).Name;
    }

    public static string GetUnlockSystemIcon(int systemId)
    {
        return GetTerrainUnlockSystemCfg(systemId).Icon;
    }
    #endregion

    public static int GetCurTerrainNeedShopLv()
    {
        // Uses GameEntity.Terrain.CurrentTerrainId and gives 0 when that terrain has no config.
        var cfg = GetTerrainCfg(GameEntity.Terrain.CurrentTerrainId);
        if (cfg == null)
        {
            return 0;
        }
        return cfg.NeedShopLv;
    }
}
