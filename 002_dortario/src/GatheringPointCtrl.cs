/*
 * Tracks gathering points spawned from the object pool. CreateGatheringPoint reads the config,
 * shows the pooled prefab, initializes it and records it. Dispose returns every recorded point to
 * the pool and empties the list.
 */
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

public class GatheringPointCtrl : BaseCtrl
{
    /// <summary> 采集点集合 </summary>
    public IReadOnlyList<GatheringPoint> GatheringPoints => m_GatheringPoints;

    private readonly List<GatheringPoint> m_GatheringPoints = new List<GatheringPoint>();

    public async ETTask CreateGatheringPoint(int gatheringPointId, Vector3 spawnPosition)
    {
        var gatheringPointCfg = GatheringPointCfgHelper.GetGatheringPointCfg(gatheringPointId);
        var gameObject = await GameEntity.GameObjectPool.Show(gatheringPointCfg.PrefabPath);
        var gatheringPoint = gameObject.GetComponent<GatheringPoint>();
        // OnShow runs before the duplicate check, so a pooled instance that is already listed is
        // still repositioned but not added a second time.
        gatheringPoint.OnShow(spawnPosition, gatheringPointId);
        if (m_GatheringPoints.Contains(gatheringPoint))
        {
            Debug.LogWarning("重复添加采集点");
            return;
        }

        m_GatheringPoints.Add(gatheringPoint);
    }

    public void Dispose()
    {
        foreach (var gatheringPoint in m_GatheringPoints)
        {
            GameEntity.GameObjectPool.Release(gatheringPoint);
        }

        m_GatheringPoints.Clear();
    }
}
