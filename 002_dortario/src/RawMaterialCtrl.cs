/*
 * Spawns pooled raw-material objects from the prefab path in their config. Each create call
 * records the current terrain id before the asynchronous pool load. If the terrain has changed
 * when the load completes, the object is returned to the pool instead of being shown.
 * HideRawmaterial puts the object back under the pool's transform and releases it.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public class RawMaterialCtrl: BaseCtrl
{
    public override void InitCtrl()
    {
    }
    
    public async ETTask CreateRawmaterial(int rawmaterialId, Vector3 spawnPosition, ProductionModule productionModule,System.Action onFlied=null)
    {
        // Nothing is spawned without a production module.
        if (productionModule == null)
        {
            return;
        }
        
        var rawMat = GatheringPointCfgHelper.GetRawmaterialCfg(rawmaterialId);
        if (rawMat == null)
        {
            Debug.LogError($"找不到配置原材料配置，Id：{rawmaterialId}");
            return;
        }

        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var item = await GameEntity.GameObjectPool.Show<Rawmaterial>(rawMat.PrefabPath);
        // A terrain switch during the await means the object belongs to a scene that is gone, so
        // it is hidden.
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            item?.OnShow(spawnPosition, productionModule,onFlied);
        }
        else
        {
            HideRawmaterial(item);
        }
    }
    
    public async ETTask CreateRawmaterialForProcessing(int rawmaterialId, Vector3 spawnPosition, Vector3 targetPosition)
    {
        var rawMat = GatheringPointCfgHelper.GetRawmaterialCfg(rawmaterialId);
        if (rawMat == null)
        {
            Debug.LogError($"找不到配置原材料配置，Id：{rawmaterialId}");
            return;
        }
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var item = await GameEntity.GameObjectPool.Show<Rawmaterial>(rawMat.PrefabPath);
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            // Awaited, so the caller's task completes only after OnShowForProcessing finishes.
            await item.OnShowForProcessing(spawnPosition, targetPosition);
        }
        else
        {
            HideRawmaterial(item);
        }
    }

    public void HideRawmaterial(Rawmaterial rawmaterial)
    {
        if (rawmaterial != null)
        {
            // The object is moved back under the pool before release, so it leaves the scene
            // hierarchy it was shown in.
            rawmaterial.transform.SetParent(GameEntity.GameObjectPool.transform);
            GameEntity.GameObjectPool.Release(rawmaterial);
        }
    }
}
