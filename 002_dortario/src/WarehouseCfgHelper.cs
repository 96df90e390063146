/*
 * Stores warehouse configs by WarehouseId and answers lookups. It gives base capacity,
 * current-terrain capacity and the id for a scene position code.
 */
using System.Collections.Generic;
using UnityEngine;


public class WarehouseCfgHelper
{
    #region 仓库
    static readonly Dictionary<int, Data_Warehouse> m_WarehouseCfgs = new(); // Id -> Data_Warehouse

    public static void Init(Data_Warehouse[] warehouseCfgs)
    {
        foreach (var cfg in warehouseCfgs)
        {
            m_WarehouseCfgs.Add(cfg.WarehouseId, cfg);
        }
    }

    public static Data_Warehouse GetWarehouseCfg(int warehouseId)
    {
        // The indexer throws KeyNotFoundException for an unknown id, unlike GetDefaultCapById,
        // which logs and returns 0.
        return m_WarehouseCfgs[warehouseId];
    }

    /// <summary>
    /// 当前地图下，仓库仓储上限
    /// </summary>
    public static int GetMaxWarehouseCapAtCurrentTerrain(int id)
    {
        // Capacity is the warehouse's DefaultCapacity plus the extra capacity recorded for the
        // current terrain in save data.
        return WarehouseCfgHelper.GetWarehouseCfg(id).DefaultCapacity + GameEntity.DataCtrl.TerrainData.GetMaxWarehouseCapAtCurrentTerrain();
    }

    /// <summary>
    /// 根据场景世界位置代号，获取仓库Id
    /// </summary>
    public static int GetWarehouseIdBySceneWorldPositionCode(string sceneWorldPositionCode)
    {
        // Linear scan that returns the first warehouse whose code matches exactly; -1 when none
        // does.
        foreach (var kvp in m_WarehouseCfgs)
        {
            if (kvp.Value.SceneWorldPositionCode == sceneWorldPositionCode)
            {
                return kvp.Key;
            }
        }
        Debug.LogError("没有场景代号为" + sceneWorldPositionCode + "的仓库！");
        return -1;
    }

    public static int GetDefaultCapById(int warehouseId)
    {
        if (m_WarehouseCfgs.TryGetValue(warehouseId, out var cfg))
        {
            return cfg.DefaultCapacity;
        }
        else
        {
            Debug.LogError($"没有仓库Id: {warehouseId}！");
            return 0;
        }
    }
    #endregion
}
