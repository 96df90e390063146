/*
 * Holds each device's activity-terrain display config, its renovate row for each renovate level,
 * and the highest configured renovate level. Answers renovate questions by combining those tables
 * with the device's current renovate level from ActivityTerrain and item counts from the backpack.
 * Missing configs are logged and replaced with neutral fallbacks: null, white, a multiplier of 1,
 * level 0 or empty arrays.
 */
using Dortario.Framework;
using System.Collections.Generic;


/// <summary>
/// 设备翻新帮助类
/// </summary>
public static class DeviceRenovateCfgHelper
{
    public static void Init(Data_Device_Act[] deviceActCfgs, Data_Device_Renovate[] renovateCfgs)
    {
        foreach (var item in deviceActCfgs)
        {
            // The indexer overwrites, so a repeated DeviceID keeps the last row.
            m_DeviceActCfgs[item.DeviceID] = item;
        }

        foreach (var item in renovateCfgs)
        {
            m_DeviceRenovateCfgs.GetOrAdd(item.DeviceID).Add(item.RenovateLv, item);
            // Tracks the highest RenovateLv seen per device. Rows at levels 0, 2, 1 and 3 leave 3.
            // Rows are keyed by level within each device.
            if (!m_MaxRenovateLvs.ContainsKey(item.DeviceID)|| m_MaxRenovateLvs[item.DeviceID]< item.RenovateLv)
            {
                m_MaxRenovateLvs[item.DeviceID] = item.RenovateLv;
            }
        }
    }

    public static Data_Device_Act GetDeviceActCfg(int deviceID)
    {
        if (!m_DeviceActCfgs.TryGetValue(deviceID, out Data_Device_Act res))
        {
            UnityEngine.Debug.LogError(string.Format("没有设备Id为{0}的设备运营沙盘基础配置", deviceID));
            return null;
        }
        return res;
    }

    public static string GetDeviceBgPath(int deviceID) 
    {
        var deviceBaseCfg = GetDeviceActCfg(deviceID);
        if (deviceBaseCfg == null) 
        {
            return "";
        }
        return deviceBaseCfg.BgPath;
    }
    

    public static UnityEngine.Color GetDeviceProductBgColor(int deviceID)
    {
        var deviceBaseCfg = GetDeviceActCfg(deviceID);
        if (deviceBaseCfg == null)
        {
            return UnityEngine.Color.white;
        }
        // Returns white when the device has no config. Otherwise the hex string is converted by
        // ColorUtils.HexToColor. The next method reads the same field.
        return ColorUtils.HexToColor(deviceBaseCfg.ProductBgColorStr,1);
    }

    public static UnityEngine.Color GetDeviceProductBgColorStr(int deviceID)
    {
        var deviceBaseCfg = GetDeviceActCfg(deviceID);
        if (deviceBaseCfg == null)
        {
            return UnityEngine.Color.white;
        }
        return ColorUtils.HexToColor(deviceBaseCfg.ProductBgColorStr, 1);
    }

    public static UnityEngine.Color GetDeviceRenovateLvBgColor(int deviceID)
    {
        var deviceBaseCfg = GetDeviceActCfg(deviceID);
        if (deviceBaseCfg == null)
        {
            return UnityEngine.Color.white;
        }
        return ColorUtils.HexToColor(deviceBaseCfg.RenovateLvBgColorStr, 1);
    }
    
    public static Data_Device_Renovate GetDeviceRenovateCfg(int deviceID, int renovateLv)
    {
        if (!m_DeviceRenovateCfgs.TryGetValue(deviceID, out var levelDic))
        {
            UnityEngine.Debug.LogError(string.Format("没有设备Id为{0}的设备翻新配置", deviceID));
            return null;
        }
        if (!levelDic.TryGetValue(renovateLv, out Data_Device_Renovate res))
        {
            UnityEngine.Debug.LogError(string.Format("没有设备Id为{0}，翻新等级为{1}的设备翻新配置", deviceID, renovateLv));
            return null;
        }
        return res;
    }

    public static double GetDeviceRenovateIncomeMultiplier(int deviceID, int renovateLv)
    {
        var cfg = GetDeviceRenovateCfg(deviceID, renovateLv);
        if (cfg == null)
        {
            // A multiplier of 1 leaves income unchanged when the level has no config.
            return 1;
        }
        return cfg.IncomeMultiplier;
    }

    public static double GetDeviceCurRenovateIncomeMultiplier(int deviceID)
    {
        var lv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceID);
        return GetDeviceRenovateIncomeMultiplier(deviceID, lv);
    }

    public static int GetDeviceMaxRenovateLv(int deviceID)
    {
        if (!m_MaxRenovateLvs.TryGetValue(deviceID, out int res))
        {
            UnityEngine.Debug.LogError(string.Format("没有设备Id为{0}的设备翻新配置", deviceID));
            // Returns 0 for a device with no renovate rows, so IsDeviceRenovateLvMax treats any
            // level at or above 0 as maxed.
            return 0;
        }
        return res;
    }

    public static bool IsDeviceRenovateLvMax(int deviceID)
    {
        return GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceID) >= GetDeviceMaxRenovateLv(deviceID);
    }

    public static bool IsDeviceCanRenovate(int deviceID)
    {
        if (IsDeviceRenovateLvMax(deviceID))
        {
            return false;
        }

        // The cost to renovate further is stored on the row for the device's current level. The
        // two arrays are parallel: entry i is a prop id and entry i of the other is its amount.
        var (needProps, needPropNums) = GetDeviceRenovateNeedProps(deviceID, GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceID));

        // Every required prop must be in the backpack. If the config is missing, both arrays are
        // empty and the loop passes.
        for (int i = 0; i < needProps.Length; i++)
        {
            if (!GameEntity.BackpackCtrl.CheckCountIsEnough(needProps[i], needPropNums[i]))
            {
                return false;
            }
        }
        return true;
    }

    public static (int[], double[]) GetDeviceRenovateNeedProps(int deviceID, int renovateLv)
    {
        var cfg = GetDeviceRenovateCfg(deviceID, renovateLv);
        if (cfg == null)
        {
            return (new int[0], new double[0]);
        }
        return (cfg.RenovateNeedPropIds, cfg.RenovateNeedPropNums);
    }

    /// <summary>
    /// 获取当前设备如果获得pieceCount数量的升级道具作为奖励，能达到的最高等级
    /// </summary>
    /// <param name="deviceID"></param>
    /// <param name="pieceCount"></param>
    /// <returns></returns>
    public static int GetDeviceRenovateTargetLvAfterGetPiece(int deviceID, double pieceCount)
    {
        var maxLv = GetDeviceMaxRenovateLv(deviceID);//设备最大翻新等级
        var curLv = GameEntity.DataCtrl.ActivityTerrain.GetDeviceRenovateLv(deviceID);//当前翻新等级
        if (curLv >= maxLv)
        {
            return maxLv;
        }
        int targetLv = curLv;
        // Only the first required prop's amount is counted. Example: current level 1, max 4, costs
        // 10, 20 and 30 at levels 1 to 3, and pieceCount 35. The loop pays 10 (level 2), then 20
        // (level 3), then stops with 5 left because 5 is below 30. The result is 3.
        var propNums = GetDeviceRenovateNeedProps(deviceID, targetLv).Item2;//拿到当前翻新等级需要的碎片数量

        while (pieceCount >= propNums[0])
        {
            pieceCount -= propNums[0];
            targetLv += 1;
            // Clamps to the max level and stops before asking for a row beyond it.
            if (targetLv >= maxLv)
            {
                targetLv = maxLv;
                break;
            }
            propNums = GetDeviceRenovateNeedProps(deviceID, targetLv).Item2;
        }

        return targetLv;
    }

    /// <summary>
    /// 当前沙盘是不是有可翻新设备
    /// </summary>
    /// <returns></returns>
    public static bool IsAnyDeviceCanRenovate()
    {
        // Stops at the first unlocked device in the current activity scene that can be renovated.
        foreach (var deviceId in GameEntity.DataCtrl.TerrainData.GetUnlockedDevices(GameEntity.DataCtrl.TerrainData.CurrentActivityScene))
        {
            if (IsDeviceCanRenovate(deviceId))
            {
                return true;
            }
        }
        return false;
    }

    #region Private

    /// <summary>
    /// 设备翻新基础信息字典
    /// </summary>
    private static Dictionary<int, Data_Device_Act> m_DeviceActCfgs = new Dictionary<int, Data_Device_Act>();

    /// <summary>
    /// 设备翻新信息字典
    /// </summary>
    private static Dictionary<int, Dictionary<int, Data_Device_Renovate>> m_DeviceRenovateCfgs = new Dictionary<int, Dictionary<int, Data_Device_Renovate>>();

    /// <summary>
    /// 设备最大翻新等级
    /// </summary>
    private static Dictionary<int, int> m_MaxRenovateLvs = new Dictionary<int, int>();
    #endregion
}
