/*
 * Indexes the device, crafting-table, level, star, rank, product and activity keypoint config
 * tables into static lookup dictionaries, then answers queries about them and computes device
 * profit and processing time. Init must run once before any getter. It fills the dictionaries in a
 * fixed order, because the level pass reads device configs loaded by the earlier device pass. Many
 * getters log an error and return null, -1 or 0 on a missing id, while a few throw
 * ArgumentException or let a dictionary indexer throw. The profit and duration methods combine
 * config values with live multipliers read from GameEntity data, ads and other helper classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Crosstales;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

public static class DeviceCfgHelper
{
    /// <summary>
    /// Keyed by DeviceId. Init fills it with Add, so a duplicate DeviceId in the device table
    /// throws.
    /// </summary>
    private static readonly Dictionary<int , Data_Device> m_DeviceCfgs = new();
    /// <summary>
    /// Also filled with Add, so two devices sharing a SceneWorldPositionCode make Init throw.
    /// </summary>
    private static readonly Dictionary<string , int> m_SceneCode2DeviceIdDic = new(); //key为SceneWorldPositionCode，value为DeviceId
    /// <summary>
    /// Values are not read from the table config. Init derives them from ProductId, wrapping
    /// positive ids into the range 1 to 11.
    /// </summary>
    private static readonly Dictionary<int , int> m_DeviceId2DeviceTableIdDic = new (); //key为deviceId，value为DeviceTableId

    /// <summary>
    /// Keyed by DeviceTableID; a duplicate id makes Init throw.
    /// </summary>
    private static readonly Dictionary<int , Data_Device_Table> m_DeviceTableCfgs = new();

    private static readonly Dictionary<(AdventurerType _AdventurerType , EquipSlot _Slot) , int>
        m_AdventurerTypeAndSlot2DeviceTableIdDic = new(); //key是冒险者类型和挂载部位，value是制作台Id

    private static readonly Dictionary<int , Dictionary<int , Data_Device_Lvl>> m_DeviceLvlCfgs = new(); //第一层key是DeviceId，第二层key是Lvl

    /// <summary>
    /// Built from the level rows, not the device table, so a device belongs to a terrain only if
    /// some level row names that TerrainID.
    /// </summary>
    private static readonly Dictionary<int , HashSet<int>> m_TerrainDeviceIds = new(); //key是地形Id，value是设备Id集合
    /// <summary>
    /// Only the first device seen for each terrain and product pair is kept; later devices with the
    /// same ProductId in that terrain are ignored.
    /// </summary>
    private static readonly Dictionary<int , Dictionary<int , int>> m_TerrainProductId2DeviceIdDic = new(); //第一层key是地形Id，第二层key是ProductId

    private static readonly Dictionary<int , Dictionary<int , Data_Device_Star>> m_DeviceStarCfgs = new(); //第一层key是DeviceId，第二层key是StarID

    private static readonly Dictionary<int , Dictionary<int , Data_Device_Rank>> m_DeviceRankCfgs = new(); //第一层key是DeviceId，第二层key是RankLvl

    /// <summary>
    /// Keyed by ProductId. The product lookups use it directly, and the equip and adventurer
    /// helpers reach it through GetProductCfgByDeviceId.
    /// </summary>
    private static readonly Dictionary<int , Data_Product> m_ProductCfgs = new();

    /// <summary>
    /// 活动解锁配置
    /// </summary>
    private static readonly Dictionary<int , List<Data_Device_Activity_KeypointLv>> m_activityDeviceLvlCfgs =
        new Dictionary<int , List<Data_Device_Activity_KeypointLv>>();

    /// <summary>
    /// Must be called exactly once before any lookup. The dictionaries are never cleared, and the
    /// Add calls throw on keys left from an earlier call. Null arrays make foreach or Concat throw.
    /// </summary>
    public static void Init(
        Data_Device[] deviceCfgs
      , Data_Device_Table[] deviceTableCfgs
      , Data_Device_Lvl[] deviceLvCfgs
      , Data_Device_Lvl_1[] data_Device_Lvl_1s
      , Data_Device_Lvl_Act1[] data_Device_Lvl_Act1s
      , Data_Device_Lvl_Act2[] data_Device_Lvl_Act2s
      , Data_Device_Lvl_Act3[] data_Device_Lvl_Act3s
      , Data_Device_Lvl_Act4[] data_Device_Lvl_Act4s
      , Data_Device_Lvl_Act5[] data_Device_Lvl_Act5s
      , Data_Device_Lvl_Act6[] data_Device_Lvl_Act6s
      , Data_Device_Lvl_Act7[] data_Device_Lvl_Act7s
      , Data_Device_Lvl_Act8[] data_Device_Lvl_Act8s
      , Data_Device_Lvl_Act9[] data_Device_Lvl_Act9s
      , Data_Device_Star[] deviceStarCfgs
      , Data_Device_Rank[] deviceRankCfgs
      , Data_Product[] dataProducts
      , Data_Device_Activity_KeypointLv[] keypointLvCfgs)
    {
        foreach (Data_Device cfg in deviceCfgs)
        {
            m_DeviceCfgs.Add(cfg.DeviceId , cfg);

            m_SceneCode2DeviceIdDic.Add(cfg.SceneWorldPositionCode , cfg.DeviceId);

            // Example: ProductId 5 gives table 5, ProductId 12 gives (11 % 11) + 1 = 1, and
            // ProductId 23 gives 1, so product ids cycle through tables 1 to 11.
            m_DeviceId2DeviceTableIdDic.Add(cfg.DeviceId , (cfg.ProductId - 1) % 11 + 1);
        }

        foreach (Data_Device_Table cfg in deviceTableCfgs)
        {
            m_DeviceTableCfgs.Add(cfg.DeviceTableID , cfg);

            (AdventurerType _adventTyper , EquipSlot _slot) key = (cfg.AdventurerType , cfg.Slot);
            // A second table row with the same AdventurerType and Slot pair makes this Add throw.
            m_AdventurerTypeAndSlot2DeviceTableIdDic.Add(key , cfg.DeviceTableID);
        }

        // Merges the base level table with the extra and activity level tables, in this order, so
        // one loop indexes all eleven arrays. On a repeated device and level, the later array's
        // row wins at the indexer below.
        deviceLvCfgs = deviceLvCfgs.Concat(data_Device_Lvl_1s).Concat(data_Device_Lvl_Act1s).Concat(
            data_Device_Lvl_Act2s).Concat(data_Device_Lvl_Act3s).Concat(data_Device_Lvl_Act4s).Concat(
            data_Device_Lvl_Act5s).Concat(data_Device_Lvl_Act6s).Concat(data_Device_Lvl_Act7s).Concat(
               data_Device_Lvl_Act8s).Concat(data_Device_Lvl_Act9s).ToArray();

        foreach (Data_Device_Lvl cfg in deviceLvCfgs)
        {
            int deviceId = cfg.DeviceID;
            if (!m_DeviceLvlCfgs.ContainsKey(deviceId))
            {
                m_DeviceLvlCfgs[deviceId] = new();
            }
            m_DeviceLvlCfgs[deviceId][cfg.Lvl] = cfg;
            int terrainId = cfg.TerrainID;

            m_TerrainDeviceIds.GetOrAdd(terrainId).Add(deviceId);
            // Depends on the device loop above having run. A level row naming an unknown DeviceId
            // makes GetDeviceCfg log and return null, and reading ProductId then throws.
            int productId = GetDeviceCfg(deviceId).ProductId;
            var dic = m_TerrainProductId2DeviceIdDic.GetOrAdd(terrainId);
            // Every level row of a device repeats this check, so each terrain and product pair is
            // written once and never overwritten.
            if (!dic.ContainsKey(productId))
            {
                dic.Add(productId , deviceId);
            }
        }

        //初始化设备星级字典
        foreach (Data_Device_Star cfg in deviceStarCfgs)
        {
            if (!m_DeviceStarCfgs.ContainsKey(cfg.DeviceID))
            {
                m_DeviceStarCfgs[cfg.DeviceID] = new();
            }

            // Keyed by StarSubId; a repeated DeviceID and StarSubId pair overwrites the earlier
            // row.
            m_DeviceStarCfgs[cfg.DeviceID][cfg.StarSubId] = cfg;
        }

        //初始化设备子星级字典
        foreach (Data_Device_Rank cfg in deviceRankCfgs)
        {
            if (!m_DeviceRankCfgs.ContainsKey(cfg.DeviceID))
            {
                m_DeviceRankCfgs[cfg.DeviceID] = new();
            }

            m_DeviceRankCfgs[cfg.DeviceID][cfg.RankLvl] = cfg;
        }

        foreach (var product in dataProducts)
        {
            m_ProductCfgs.Add(product.ProductId , product);
        }

        foreach (var keypionLv in keypointLvCfgs)
        {
            if (!m_activityDeviceLvlCfgs.ContainsKey(keypionLv.DeviceID))
            {
                m_activityDeviceLvlCfgs.Add(keypionLv.DeviceID , new());
            }

            // Rows are appended in config order. GetNextKeypointLvCfg later relies on that order
            // when it picks the first keypoint above the current level.
            m_activityDeviceLvlCfgs[keypionLv.DeviceID].Add(keypionLv);
        }
    }

    #region DeviceCfg

    public static int[] GetAllDeviceId()
    {
        return m_DeviceCfgs.Keys.ToArray();
    }

    /// <summary>
    /// Returns a new array built from the set, so callers can't change the cached ids; an unknown
    /// terrain gives an empty array.
    /// </summary>
    public static int[] GetAllDeviceIdInTerrain(int terrainId)
    {
        if (m_TerrainDeviceIds.TryGetValue(terrainId , out var deviceIds))
        {
            return deviceIds.ToArray();
        }

        return Array.Empty<int>();
    }

    /// <summary>
    /// Shared lookup behind most device-based getters. On a miss it logs and returns null, so
    /// callers that read members straight away throw NullReferenceException.
    /// </summary>
    public static Data_Device GetDeviceCfg(int deviceId)
    {
        if (m_DeviceCfgs.TryGetValue(deviceId , out var cfg))
        {
            return cfg;
        }
        else
        {
            Debug.LogError("Error cannot find device cfg id:" + deviceId);
            return null;
        }
    }

    /// <summary>
    /// 根据设备Id获取产品的配置信息
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    public static Data_Product GetProductCfgByDeviceId(int deviceId)
    {
        var deviceCfg = GetDeviceCfg(deviceId);
        // An unknown deviceId yields null from GetDeviceCfg, and this line throws before any
        // product lookup.
        if (m_ProductCfgs.TryGetValue(deviceCfg.ProductId , out var product))
        {
            return product;
        }
        else
        {
            Debug.LogError($"产品配置中没有Id：{deviceCfg.ProductId}");
            return null;
        }
    }

    public static Data_Product GetProductCfgByProductId(int productId)
    {
        if (m_ProductCfgs.TryGetValue(productId , out var product))
        {
            return product;
        }
        else
        {
            Debug.LogError($"产品配置中没有Id：{productId}");
            return null;
        }
    }

    /// <summary>
    /// deviceId is set to -1 first, and stays -1 if the terrain is missing. If the terrain exists
    /// but the product doesn't, TryGetValue resets it to 0.
    /// </summary>
    public static bool TryGetDeviceIdByTerrainIdAndProductId(int terrainId , int productId , out int deviceId)
    {
        deviceId = -1;
        //判断m_TerrainProductId2DeviceIdDic是否有key为terrainId的值，有的话在为key为productId的值赋值给deviceId
        return m_TerrainProductId2DeviceIdDic.TryGetValue(terrainId , out var dic) &&
               dic.TryGetValue(productId , out deviceId);
    }

    /// <summary>
    /// Throws if the device or its product is missing, since the null result is dereferenced.
    /// </summary>
    public static int GetEquipIdByDeviceId(int deviceId)
    {
        return GetProductCfgByDeviceId(deviceId).EquipId;
    }
    
    /// <summary>
    /// The default of -1 means the current scene is used. The scan runs from the end of the
    /// terrain's id array and returns the first unlocked device it meets; it returns -1 if none is
    /// unlocked or the terrain has no devices.
    /// </summary>
    public static int GetLastUnlockedDeviceID(int terrainId= -1)
    {
        if (terrainId == -1)
        {
            terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        }
        var deviceIDs = DeviceCfgHelper.GetAllDeviceIdInTerrain(terrainId);
        for (int i = deviceIDs.Length - 1; i >= 0; i--)
        {
            if (GameEntity.DataCtrl.TerrainData.IsDeviceUnlocked(terrainId ,deviceIDs[i]))
            {
                return deviceIDs[i];
            }
        }
       
        return -1;
    }

    #endregion

    #region DeviceTableCfg

    public static Data_Device_Table GetDeviceTableCfg(int deviceTableId)
    {
        // On a miss the out variable keeps its default, so the logged error is followed by a null
        // return, which the two callers below check.
        if (!m_DeviceTableCfgs.TryGetValue(deviceTableId , out var cfg))
        {
            Debug.LogError("Error cannot find device name cfg index:" + deviceTableId);
        }

        return cfg;
    }

    public static string GetDeviceTableNameByDeviceTableId(int deviceTableId)
    {
        Data_Device_Table deviceTableCfg = GetDeviceTableCfg( deviceTableId );

        if ( deviceTableCfg == null )
        {
            return string.Empty;
        }

        // Name is passed as an id to the language controller together with Language.Default.
        return GameEntity.LanguageCtrl.GetById( deviceTableCfg.Name , Language.Default );
    }

    public static string GetDeviceTableNameByDeviceId(int deviceId)
    {
        // An unknown device gives table id -1, which then logs a second error and returns an empty
        // string.
        return GetDeviceTableNameByDeviceTableId(GetDeviceTableIdByDeviceId(deviceId));
    }

    public static int GetDeviceTableDefaultEquipId(int deviceTableId)
    {
        Data_Device_Table deviceTableCfg = GetDeviceTableCfg( deviceTableId );

        if ( deviceTableCfg == null )
        {
            return -1;
        }
        
        return deviceTableCfg.DefaultEquipId;
    }

    /// <summary>
    /// 根据设备Id获取制作台Id
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    public static int GetDeviceTableIdByDeviceId(int deviceId)
    {
        // Reads the id that Init derived from ProductId, not one stored in the table config.
        if (m_DeviceId2DeviceTableIdDic.TryGetValue(deviceId, out int deviceTableId))
        {
            return deviceTableId;
        }
        else
        {
            Debug.LogError($"设备Id：{deviceId} 没有对应的制作台Id");
            return -1;
        }
    }

    /// <summary>
    /// 获取冒险者类型和挂载部位对应的制作台Id
    /// </summary>
    /// <param name="adventurerType">冒险者类型</param>
    /// <param name="slot">挂载部位</param>
    /// <returns></returns>
    public static int GetDeviceTableIdByAdventurerTypeAndEquipSlot(AdventurerType adventurerType, EquipSlot slot)
    {
        var key = (adventurerType, slot);
        if (!m_AdventurerTypeAndSlot2DeviceTableIdDic.TryGetValue(key, out int deviceTableId))
        {
            Debug.LogError($"找不到AdventurerType为{adventurerType}和EquipSlot为{slot}的制作台配置");
            return -1;
        }
        return deviceTableId;
    }

    #endregion

    #region DeviceLevelCfg

    /// <summary>
    /// There are two separate misses: an unknown device, and a known device lacking that level.
    /// Both log and return null, with different messages.
    /// </summary>
    public static Data_Device_Lvl GetDeviceLvlCfg(int deviceId , int lvl)
    {
        if (m_DeviceLvlCfgs.TryGetValue(deviceId , out var deviceLvlCfgs))
        {
            if (deviceLvlCfgs.TryGetValue(lvl , out var cfg))
            {
                return cfg;
            }
            else
            {
                Debug.LogError( $"设备Id[{deviceId}]找不到{lvl}级的配置，" +
                                $"可能策划修改了配置表，请删除数据后重试。" +
                                $"如果还出现错误，请联系策划检查设备等级表" );
                return null;
            }
        }
        else
        {
            Debug.LogError("Error cannot find device lv cfg id:" + deviceId);
            return null;
        }
    }

    public static int GetDeviceMaxLvl(int deviceId)
    {
        if (!m_DeviceLvlCfgs.TryGetValue(deviceId , out var deviceLvlCfgs))
        {
            Debug.LogError("Error cannot find device lv cfg id:" + deviceId);
            return 0;
        }

        // Takes the largest Lvl among the rows rather than the row count, so gaps in the level
        // numbers don't change the result.
        return m_DeviceLvlCfgs[deviceId].Values.Max(s => s.Lvl);
    }

    /// <summary>
    /// 获得当前地形设备最大等级，当前先无视设备本身等级差异，直接取第一个
    /// </summary>
    /// <returns></returns>
    public static int GetCurrTerrainDeviceMaxLevel()
    {
        // Uses only the first device id of the current scene; a scene with no devices makes the
        // [0] index throw.
        return GetDeviceMaxLvl( GetAllDeviceIdInTerrain( GameEntity.DataCtrl.TerrainData.CurrentScene )[ 0 ] );
    }

    #endregion

    #region DeviceStarCfg

    public static Data_Device_Star GetDeviceStarCfg(int deviceId , int lvl)
    {
        Data_Device_Lvl lvlCfg = GetDeviceLvlCfg(deviceId , lvl);

        if (lvlCfg == null)
        {
            Debug.LogError($"不存在设备{deviceId}，等级{lvl}的配置");
            return null;
        }

        // Maps level to star through the level row's StarSubId. These indexers throw
        // KeyNotFoundException if the device has no star rows or lacks that sub id.
        return m_DeviceStarCfgs[deviceId][lvlCfg.StarSubId];
    }

    public static int GetDeviceStarLvl(int deviceId , int lvl)
    {
        Data_Device_Lvl lvlCfg = GetDeviceLvlCfg(deviceId , lvl);

        if (lvlCfg == null)
        {
            Debug.LogError($"不存在设备{deviceId}，等级{lvl}的配置");
            return -1;
        }

        return m_DeviceStarCfgs[deviceId][lvlCfg.StarSubId].StarLvl;
    }

    /// <summary>
    /// 获取设备的最大座位数量
    /// </summary>
    /// <param name="deviceId"></param>
    /// <returns></returns>
    public static int GetDeviceMaxSeat(int deviceId)
    {
        if (m_DeviceStarCfgs.TryGetValue(deviceId , out var deviceStarCfgs))
        {
            // Returns the largest SitNum over all star rows of the device, whatever its current
            // star.
            return deviceStarCfgs.Values.Max(s => s.SitNum);
        }

        Debug.LogError("Error cannot find device lv cfg id:" + deviceId);
        return 0;
    }

    /// <summary>
    /// Linear search. If several rows share StarLvl, the one returned is the first in dictionary
    /// enumeration order.
    /// </summary>
    public static Data_Device_Star GetStarCfgByStarLvl(int deviceId , int starLvl)
    {
        m_DeviceStarCfgs.TryGetValue(deviceId , out var starCfgDic);

        if (starCfgDic == null)
        {
            return null;
        }

        foreach (var starCfg in starCfgDic)
        {
            if (starCfg.Value.StarLvl == starLvl)
            {
                return starCfg.Value;
            }
        }

        return null;
    }

    public static int GetDeviceStarMax(int deviceId , int rankLvl)
    {
        if (!m_DeviceStarCfgs.TryGetValue(deviceId , out var deviceStarCfgs))
        {
            throw new ArgumentException($"DeviceId {deviceId} 不存在于配置中。");
        }

        // Stays int.MinValue when no star row has the given rankLvl, so callers get that value
        // rather than an error.
        int starMax = int.MinValue;
        foreach (var deviceStar in deviceStarCfgs.Values)
        {
            if (deviceStar.RankLvl == rankLvl && starMax < deviceStar.StarLvl)
            {
                starMax = deviceStar.StarLvl;
            }
        }

        return starMax;
    }

    // 获取设备星级进度
    public static float GetStarLvlProgress(int deviceId , int lvl)
    {
        // Progress runs from the last level of the previous star to the first level of the next.
        // Example with star subs 1, 2 and 3 covering levels 1-10, 11-20 and 21-30: level 5 gives
        // 5/11, and level 15 gives (15-10)/(21-10) = 5/11. Level 25 has no sub 4 and returns 1. An
        // unknown level makes GetDeviceStarCfg return null and this line throw.
        int starSubId = GetDeviceStarCfg(deviceId , lvl).StarSubId;

        if (!m_DeviceStarCfgs.TryGetValue(deviceId , out var deviceStarCfgs))
        {
            throw new ArgumentException($"DeviceId {deviceId} 不存在于配置{nameof(Data_Device_Star)}中。");
        }

        Data_Device_Star nextStarLvCfg = null;
        foreach (var deviceStar in deviceStarCfgs.Values)
        {
            if (deviceStar.StarSubId == starSubId + 1)
            {
                nextStarLvCfg = deviceStar;
                break;
            }
        }

        //没有下个星级，当前进度为100%
        if (nextStarLvCfg == null)
        {
            Debug.LogWarning( $"设备{deviceId}没有 - 【星级：{starSubId + 1}】" );
            return 1f;
        }

        if (!m_DeviceLvlCfgs.TryGetValue(deviceId , out var deviceLvlCfgs))
        {
            throw new ArgumentException($"DeviceId {deviceId} 不存在于配置{nameof(Data_Device_Lvl)}中。");
        }

        // Holds the smallest level using the next star sub id. It stays int.MaxValue if no level
        // row uses that sub id, which drives the ratio toward 0.
        int nextStarLvMinLv = int.MaxValue;
        foreach (var deviceLv in deviceLvlCfgs.Values)
        {
            if (deviceLv.StarSubId == nextStarLvCfg.StarSubId && deviceLv.Lvl < nextStarLvMinLv)
            {
                nextStarLvMinLv = deviceLv.Lvl;
            }
        }

        //第一个星级的进度不一样，特殊处理
        if (starSubId == 1)
        {
                // The first star has no previous star, so progress is measured from level 0.
                return lvl / (float)nextStarLvMinLv;
        }
        
        //非第一个星级，按照进度公式计算
        Data_Device_Star preStarCfg = null;
        foreach (var starCfg in deviceStarCfgs.Values)
        {
            if (starCfg.StarSubId == starSubId - 1)
            {
                preStarCfg = starCfg;
                break;
            }
        }

        if (preStarCfg == null)
        {
            throw new ArgumentException( "取不出前一星级的设备星级配置！" );
        }

        // Collects the highest level whose StarSubId matches the previous star, which serves as
        // the lower bound of the current span.
        int curStarLvMinLv = int.MinValue;
        foreach (var deviceLv in deviceLvlCfgs.Values)
        {
            if (deviceLv.StarSubId == preStarCfg.StarSubId && curStarLvMinLv < deviceLv.Lvl)
            {
                curStarLvMinLv = deviceLv.Lvl;
            }
        }
        return (lvl - curStarLvMinLv) / (float)(nextStarLvMinLv - curStarLvMinLv);
    }

    public static int GetDeviceRankLvl(int deviceId , int lvl)
    {
        var cfg = GetDeviceStarCfg(deviceId , lvl);

        if (cfg == null)
        {
            Debug.LogError($"Error cannot find device star cfg id:{deviceId} lvl:{lvl}");
            return -1;
        }

        return cfg.RankLvl;
    }

    #endregion

    #region DeviceRankCfg

    public static Data_Device_Rank GetDeviceRankCfg(int deviceId , int rankLvl)
    {
        if (m_DeviceRankCfgs.TryGetValue(deviceId , out var ranks))
        {
            // A known device without that rank level makes this indexer throw KeyNotFoundException
            // instead of returning null.
            return ranks[rankLvl];
        }

        Debug.LogError("Error cannot find device rank cfg id:" + deviceId);
        return null;
    }

    public static int GetDeviceRankMax(int deviceId)
    {
        if (!m_DeviceRankCfgs.TryGetValue(deviceId , out var deviceRankCfg))
        {
            throw new ArgumentException($"DeviceId {deviceId} 不存在于配置中。");
        }

        // Returns the highest rank key present, not the count of ranks.
        return deviceRankCfg.Keys.Max();
    }
    #endregion

    private static double GetBaseProfitByDeviceIdAndLvl(int deviceId , int lvl)
    {
        return GetDeviceLvlCfg(deviceId , lvl).Profit;
    }

    /// <summary>
    /// 获取设备在当前地形的 最终收益值，上次解锁的设备后缀都是1，1倍增益没用，
    /// </summary>
    /// <param name="terrainId"></param>
    /// <param name="deviceId"></param>
    /// <param name="lvl"></param> 
    /// <returns>设备最终收益</returns>
    public static double GetDeviceProfit(int terrainId , int deviceId , int lvl)
    {
        // A multiplier of 0 is read as 1, and the product is floored at 1, so bonuses can raise
        // but never lower base profit. Example: base 100 with terrain 2 and global 1.5 gives 300.
        // Terrain 0.5 with global 1.5 gives 0.75, which is floored to 1, so the result is 100.
        double baseProfit = GetBaseProfitByDeviceIdAndLvl(deviceId , lvl);

        double terrainRevenueBonusMultiple =
            GameEntity.DataCtrl.TerrainData.GetDeviceIncomeMultiplierParamsByIdAtCurrentTerrain(terrainId , deviceId);
        terrainRevenueBonusMultiple = terrainRevenueBonusMultiple == 0 ? 1 : terrainRevenueBonusMultiple;

        double allTerrainRevenueBonusMultiple = GameEntity.TotalRevenue.GetTotalRevenuePercent();
        allTerrainRevenueBonusMultiple = allTerrainRevenueBonusMultiple == 0 ? 1 : allTerrainRevenueBonusMultiple;

        double profitMultiple = terrainRevenueBonusMultiple * allTerrainRevenueBonusMultiple;
        
        return (baseProfit * Math.Max(profitMultiple , 1));
    }

    public static double GetDeviceProfitByTerrainId(int deviceId, int terrainId)
    {
        // Reads the stored level of the device in the given terrain, then passes through to
        // GetDeviceProfit.
        int lvl = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(terrainId, deviceId);
        return GetDeviceProfit(terrainId, deviceId, lvl);
    }

    public static double GetDeviceProfitForActivity(int deviceId , int lvl)
    {
        // Unlike GetDeviceProfit there is no floor at 1. Only a non-positive ad multiple is
        // replaced by 1, so a factor below 1 from the manager or renovation helpers lowers the
        // result. Example: base 50, manager 2, ad 0 and renovation 1.5 give 150.
        return GetBaseProfitByDeviceIdAndLvl(deviceId , lvl) *
               ManagerCfgHelper.GetActivityDeviceProfitMultiplierByDeviceId(deviceId) *
               (GameEntity.DataCtrl.ADReward.GetRevenueMultiple() <= 0 ? 1 : GameEntity.DataCtrl.ADReward.GetRevenueMultiple() )
               * DeviceRenovateCfgHelper.GetDeviceCurRenovateIncomeMultiplier( deviceId );
    }
    
    /// <summary>
    /// 获取活动设备收益，不计装修倍率
    /// </summary>
    /// <param name="deviceId"></param>
    /// <param name="lvl"></param>
    /// <returns></returns>
    public static double GetDeviceProfitActivityIngoneMultiple(int deviceId , int lvl)
    {
        // Same product as GetDeviceProfitForActivity, without the renovation factor.
        return GetBaseProfitByDeviceIdAndLvl(deviceId , lvl) *
               ManagerCfgHelper.GetActivityDeviceProfitMultiplierByDeviceId(deviceId) *
               (GameEntity.DataCtrl.ADReward.GetRevenueMultiple() <= 0 ? 1 :
                   GameEntity.DataCtrl.ADReward.GetRevenueMultiple());
    }

    public static float GetDeviceProcessingDuration(int deviceId)
    {
        Data_Device deviceCfg = GetDeviceCfg(deviceId);

        // The ad speed-up applies only while the processing multiplier's remaining time is
        // positive; otherwise the divisor is 1.
        float employeeUpSpeed = GameEntity.DataCtrl.TerrainData.GetProcessingMultiplierRemainingTime() > 0
                ? AdsCfgHelper.GetEmployeeUpSpeedMultipleAndDuration().Item1
                : 1f;

        float[] multipliers = GameEntity.DataCtrl.TerrainData.GetAllDeviceProcessingDurationMultiplierAtCurrentTerrain(deviceId);

        float retval = deviceCfg.ProcessingDuration;
        foreach (float multiplier in multipliers)
        {
            // Clamp(m, 1, m) raises any multiplier below 1 to 1 and leaves larger ones unchanged,
            // so these divisors can only shorten the duration. Example: duration 10 with
            // multipliers 2 and 0.5 gives 10/2/1 = 5, then 2.5 if employeeUpSpeed is 2.
            retval /= Mathf.Clamp(multiplier , 1 , multiplier);
        }

        retval /= employeeUpSpeed;

        return retval;
    }

    public static float GetDeviceProcessingDurationForActivity(int deviceId)
    {
        // Multiplies the AttrMultiple of every keypoint for this device that the device's level
        // has reached and whose AttrType equals 2. Non-positive multiples count as 1, and a device
        // with no keypoint list gets 1.
        float KeyPointMultiplier(int i)
        {
            float multiplier = 1;
            // The level is read from the current scene, not from a terrain argument.
            var deviceLv = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.DataCtrl.TerrainData.CurrentScene , i);

            foreach (var activityKeyPoint in GetKeypointLvCfgList(i) ?? new List<Data_Device_Activity_KeypointLv>())
            {
                if (activityKeyPoint.KeypointLv <= deviceLv && activityKeyPoint.DeviceID == i
                                                            && activityKeyPoint.AttrType == 2)
                {
                    multiplier *= activityKeyPoint.AttrMultiple <= 0 ? 1 : (float)activityKeyPoint.AttrMultiple;
                }
            }

            return multiplier;
        }

        // Example: ProcessingDuration 8 and activity multiplier 1, with keypoints at levels 10
        // (x2) and 20 (x1.5) and the device at level 15, gives 8/1/2 = 4.
        return GetDeviceCfg(deviceId).ProcessingDuration / ManagerCfgHelper.GetActivityDeviceProcessingDurationMultiplierByDeviceId(deviceId) / KeyPointMultiplier(deviceId);
    }

    #region 活动配置

    /// <summary>
    /// 获取设备节点配置
    /// </summary>
    /// <param name="deviceId"></param>
    public static List<Data_Device_Activity_KeypointLv> GetKeypointLvCfgList(int deviceId)
    {
        if (m_activityDeviceLvlCfgs.TryGetValue(deviceId , out var cfg))
        {
            // Returns the cached list itself, so changes a caller makes affect later lookups.
            return cfg;
        }

        // A missing device is only logged as info here. The null return is guarded by ?. or ?? in
        // the callers within this class.
        Debug.Log(string.Format("{0} 中不存在设备id为 {1} 的数据" , nameof(Data_Device_Activity_KeypointLv) , deviceId));
        return null;
    }
    
    
    /// <summary>
    /// 获取下一个节点配置
    /// </summary> 
    /// <param name="deviceId"></param>
    public static Data_Device_Activity_KeypointLv GetNextKeypointLvCfg(int deviceId)
    {
        //当前设备的等级
        int deviceLv = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.DataCtrl.TerrainData.CurrentScene, deviceId);

        // Picks the first row in config order whose KeypointLv exceeds the current level. That is
        // the lowest such keypoint only if the rows are listed in ascending level.
        return GetKeypointLvCfgList(deviceId)?.FirstOrDefault(cfg => cfg.KeypointLv > deviceLv);
    }

    /// <summary>
    /// 判断当前等级是否还有下一个节点
    /// </summary>
    /// <param name="deviceId"></param>
    public static bool HasNextKeypointLv(int deviceId)
    {
        return GetNextKeypointLvCfg(deviceId) != null;
    }

    #endregion

    public static Data_Equip GetEquipCfgByDeviceId(int deviceId)
    {
        return EquipCfgHelper.GetEquipCfg( GetProductCfgByDeviceId( deviceId ).EquipId );
    }

    /// <summary>
    /// 获取目前解锁的所有冒险者类型
    /// </summary>
    public static List<AdventurerType> GetAdventurerTypePool(int currentTerrainId)
    {
        // A set, so adventurer types shared by several devices are added only once.
        HashSet<AdventurerType> tempList = new HashSet<AdventurerType>();

        void InnerFunc(AdventurerType[] array)
        {
            foreach (var characterType in array)
            {
                tempList.Add(characterType);
            }
        }

        var devices = GameEntity.DataCtrl.TerrainData.GetUnlockedDevices(currentTerrainId);
        // With nothing unlocked, the terrain's DefaultDeviceId seeds the pool, so it is not built
        // from zero devices.
        if ( devices.Length == 0 )
        {
            //没解锁任何设备时使用默认的
            InnerFunc( GetProductCfgByDeviceId( TerrainCfgHelper.GetTerrainCfg( currentTerrainId ).DefaultDeviceId ).AdventurerType().GetIncludeTypes() );
        }
        else
        {
            foreach (var device in devices)
            {
                InnerFunc( GetProductCfgByDeviceId( device ).AdventurerType().GetIncludeTypes() );
            }
        }

        // List order follows set enumeration, not device order.
        return tempList.ToList();
    }

    /// <summary>
    /// 根据场景代号查找对应的设备ID
    /// </summary>
    /// <param name="sceneCode"></param>
    /// <returns></returns>
    public static int? GetDeviceIdBySceneCode(string sceneCode)
    {
        int ret;

        // Returns null instead of a sentinel on a miss, so callers can tell a missing code apart
        // from any int id.
        if (m_SceneCode2DeviceIdDic.TryGetValue(sceneCode , out ret))
        {
            return ret;
        }

        Debug.LogError( "在设备表中找不到，代号为：" + sceneCode + "，请检查" );
        return null;
    }

    /// <summary>
    /// 是否是电梯
    /// </summary>
    public static bool IsElevatorDevice(int deviceId)
    {
        // Compares against one fixed device id.
        return deviceId == 10035;
    }
}
