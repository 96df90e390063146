/*
 * Caches the activity-terrain tables, keyed by terrain id: base configs, rank reward bands,
 * per-system status rows and ranking entry conditions. It also keeps a set of all upgrade prop
 * ids. Most getters fetch a terrain config and return one field of it. A missing config falls back
 * to a fixed value: an empty string, -1, 0, an empty array or StorePageEnum.None. The "Cur"
 * variants take the terrain id from ActivityTerrain.CurTerrainId or
 * TerrainData.CurrentActivityScene, depending on the method. Init must run before any lookup.
 */
using Dortario.Framework;
using Dortario.PB;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 运营沙盘配置帮助类
/// </summary>
public static class ActivityTerrainCfgHelper
{
    /// <summary>
    /// Adding a terrain config with Add throws if the same ActTerrainID appears twice. The upgrade
    /// prop ids go into a set, so shared ids are stored once. Rank and doorsill rows keep their
    /// array order within each terrain, and rank lookups later scan them in that order. System
    /// status rows are keyed by terrain, then by SystemID.
    /// </summary>
    public static void Init(Data_ActivityTerrain[] actTernCfgs, Data_ActivityTerrainRank[] rankCfgs, Data_ActTern_SystemStatus[] systemStatusCfgs, Data_ActivityRankDoorsill[] rankDoorsillCfgs)
    {
        foreach (var item in actTernCfgs)
        {
            m_ActTerrainDic.Add(item.ActTerrainID, item);
            //记录升级道具Id
            m_UpgradePropIds.Add(item.UpgradePropId);
        }
        foreach (var item in rankCfgs)
        {
            if (!m_RankCfgs.ContainsKey(item.ActTerrainID))
            {
                m_RankCfgs.Add(item.ActTerrainID, new List<Data_ActivityTerrainRank>());
            }
            m_RankCfgs[item.ActTerrainID].Add(item);
        }
        foreach (var item in systemStatusCfgs)
        {
            m_ActTernSystemCfgs.GetOrAdd(item.ActTerrainID).Add(item.SystemID, item);
        }
        foreach (var item in rankDoorsillCfgs)
        {
            if (!m_rankDoorsillCfgs.ContainsKey(item.ActTerrainID))
            {
                m_rankDoorsillCfgs.Add(item.ActTerrainID, new List<Data_ActivityRankDoorsill>());
            }
            m_rankDoorsillCfgs[item.ActTerrainID].Add(item);
        }
    }

    public static Data_ActivityTerrain GetActivityTerrainCfg(int terrainId)
    {
        // On a miss, TryGetValue leaves res null. The method logs an error and returns that null,
        // which is why every caller checks for null before reading fields.
        if (!m_ActTerrainDic.TryGetValue(terrainId, out var res))
        {
            Debug.LogError(string.Format("不存在terrainId为{0}的运营沙盘数据", terrainId));
        }
        return res;
    }

    public static Data_ActivityTerrain GetCurActivityTerrainCfg()
    {
        return GetActivityTerrainCfg(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }

    public static SystemIDEnum[] GetOpenSystemIDs(int terrainId)
    {
        // Returns the config's own array, or a new empty array when the terrain is unknown.
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return new SystemIDEnum[0];
        }

        return actTern.OpenSystemIDEnums;
    }

    public static int GetUpgradePropId(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            // -1 is the "no config" result. GetCurUpgradePropCount passes it straight to the
            // backpack query.
            return -1;
        }

        return actTern.UpgradePropId;
    }

    public static int GetCurUpgradePropId()
    {
        return GetUpgradePropId(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }

    public static int GetDrawCoinPropId(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return -1;
        }

        return actTern.DrawCoinPropId;
    }

    public static int GetCurDrawCoinPropId()
    {
        return GetDrawCoinPropId(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }

    public static double GetCurUpgradePropCount()
    {
        return GameEntity.BackpackCtrl.GetPropsCount(GetCurUpgradePropId());
    }

    public static double GetCurDrawCoinPropCount()
    {
        return GameEntity.BackpackCtrl.GetPropsCount(GetCurDrawCoinPropId());
    }

    /// <summary>
    /// Only checks the key, with no logging. Use this to test whether a terrain is an activity
    /// terrain; GetActivityTerrainCfg would log an error on a miss.
    /// </summary>
    public static bool IsActivityTerrain(int terrainId)
    {
        return m_ActTerrainDic.ContainsKey(terrainId);
    }

    public static string GetTaskIconPath_update_device(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.TaskIconPath_update_device;
    }

    public static string GetTaskIconPath_device_renovate(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.TaskIconPath_device_renovate;
    }

    public static string GetMilestonePointIconPath(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.MilestonePointIconPath;
    }

    public static string GetActTerrainDesc(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        // ActTerrainDesc holds a language id, which LanguageCtrl resolves to display text. The
        // name getter below does the same.
        return GameEntity.LanguageCtrl.GetById(actTern.ActTerrainDesc);
    }

    public static string GetActTerrainName(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return GameEntity.LanguageCtrl.GetById(actTern.ActTerrainName);
    }

    public static string GetActTerrainBanner(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.ActTerrainBanner;
    }

    public static string GetActTerrainForecastBanner(int terrainId) 
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null) 
        {
            return string.Empty;
        }
        return actTern.ForecastBanner;
    }

    public static string GetDevicePieceIconPath(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.DevicePieceIconPath;
    }

    public static string GetCurDevicePieceIconPath()
    {
        return GetDevicePieceIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }

    public static string GetManagerPieceIconPath(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.ManagerPieceIconPath;
    }

    public static string GetCurManagerPieceIconPath()
    {
        return GetManagerPieceIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }


    /// <summary>
    /// 获取运营沙盘商店积分治愈折扣礼包图标路径
    /// </summary>
    /// <returns></returns>
    public static string GetStoreChestIconPath(int terrainId, int index)
    {
        // index chooses one entry of the terrain's StoreChestPayTag array. That pay tag, together
        // with the terrain id, selects a store child config whose IconPath is returned.
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return StoreCfgHelper.GetActivityPayTagCfg(terrainId, actTern.StoreChestPayTag[index]).IconPath;
    }

    public static string GetCurStoreChestIconPath(int index)
    {
        return GetStoreChestIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId, index);
    }

    public static string GetStoreUpgradePropIconPath(int terrainId, int index)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        // Works the same way as the chest icon above, but reads from the StoreUpgradePropPayTag
        // array.
        return StoreCfgHelper.GetActivityPayTagCfg(terrainId, actTern.StoreUpgradePropPayTag[index]).IconPath;
    }

    public static string GetCurStoreUpgradePropIconPath(int index)
    {
        return GetStoreUpgradePropIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId, index);
    }

    public static string GetSavingPotEntranceIconPath(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.SavingPotEntranceIconPath;
    }

    public static string GetCurSavingPotEntranceIconPath()
    {
        // Uses TerrainData.CurrentActivityScene, not ActivityTerrain.CurTerrainId, as the current
        // terrain.
        return GetSavingPotEntranceIconPath(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
    }

    public static Data_ActivityStoreChild GetCurActivityPayTagCfg(StoreProductEnum productEnum)
	{
        // Converts the product enum to its pay tag, then reads that tag's config for the current
        // activity scene. The callers below null-check the result.
        return StoreCfgHelper.GetActivityPayTagCfg(GameEntity.DataCtrl.TerrainData.CurrentActivityScene, StoreCfgHelper.GetProductPaytagByEnum(productEnum));
    }

    public static string GetIconPathByPaytag(StoreProductEnum paytag)
    {
        var cfg = GetCurActivityPayTagCfg(paytag);
        if (cfg == null)
        {
            return string.Empty;
        }
        return cfg.IconPath;
    }

    public static double GetPropCountByPaytag(StoreProductEnum paytag)
	{
        var cfg = GetCurActivityPayTagCfg(paytag);
        if (cfg == null)
        {
            // Returns zero props when the current scene has no config for this product.
            return 0;
        }
        return cfg.PropCount;
    }



    public static string GetTokenIconPath(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.TokenIconPath;
    }

    public static string GetBigFreeTokenIconPath(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.BigFreeTokenIcon;
    }


    public static string GetCurTokenIconPath()
    {
        return GetTokenIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }

    /// <summary>
    /// 获取猪猪Spine名称
    /// </summary>
    /// <param name="terrainId"></param>
    /// <returns></returns>
    public static string GetPigSpineName(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return string.Empty;
        }

        return actTern.PigSpineName;
    }

    public static string GetCurPigSpineName()
    {
        return GetPigSpineName(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
    }

    /// <summary>
    /// 尝试获取一个拥有升级道具作为星级奖励的设备
    /// </summary>
    /// <returns></returns>
    public static bool TryGetADeviceHaveUpgradePropAsStarReward(out int deviceId)
    {
        // deviceId is set to -1 first, so it is already assigned on every false return.
        deviceId = -1;
        // Only runs while the player is in an activity scene; otherwise the result is false.
        if (!GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return false;
        }

        var deviceIds = DeviceCfgHelper.GetAllDeviceIdInTerrain(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        var prop = ActivityTerrainCfgHelper.GetUpgradePropId(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
        // Each device's star config is read at the device's current level. The first device whose
        // star reward is the terrain's upgrade prop wins, in the order GetAllDeviceIdInTerrain
        // returns them.
        foreach (var id in deviceIds)
        {
            var lvl = GameEntity.Device.GetDeviceById(id).Lvl;
            var starCfg = DeviceCfgHelper.GetDeviceStarCfg(id, lvl);
            if (starCfg != null && starCfg.RewardId == prop)
            {
                deviceId = id;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 是不是运营沙盘的升级道具
    /// </summary>
    /// <param name="propId"></param>
    /// <returns></returns>
    public static bool IsActUpgradeProp(int propId)
    {
        // Checks against upgrade props from every loaded terrain, not just the current one.
        return m_UpgradePropIds.Contains(propId);
    }

    /// <summary>
    /// 获取沙盘的商店页签Id
    /// </summary>
    /// <param name="terrainId"></param>
    /// <returns></returns>
    public static StorePageEnum GetActTerrainStorePage(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return StorePageEnum.None;
        }

        return actTern.StorePageId;
    }

    public static StorePageEnum GetCurActTerrainStorePage()
    {
        return GetActTerrainStorePage(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
    }

    /// <summary>
    /// 是不是活动沙盘特有的id
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static bool IsActStorePageId(int id)
    {
        // The test is purely numeric: 101 returns true and 100 returns false.
        return id > 100;
    }

    public static CurrencyUIEnum[] GetActTerrainCurrencyUIs(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return new CurrencyUIEnum[0];
        }

        return actTern.CurrencyUIs;
    }

    public static CurrencyUIEnum[] GetCurActTerrainCurrencyUIs()
    {
        return GetActTerrainCurrencyUIs(GameEntity.DataCtrl.TerrainData.CurrentActivityScene);
    }

    /// <summary>
    /// 获取商店免费道具最大次数
    /// </summary>
    /// <param name="terrainId"></param>
    /// <returns></returns>
    public static int GetStoreFreePropADUplimit(int terrainId)
    {
        var actTern = GetActivityTerrainCfg(terrainId);
        if (actTern == null)
        {
            return 0;
        }
        return actTern.StoreFreePropADUplimit;
    }

    public static string GetActSavingPotTipImg(int terrainID, int imgID)
    {
        var actTern = GetActivityTerrainCfg(terrainID);
        if(actTern == null)
        {
            return string.Empty;
        }
        // Only image ids 1, 2 and 3 map to a tips image; any other id gets an empty string.
        if(imgID == 1)
        {
            return actTern.ActSavingPotTipsImg1;
        }
        if (imgID == 2)
        {
            return actTern.ActSavingPotTipsImg2;
        }
        if (imgID == 3)
        {
            return actTern.ActSavingPotTipsImg3;
        }
        return string.Empty;
    }


    #region TerrainRank
    /// <summary>
    /// 获取显示的Rank阶段
    /// </summary>
    /// <returns></returns>
    public static int[] GetDispRankStages(int terrainId = -1)
    {
        // A negative terrain id means the current terrain. The three rank lookups below use the
        // same rule.
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        }
        if (!m_RankCfgs.ContainsKey(terrainId))
        {
            UnityEngine.Debug.LogError("未配置的沙盘Rank信息");
            return new int[0];
        }
        var result = new List<int>();
        // Collects the lower bound of each band in config order. For bands [1,1], [2,3] and
        // [4,10], the result is [1,2,4].
        foreach (var item in m_RankCfgs[terrainId])
        {
            result.Add(item.RankRange[0]);
        }
        return result.ToArray();
    }

    public static int[][] GetRewardByRank(int rank, int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        }
        if (!m_RankCfgs.ContainsKey(terrainId))
        {
            UnityEngine.Debug.LogError("未配置的沙盘Rank信息");
            return new int[0][];
        }
        // Both ends of a band are inclusive, and the first band containing the rank wins. With the
        // bands above, rank 3 matches [2,3]. A rank outside every band gets an empty jagged array.
        foreach (var item in m_RankCfgs[terrainId])
        {
            if (item.RankRange[0] <= rank && item.RankRange[1] >= rank)
            {
                return item.SeasonReward;
            }
        }
        return new int[0][];
    }

    /// <summary>
    /// 获取当前显示的排名的范围，用于[1-100]
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public static int[] GetRankRange(int rank, int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        }
        if (!m_RankCfgs.ContainsKey(terrainId))
        {
            UnityEngine.Debug.LogError("未配置的沙盘Rank信息");
            return new int[0];
        }
        // Returns the matched band's own RankRange array, or an empty array when no band contains
        // the rank.
        foreach (var item in m_RankCfgs[terrainId])
        {
            if (item.RankRange[0] <= rank && item.RankRange[1] >= rank)
            {
                return item.RankRange;
            }
        }
        return new int[0];
    }

    public static Data_ActivityTerrainRank GetRankCfg(int rank, int terrainId = -1)
    {
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        }
        if (!m_RankCfgs.ContainsKey(terrainId))
        {
            UnityEngine.Debug.LogError("未配置的沙盘Rank信息");
            return null;
        }
        foreach (var item in m_RankCfgs[terrainId])
        {
            if (item.RankRange[0] <= rank && item.RankRange[1] >= rank)
            {
                return item;
            }
        }
        // Null when the rank falls outside every configured band.
        return null;
    }

    #endregion


    /// <summary>
    /// 获取沙盘排行榜排位条件
    /// </summary>
    /// <returns></returns>
    public static IReadOnlyList<Data_ActivityRankDoorsill> GetRankDoorsillCfgList(int terrainId = -1)
	{
        if (terrainId < 0)
        {
            terrainId = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        }
        // The stored list is returned as a read-only view. A terrain with no entry returns null
        // without logging, unlike the rank getters.
        if (m_rankDoorsillCfgs.TryGetValue(terrainId, out var cfgList))
        {
            return cfgList;
        }
        return null;
	}


	/// <summary>
	/// 当前沙盘是不是有可解锁且新的设备
	/// </summary>
	/// <returns></returns>
	public static bool IsAnyUnlockedDeviceHaveNew()
    {
        // True as soon as any unlocked device in the current activity scene is flagged as new.
        foreach (var deviceId in GameEntity.DataCtrl.TerrainData.GetUnlockedDevices(GameEntity.DataCtrl.TerrainData.CurrentActivityScene))
        {
            if (GameEntity.DataCtrl.ActivityTerrain.DeviceHaveNewContains(deviceId))
            {
                return true;
            }
        }
        return false;
    }

    public static List<KeyValuePair<SystemIDEnum, Data_ActTern_SystemStatus>> GetAllSystemDatasInTerrain(int terrainId)
    {
        if (!m_ActTernSystemCfgs.TryGetValue(terrainId, out var dics))
        {
            return new List<KeyValuePair<SystemIDEnum, Data_ActTern_SystemStatus>>();
        }
        // ToList builds a new list of the terrain's system pairs, so callers can change it without
        // touching the cache. An unknown terrain gets an empty list.
        return dics.ToList();
    }

    #region Private
    /// <summary>
    /// Base config per terrain id. Filled only by Init; GetActivityTerrainCfg and IsActivityTerrain
    /// both read it.
    /// </summary>
    private static Dictionary<int, Data_ActivityTerrain> m_ActTerrainDic = new Dictionary<int, Data_ActivityTerrain>();

    /// <summary>
    /// 存储所有的运营沙盘里用到的升级道具
    /// </summary>
    private static HashSet<int> m_UpgradePropIds = new HashSet<int>();

    /// <summary>
    /// Rank reward bands per terrain, kept in config order for the first-match scans.
    /// </summary>
    private static Dictionary<int, List<Data_ActivityTerrainRank>> m_RankCfgs = new Dictionary<int, List<Data_ActivityTerrainRank>>();

    /// <summary>
    /// Per terrain, a map from system id to that system's status row.
    /// </summary>
    private static Dictionary<int, Dictionary<SystemIDEnum, Data_ActTern_SystemStatus>> m_ActTernSystemCfgs = new Dictionary<int, Dictionary<SystemIDEnum, Data_ActTern_SystemStatus>>();
    /// <summary>
    /// Ranking entry-condition rows per terrain, in config order.
    /// </summary>
    private static Dictionary<int, List<Data_ActivityRankDoorsill>> m_rankDoorsillCfgs = new Dictionary<int, List<Data_ActivityRankDoorsill>>();

    #endregion
}
