/*
 * Moves product items along a path of turning points and turns each one into milestone score when
 * it reaches the end. When the terrain finishes loading, the turning-point positions are cached.
 * GetProduct then takes a pooled container, places it level with the employee, parents the product
 * into it and reskins it. It starts a fire-and-forget walk that tweens linearly from point to
 * point. The walk stops early if the current terrain id differs from the one recorded in
 * GetProduct. At the last point it adds score, shows a floating reward and returns both objects to
 * the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;

public class Activity7Belt : MonoEventBinder
{
    /// <summary>
    /// Set by the first instance to wake; any later instance destroys its own GameObject.
    /// </summary>
    public static Activity7Belt Instance { get; private set; }
    public float ProductMoveSpeed = 3;
    
    /// <summary>
    /// Stays empty until init runs on terrain load, so GetProduct's First() throws if it is called
    /// before then.
    /// </summary>
    private List<Vector3> m_turningPoint = new List<Vector3>();
    
    private Tweener m_moveTweener;
    /// <summary>
    /// Overwritten by every GetProduct call and compared against the live terrain id by
    /// checkIsChangeTerrain.
    /// </summary>
    private int m_curTerrainId;
    
    #region 事件添加
    [EventBinding("LoadTerrain_OnLoadDone")]
    private void onTerrainLoadDone(BaseEventArgs args)
    {
        init();
    }
    #endregion

    protected override void Awake()
    {
        base.Awake();
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        GameEntity.GameObjectPool.ClearPool("Assets/ResBundles/Prefabs/ActivityTerrain/Activity_7/Act7ProductItem.prefab");
        GameEntity.GameObjectPool.ClearPool("Assets/ResBundles/Prefabs/Device/ProductItem.prefab");
    }

    private void init()
    {
        // Keeps each entry's position in stored order, and that order is the path the items
        // follow.
        m_turningPoint = GameEntity.Terrain.GetPositions().Map[Level.PositionsType.TurningPoint].Select(item=>item.Item2).ToList();
    }

    public async ETTask GetProduct(Vector3 employeePos, ProductItem item)
    {
        m_curTerrainId = GameEntity.Terrain.CurrentTerrainId;
        var gameObj = await GameEntity.GameObjectPool.Show("Assets/ResBundles/Prefabs/ActivityTerrain/Activity_7/Act7ProductItem.prefab", null);
        // The x comes from the first turning point, so the first leg only moves along y.
        gameObj.transform.position = new Vector2(m_turningPoint.First().x, employeePos.y);
        item.SetParent(gameObj.gameObject, Vector2.zero);
        
        int deviceIndex = DeviceCfgHelper.GetDeviceCfg(item.DeviceId).DeviceIndex;
        // For example, device index 3 yields "...Prod03_2.png".
        item.ChangeSkin(string.Format("Assets/ResBundles/UITextures/ActivityTerrain/Activity_7/Icon_Activity7_Prod0{0}_2.png", deviceIndex));
        // Not awaited, so GetProduct returns as soon as the item is placed.
        startAutoMove(item).Coroutine();
    }

    private async ETTask startAutoMove(ProductItem item)
    {
        var gameObj = item.transform.parent.GetComponent<GameObjectPoolItem>();
        
        for (int i = 0; i < m_turningPoint.Count; i++)
        {
            if (gameObj == null)
            {
                break;
            }
            Vector2 targetPos = m_turningPoint[i];
            float distance = Vector2.Distance(gameObj.transform.position, targetPos);
            // For example, a distance of 6 at speed 3 gives a 2-second leg.
            float duration = distance / ProductMoveSpeed;
            // The tweener is stored in one shared field, so it holds whichever tween any item
            // started most recently.
            m_moveTweener = gameObj.transform.DOMove(targetPos, duration).SetEase(Ease.Linear).OnUpdate(() =>
            {
                checkIsChangeTerrain();
            });
            // Waits for the computed duration rather than for tween completion, then re-checks the
            // terrain; an aborted walk never reaches the release below.
            await new WaitForSeconds(duration);
            if (checkIsChangeTerrain())
            {
                break;
            }
            
            if (i == m_turningPoint.Count - 1)
            {
                GameEntity.ActivityTerrain.AddMilestoneScore(item.Price);
                var propsAmount = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>
                    ("Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab", null, 1, Vector3.zero, targetPos + Vector2.up * 2, "Default");
                propsAmount.OnShow(true, ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId),
                    item.Price, 1, false, false);
                
                GameEntity.GameObjectPool.Release(item);
                GameEntity.GameObjectPool.Release(gameObj);
            }
        }
    }

    private bool checkIsChangeTerrain()
    {
        if (m_curTerrainId != GameEntity.Terrain.CurrentTerrainId)
        {
            if (m_moveTweener != null)
            {
                m_moveTweener.Kill();
                m_moveTweener = null;
            }
            return true;
        }
        return false;
    }
}
