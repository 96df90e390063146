/*
 * Unlocks map terrains and prepares a terrain on its first entry, using the shared TerrainData,
 * backpack and event system. Unlocking initialises terrain data, then raises an "UnlockTerrain"
 * event with the id.
 */
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 大地图场景
/// </summary>
public class BigMapCtrl : BaseCtrl
{
    /// <summary>
    /// 解锁地形。
    /// </summary>
    public void UnlockTerrain(int terrainId)
    {
        // Already-unlocked terrains return early, so their data isn't reinitialised and the event
        // isn't raised twice.
        if (GameEntity.DataCtrl.TerrainData.IsTerrainUnlock(terrainId))
        {
            return;
        }
        GameEntity.DataCtrl.TerrainData.InitTerrainData(terrainId);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("UnlockTerrain", terrainId));
    }

    public void UnlockDefaultTerrain()
    {
        // There is no unlock check here, so terrain 1 is initialised and announced on every call.
        GameEntity.NativeCtrl.TrackAppLovinEvent("level_start", new Dictionary<string, object>() { { "value", 1 } });
        GameEntity.DataCtrl.TerrainData.InitTerrainData(1);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("UnlockTerrain", 1));
    }

    public void TryInitNewTerrainData()
    {
        int terrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        if (GameEntity.DataCtrl.TerrainData.IsFirstEnter(terrainId))
        {
            GameEntity.DataCtrl.TerrainData.RegisterNewUser();
            GameEntity.BackpackCtrl.SetProp(1, TerrainCfgHelper.GetDefaultCoins(terrainId), false);
            // Clearing the flag after setting prop 1 stops that grant from repeating on later
            // entries.
            GameEntity.DataCtrl.TerrainData.SetIsFirstEnter(false, terrainId);
            if (!ActivityTerrainCfgHelper.IsActivityTerrain(terrainId))
            {
                GameEntity.DataCtrl.TerrainData.SetReceiveCurrTerrainRewardState(false);
            }
        }
    }
}
