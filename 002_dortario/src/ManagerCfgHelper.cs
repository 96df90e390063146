/*
 * Indexes manager, per-level upgrade and quality config rows into static dictionaries once through
 * Init, then answers lookups and derived values from them. Most lookups go through GetManagerCfg,
 * which logs an error and returns null for an unknown id, and callers map that null to a fallback
 * such as -1, null or an empty string. Upgrade rows are kept per manager in a list where the index
 * equals the level, starting at 0. The multiplier and level methods combine these tables with the
 * player's unlocked managers and current levels from GameEntity.DataCtrl.Manager. Init must run
 * before any getter, and only once, because Dictionary.Add throws on a repeated key.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.PB;
using UnityEngine;

public static class ManagerCfgHelper
{
    private static Dictionary<int, Data_Manager> ManagerCfgs               = new();
    /// <summary>
    /// Index in each list equals the manager level (row 0 is level 0), which holds only while Init
    /// receives each manager's rows consecutively and ordered by Lv.
    /// </summary>
    private static Dictionary<int, List<Data_ManagerUpgrade>> ManagerUpgradeCfgs = new();
    private static Dictionary<EquipQuality, Data_ManagerQuality> QualityCfgs = new();

    /// <summary>
    /// A duplicate managerID or managerQuality makes Dictionary.Add throw, which stops the rest of
    /// Init.
    /// </summary>
    public static void Init(Data_Manager[] managerCfgs, Data_ManagerUpgrade[] managerUpgradeCfgs, Data_ManagerQuality[] qualityCfgs)
    {
        foreach (var cfg in managerCfgs)
        {
            ManagerCfgs.Add(cfg.managerID, cfg);
        }

        // lv is the level the next row is expected to have; it resets to 0 only when a manager id
        // is seen for the first time.
        int lv = 0;
        foreach (var cfg in managerUpgradeCfgs)
        {
            if (!ManagerUpgradeCfgs.ContainsKey(cfg.ManagerID))
            {
                lv = 0;
                ManagerUpgradeCfgs.Add(cfg.ManagerID, new List<Data_ManagerUpgrade>());
            }

            // A gap is only logged and the row is still appended, so indexes then drift from
            // levels: rows Lv 0, 1, 3 log a missing level 2 and the Lv 3 row lands at index 2.
            if (lv != cfg.Lv)
            {
                Debug.LogError(string.Format("[经理等级] 经理ID{0}缺少等级为{1}的配置", cfg.ManagerID, lv));
            }

            ManagerUpgradeCfgs[cfg.ManagerID].Add(cfg);
            lv += 1;
        }

        foreach (var cfg in qualityCfgs)
        {
            QualityCfgs.Add(cfg.managerQuality, cfg);
        }
    }

    // 取得当前地形的全部经理ID
    public static List<int> GetCurTerrainAllManagerIDs()
    {
        List<int> result = new List<int>();
        int curTerrainId = GameEntity.Terrain.CurrentTerrainId;
        // Result order follows dictionary enumeration, not id order.
        foreach (var kv in ManagerCfgs)
        {
            if (kv.Value.terrainID == curTerrainId)
                result.Add(kv.Key);
        }
        return result;
    }

    private static readonly int globalMinorManagerPreWeight = 100;
    private static readonly int globalMajorManagerPreWeight = 101;

    /// <summary>
    /// Precondition: id must exist, since a null config throws on cfg.managerType.
    /// </summary>
    public static int GetManagerSortWeight(int id)
    {
        var cfg = GetManagerCfg(id);

        switch (cfg.managerType)
        {
            case 3:
                return globalMajorManagerPreWeight;
            case 2:
                return globalMinorManagerPreWeight;
            case 1:
                // Device-bound managers get 10000 plus (50 minus device id), so device 3 gives
                // 10047, far above type 3 (101) and type 2 (100); a lower device id gives a larger
                // weight, and unknown types get 0.
                return (50 - cfg.correspondDeviceID) + 10000;
            default: return 0;
        }
    }

    public static Data_Manager GetManagerCfg(int managerId)
    {
        if (ManagerCfgs.TryGetValue(managerId, out var cfg))
            return cfg;

        Debug.LogError($"没有对应的经理配置！ManagerId：{managerId}");
        return null;
    }

    public static int GetDeviceId(int managerId)
    {
        var cfg = GetManagerCfg(managerId);
        // -1 marks an unknown manager.
        return cfg?.correspondDeviceID ?? -1;
    }

    /// <summary>
    /// Linear scan that returns the first match in enumeration order, or logs and returns null.
    /// </summary>
    public static Data_Manager GetManagerCfgByDeviceId(int deviceId)
    {
        foreach (var kv in ManagerCfgs)
        {
            if (kv.Value.correspondDeviceID == deviceId)
                return kv.Value;
        }
        Debug.LogError($"没找到{deviceId}对应的经理配置");
        return null;
    }

    public static Data_Manager GetManagerCfgByEmployeeId(int employeeId)
    {
        foreach (var kv in ManagerCfgs)
        {
            if (kv.Value.EmployeeId == employeeId)
                return kv.Value;
        }
        Debug.LogError($"没找到{employeeId}对应的经理配置");
        return null;
    }

    public static string GetManagerIconPath(int managerId)
    {
        var cfg = GetManagerCfg(managerId);
        return cfg?.iconPath;
    }

    public static string GetManagerAvatarPath(int managerId)
    {
        var cfg = GetManagerCfg(managerId);
        return cfg?.AvatarPath;
    }

    public static string GetManagerAvatarPath2(int managerId)
    {
        var cfg = GetManagerCfg(managerId);
        return cfg?.AvatarPath2;
    }

    public static (string, string) GetManagerSkillIconPath(int managerId)
    {
        var cfg = GetManagerCfg(managerId);
        // Both paths are null together when the manager is unknown.
        return cfg == null ? (null, null) : (cfg.skillsIconPath, cfg.SkillMinorIconPath);
    }

    public static string GetDirectoryBgPath(EquipQuality quality)
    {
        if (QualityCfgs.ContainsKey(quality))
        {
            return QualityCfgs[quality].directoryBgPath;
        }

        // Unknown quality returns an empty string without logging.
        return string.Empty;
    }

    /// <summary>
    /// lv is used directly as a list index, so level 0 reads row 0; only the upper bound is
    /// checked, so lv must be non-negative.
    /// </summary>
    public static Data_ManagerUpgrade GetManagerUpgradeCfg(int managerId, int lv)
    {
        if (ManagerUpgradeCfgs.TryGetValue(managerId, out var cfgs))
        {
            if (lv < cfgs.Count)
            {
                return cfgs[lv];
            }
        }
        else
        {
            Debug.LogError($"找不到ManagerId为{managerId}的经理");
            return null;
        }

        Debug.LogError("经理等级越界");
        return null;
    }

    /// <summary>
    /// Multiplies the BuffMultiplier at each unlocked manager's current level, counting type 1
    /// managers bound to this device and every type 2 manager; a type 1 at 1.5 and a type 2 at 2
    /// give 3.0, and no match leaves 1.
    /// </summary>
    public static double GetActivityDeviceProfitMultiplierByDeviceId(int deviceId)
    {
        double baseMultiplier = 1d;

        double ManagerMultiplier(int i)
        {
            double baseValue = 1f;

            foreach (var id in GameEntity.DataCtrl.Manager.GetUnlockedManagers())
            {
                var cfg = GetManagerCfg(id);
                if (cfg == null)
                    continue;

                if ((cfg.managerType == 1 && cfg.correspondDeviceID == i) ||
                    (cfg.managerType == 2))
                {
                    var lcfg   = GameEntity.DataCtrl.Manager.GetManagerLv(cfg.managerID);
                    // Precondition: the current level must have an upgrade row, because a null
                    // lvconf throws on the next line.
                    var lvconf = GetManagerUpgradeCfg(cfg.managerID, lcfg);
                    var val    = lvconf.BuffMultiplier;
                    baseValue *= val <= 0 ? 1 : val; //加成值为0时，倍率为1
                }
            }

            return baseValue;
        }

        baseMultiplier *= ManagerMultiplier(deviceId);
        return baseMultiplier;
    }

    /// <summary>
    /// Same product as the profit multiplier, but counts every unlocked type 3 manager; the product
    /// is computed in double and cast to float on return.
    /// </summary>
    public static float GetActivityDeviceProcessingDurationMultiplierByDeviceId(int deviceId)
    {
        float baseMultiplier = 1f;

        float ManagerMultiplier(int i)
        {
            double baseValue = 1f;

            foreach (var id in GameEntity.DataCtrl.Manager.GetUnlockedManagers())
            {
                var cfg = GetManagerCfg(id);
                if (cfg == null)
                    continue;

                if (cfg.managerType == 3)
                {
                    var lcfg   = GameEntity.DataCtrl.Manager.GetManagerLv(cfg.managerID);
                    var lvconf = GetManagerUpgradeCfg(cfg.managerID, lcfg);
                    var val    = lvconf.BuffMultiplier;
                    baseValue *= val <= 0 ? 1 : val; //加成值为0时，倍率为1
                }
            }

            return (float)baseValue;
        }

        baseMultiplier *= ManagerMultiplier(deviceId);
        return baseMultiplier;
    }

    /// <summary>
    /// lv is the target level (1-based) and the cost is read from the row below it: lv 2 reads row
    /// 1. Valid lv runs from 1 to Count, and anything else or an unknown id returns -1.
    /// </summary>
    public static int GetUpgradePieceNum(int managerID, int lv)
    {
        if (ManagerUpgradeCfgs.TryGetValue(managerID, out var upgradeConf))
        {
            if (lv < 1 || upgradeConf.Count < lv)
            {
                Debug.LogError($"尝试获取未配置的等级Lv.{lv}升级信息");
                return -1;
            }

            return upgradeConf[lv - 1].CardNum2Upgrade;
        }

        Debug.LogError($"没有对应的经理配置！ManagerId：{managerID}");
        return -1;
    }

    public static int GetUpgradePropNum(int managerID, int lv)
    {
        if (ManagerUpgradeCfgs.TryGetValue(managerID, out var upgradeConf))
        {
            if (lv < 1 || upgradeConf.Count < lv)
            {
                Debug.LogError($"尝试获取未配置的等级Lv.{lv}升级信息");
                return -1;
            }

            // Same indexing as GetUpgradePieceNum: row lv - 1 holds the prop count to reach lv.
            return upgradeConf[lv - 1].PropNum2Upgrade;
        }

        Debug.LogError($"没有对应的经理配置！ManagerId：{managerID}");
        return -1;
    }

    /// <summary>
    /// Unlike the piece getters, this reads row lv itself; level 0 returns 1 without reading row 0,
    /// and out-of-range or unknown input returns the neutral 1 after logging.
    /// </summary>
    public static double GetBuffMultuplier(int managerID, int lv)
    {
        if (ManagerUpgradeCfgs.TryGetValue(managerID, out var upgradeConf))
        {
            if (lv == 0) return 1;
            if (lv < 1 || upgradeConf.Count <= lv)
            {
                Debug.LogError($"尝试获取未配置的等级Lv.{lv}的Buff倍率信息");
                return 1;
            }

            return upgradeConf[lv].BuffMultiplier;
        }
        Debug.LogError($"没有对应的经理配置！ManagerId：{managerID}");
        return 1;
    }

    public static int GetManagerMaxLv(int managerID)
    {
        if (ManagerUpgradeCfgs.TryGetValue(managerID, out var upgradeConf))
        {
            if (upgradeConf.Count > 0)
                return upgradeConf.Count - 1;
            Debug.LogError($"经理{managerID}等级信息为空");
            return -1;
        }

        Debug.LogError($"没有对应的经理配置！ManagerId：{managerID}");
        return -1;
    }

    public static bool IsManagerLvMax(int managerID)
    {
        var MaxLv     = GetManagerMaxLv(managerID);
        var curMgrLvl = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
        // When GetManagerMaxLv returns -1, any level satisfies the comparison, so unknown or empty
        // managers count as maxed.
        return curMgrLvl >= MaxLv;
    }

    public static double GetManagerAutoCost(int managerID)
    {
        var managerCfg = GetManagerCfg(managerID);
        // -1 marks an unknown manager for both auto cost and auto level.
        return managerCfg == null ? -1 : managerCfg.autoCost;
    }

    public static int GetManagerAutoLv(int managerID)
    {
        var managerCfg = GetManagerCfg(managerID);
        return managerCfg == null ? -1 : managerCfg.autoLevel;
    }

    public static Data_Manager[] GetAllManagersAtCurrentTerrain()
    {
        var managerCfgs = new List<Data_Manager>();
        var curTerrainId = GameEntity.Terrain.CurrentTerrainId;
        // Outside an activity terrain this returns an empty array.
        if (GameEntity.Terrain.IsActivityTerrain)
        {
            foreach (var managerCfg in ManagerCfgs)
            {
                if (managerCfg.Value.terrainID == curTerrainId)
                {
                    managerCfgs.Add(managerCfg.Value);
                }
            }
        }

        return managerCfgs.ToArray();
    }

    public static List<int> GetTerrainAllUnlockedBenefitManagerIDsByDeviceID(int deviceID)
    {
        List<int> ids = new List<int>();
        // Filters by DataCtrl.ActivityTerrain.CurTerrainId, not by
        // GameEntity.Terrain.CurrentTerrainId as the other terrain lookups do.
        foreach (var id in GameEntity.DataCtrl.Manager.GetUnlockedManagers().Where(id => { return GetManagerCfg(id).terrainID == GameEntity.DataCtrl.ActivityTerrain.CurTerrainId; }))
        {
            var mCfg = GetManagerCfg(id);
            if (mCfg == null)
                continue;
            if (mCfg.managerType == 2 || mCfg.managerType == 3)
            {
                ids.Add(id);
            }
            else if (mCfg.correspondDeviceID == deviceID)
            {
                ids.Add(id);
            }
        }

        return ids;
    }

    //此时添加碎片数量后等级
    public static int GetLvIfAddSomePiece(int managerID, int pieceNum)
    {
        int curMgrLvl = GameEntity.DataCtrl.Manager.GetManagerLv(managerID);
        int mgrMaxLvl = GetManagerMaxLv(managerID);
        if (curMgrLvl == mgrMaxLvl)
        {
            return curMgrLvl;
        }

        int curMgrPieceNum = GameEntity.DataCtrl.Manager.GetManagerPieceNum(managerID) + pieceNum;
        int willLvl        = curMgrLvl;
        // Stops at max level, or when exactly 0 pieces remain after an upgrade, which still counts
        // as reached.
        for (; willLvl < mgrMaxLvl && curMgrPieceNum > 0; willLvl++)
        {
            int needPieceNum = GetUpgradePieceNum(managerID, willLvl + 1);
            curMgrPieceNum -= needPieceNum;
            if (curMgrPieceNum < 0)
            {
                break;
            }
        }

        return willLvl;
    }

    /// <summary>
    /// Precondition: mgrId must exist, because a null config throws here; IsElevatorManager has the
    /// same requirement.
    /// </summary>
    public static EquipQuality GetMgrQuality(int mgrId)
    {
        return GetManagerCfg(mgrId).managerQuality;
    }

    //是否是 "属性经理"、“宏观经理”
    public static bool IsGlobalManager(int mangerId)
    {
        Data_Manager mangerCfg = GetManagerCfg(mangerId);
        if (mangerCfg == null)
        {
            return false;
        }

        // Unknown ids are treated as not global.
        return mangerCfg.managerType == 2 || mangerCfg.managerType == 3;
    }

    public static bool IsElevatorManager(int managerId)
    {
        return DeviceCfgHelper.IsElevatorDevice(GetManagerCfg(managerId).correspondDeviceID);
    }

    public static float GetSayDelay(int managerId)
    {
        var managerCfg = GetManagerCfg(managerId);
        if (managerCfg == null)
            return 0f;
        // Both bounds are clamped to at least 0 before Random.Range, whose float overload includes
        // both ends; an unknown manager gets 0 delay, while the cooldown below falls back to 3.
        return UnityEngine.Random.Range(Mathf.Max(managerCfg.SayDelay.x, 0f), Mathf.Max(managerCfg.SayDelay.y, 0f));
    }
    public static float GetSayCoolDown(int managerId)
    {
        var managerCfg = GetManagerCfg(managerId);
        if (managerCfg == null)
            return 3f;
        return UnityEngine.Random.Range(Mathf.Max(managerCfg.SayCoolDown.x, 0f), Mathf.Max(managerCfg.SayCoolDown.y, 0f));
    }

    public static string IdleSayContent(int managerId)
    {
        var managerCfg = GetManagerCfg(managerId);
        // An unknown manager or an empty idleSay array returns an empty string without a language
        // lookup.
        if (managerCfg == null || managerCfg.idleSay.Length == 0)
            return string.Empty;
        return GameEntity.LanguageCtrl.GetById(managerCfg.idleSay.Random());
    }

    public static string HarvestSayContent(int managerId)
    {
        var managerCfg = GetManagerCfg(managerId);
        if (managerCfg == null || managerCfg.harvestSay.Length == 0)
            return string.Empty;
        return GameEntity.LanguageCtrl.GetById(managerCfg.harvestSay.Random());
    }
}
