/*
 * Holds the one warehouse currently placed in the scene and answers raw-material stock queries
 * against it. CreateWarehouse loads the configured prefab from the GameObject pool, starts its
 * show routine without awaiting it, and makes it CurrentWarehouse. Stock reads and consumption go
 * through that warehouse's capacity, FlyRawmaterial plays the transfer visuals, and Dispose
 * returns the warehouse to the pool.
 */
using ET;
using System;
using UnityEngine;
using Dortario.Framework;

public class WarehouseCtrl: BaseCtrl
{
    public Warehouse CurrentWarehouse { get; private set; }
    public async ETTask CreateWarehouse(int warehouseId, Vector3 spawnPosition)
    {
        var warehouseCfg = WarehouseCfgHelper.GetWarehouseCfg(warehouseId);
        var tempObj = await GameEntity.GameObjectPool.Show(warehouseCfg.PrefabPath);
        var warehouse = tempObj.GetComponent<Warehouse>();
        // OnShow runs as a fire-and-forget coroutine, so CurrentWarehouse is set before the show
        // finishes.
        warehouse.OnShow(spawnPosition, warehouseId).Coroutine();

        CurrentWarehouse = warehouse;
        
    }

    public int GetRemainingRawmaterialNum(int rawmaterialId) 
    {
        if (CurrentWarehouse == null) 
        {
            return 0;
        }
        int num = 0;
        // Only the warehouse's single raw material counts; any other id gives 0, as does having no
        // warehouse.
        if (CurrentWarehouse.RawmaterialId == rawmaterialId) 
        {
            num += CurrentWarehouse.GetCapacity();
        }
        return num;     
    }

    public void ConsumeRawmaterial(int[] needRawmaterialIds, int[] needRawmaterialNum)
    {
        // Walks both arrays in parallel and stops at the first id the warehouse does not hold or
        // at the first zero count. A need larger than the stock empties the warehouse instead of
        // going negative; e.g. a need of 8 with 5 in stock clears it.
        for (int i = 0; i < needRawmaterialIds.Length; i++)
        {
            var rawmaterialId = needRawmaterialIds[i];
            var needNum = needRawmaterialNum[i];
            if (CurrentWarehouse.RawmaterialId != rawmaterialId)
            {
                break;
            }

            if (needNum == 0)
            {
                break;
            }

            var temp = CurrentWarehouse.GetCapacity();
            if (needNum <= temp)
            {
                CurrentWarehouse.ChangeCapacity(-needNum);
            }
            else
            {
                CurrentWarehouse.ClearCapacity();
            }
        }
    }

    public async ETTask FlyRawmaterial(Transform trans, int needRawmaterialId, int needRawmaterialNum) 
    {
        // The terrain id is remembered so the visuals are dropped if the player changes terrain
        // during either await. After the second await, the entity that was already created is
        // hidden instead of shown.
        var tempId =  GameEntity.Terrain.CurrentTerrainId;
        await GameEntity.Rawmaterial.CreateRawmaterialForProcessing(needRawmaterialId, CurrentWarehouse.Position, trans.position);
        if(tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            return;
        }

        var prefabPath = "Assets/ResBundles/Prefabs/AutoFollow/ConsumeRawmaterialItem.prefab";
        var autoFollowEntity = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ConsumeRawmaterialItem_AutoFollow>(prefabPath, trans, 1, Vector2.up * 1);
        
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            autoFollowEntity.Hide();
            return;
        }
        autoFollowEntity.OnShow(needRawmaterialId, needRawmaterialNum);  
    }

    public void Dispose()
    {
        if (CurrentWarehouse != null)
        {
            // The warehouse goes back to the pool rather than being destroyed. The reference is
            // then cleared, so later stock queries return 0.
            GameEntity.GameObjectPool.Release(CurrentWarehouse);
        }
        CurrentWarehouse = null;
    }
}
