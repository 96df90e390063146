/*
 * Caches the order configuration tables in static fields. Init stores the first const row, appends
 * the role IDs, and keys special and VIP orders by ID. The other methods read these caches
 * together with the current game state, so Init must run before any of them.
 */
using System.Collections.Generic;
using Dortario.Game.Order;
using UnityEngine;

public static class OrderCfgHelper
{
    public static Data_Order_Const Const;
    private static List<int> m_RoleIDs = new List<int>();
    
    private static Dictionary<int, Data_Order_Special> _SpecialOrderCfgs = new Dictionary<int, Data_Order_Special>();
    private static Dictionary<int, Data_Order_Vip>     _VipOrderCfgs     = new Dictionary<int, Data_Order_Vip>();
    /// <summary>
    /// When two entries share an ID, the later one overwrites the earlier one in its dictionary.
    /// The role list is appended to without being cleared.
    /// </summary>
    public static void Init(Data_Order_Const[] constCfgs, Data_Order_Role[] roleCfgs, Data_Order_Special[] specialCfgs, Data_Order_Vip[] vipCfgs)
    {
        Const = constCfgs[0];
        foreach (var role in roleCfgs)
        {
            m_RoleIDs.Add(role.RoleId);
        }


        _SpecialOrderCfgs = new Dictionary<int, Data_Order_Special>();
        foreach (var specialOrder in specialCfgs)
        {
            _SpecialOrderCfgs[specialOrder.ID] = specialOrder;
        }

        if (_VipOrderCfgs == null)
        {
            _VipOrderCfgs = new Dictionary<int, Data_Order_Vip>();
        }
        
        foreach (var vipOrder in vipCfgs)
        {
            _VipOrderCfgs[vipOrder.ID] = vipOrder;
        }
    }

    public static int GetRandomRole()
    {
        return RandomUtils.GetRandomInList(m_RoleIDs);
    }

    public static bool IsOrderUnlock()
    {
        int terrianId = GameEntity.DataCtrl.TerrainData.CurrentTerrainScene;
        // Only the first device listed for the current terrain decides unlocking, so the terrain
        // needs at least one device. The order is unlocked once that device's level reaches
        // OrderShowNeedFirstDeviceLv.
        int deviceId = DeviceCfgHelper.GetAllDeviceIdInTerrain(terrianId)[0];
        int curLevel = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(terrianId, deviceId);
        
        int showNeedLevel = Const.OrderShowNeedFirstDeviceLv;
        return curLevel >= showNeedLevel;
    }

    public static double GetCDLeftSeconds()
    {
        if (GameEntity.DataCtrl.Order.CurOrderState != OrderState.CD)
            return 0;

        // The cooldown ends OrderCDMinutes after its start time, and the remaining seconds never
        // go below 0. For example, a 15-minute cooldown that started 10 minutes ago leaves 300
        // seconds.
        return System.Math.Max((GameEntity.DataCtrl.Order.GetOrderCDStartTime().AddMinutes(Const.OrderCDMinutes) - GameEntity.DateTime.Now).TotalSeconds,0);
    }

    public static Data_Order_Special GetSpecialOrderCfgByID(int specialOrderId)
    {
        if (_SpecialOrderCfgs.TryGetValue(specialOrderId, out var cfg))
        {
            return cfg;
        }
        // An unknown ID logs an error and falls back to the entry with ID 1, which must exist or
        // the indexer throws.
        Debug.LogError($"不存在ID为{specialOrderId}的special订单");
        return _SpecialOrderCfgs[1];
    }
    
    /// <summary>
    /// Entries whose unlock terrain is above the current terrain are skipped, and so are entries
    /// whose system is locked, unless System is 0. A negative MaxCountPerDay on any counted entry
    /// means no limit and returns int.MaxValue at once. For example, counts 3 and 2 give 5, while 3
    /// and -1 give int.MaxValue.
    /// </summary>
    public static int GetAllSpecialOrderMaxCountPerDayWithSystem()
    {
        int sum = 0;
        foreach (var keyValuePair in _SpecialOrderCfgs)
        {
            if (GameEntity.DataCtrl.TerrainData.CurrentTerrainScene < keyValuePair.Value.UnlockNeedTerrainID)
            {
                continue;
            }
            
            if (!(GameEntity.SystemCtrl.IsSystemUnlock(keyValuePair.Value.System) ||
                  keyValuePair.Value.System == 0)) continue;
            if (keyValuePair.Value.MaxCountPerDay < 0)
            {
                return int.MaxValue;
            }
            else
            {
                sum += keyValuePair.Value.MaxCountPerDay;
            }
        }
        return sum;
    }

    /// <summary>
    /// Unlike the special-order sum, this one has no terrain check and no handling for negative
    /// counts.
    /// </summary>
    public static int GetAllVipOrderMaxCountPerDayWithSystem()
    {
        int sum = 0;
        foreach (var keyValuePair in _VipOrderCfgs)
        {
            if (GameEntity.SystemCtrl.IsSystemUnlock(keyValuePair.Value.System) || keyValuePair.Value.System == 0)
            {
                sum += keyValuePair.Value.MaxCountPerDay;
            }
        }
        return sum;
    }
    
    public static Data_Order_Vip GetVipOrderCfgById(int vipOrderID)
    {
        if (_VipOrderCfgs.TryGetValue(vipOrderID, out var cfg))
        {
            return cfg;
        }

        // An unknown ID logs an error and returns the entry with ID 1.
        Debug.LogError($"不存在ID为{vipOrderID}的vip订单");
        return _VipOrderCfgs[1];
    }
    
    public static int GetAllVipOrderCount()
    {
        return _VipOrderCfgs.Count;
    }
    
    public static int GetAllSpecialOrderCount()
    {
        return _SpecialOrderCfgs.Count;
    }
}
