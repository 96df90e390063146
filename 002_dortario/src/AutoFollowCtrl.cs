/*
 * Creates, tracks and pools AutoFollowEntity objects that keep an element placed on a world
 * target. 2D entities are loaded under the UI Tip group node and 3D entities under a root kept
 * across scene loads; each kind has its own active list and its own pool keyed by prefab path.
 * Creation reuses a pooled entity with the same path before loading a new GameObject. Removal
 * disables the entity and returns it to the pool instead of destroying it. A repeating timer
 * reorders the 2D entities so their draw order follows world height.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using UnityEngine;

/// <summary>
/// 自动跟随控制器
/// </summary>
public class AutoFollowCtrl : BaseCtrl
{
    List<AutoFollowEntity> _entityDic = new List<AutoFollowEntity>();   // 2D
    List<AutoFollowEntity> _entityDic3d = new List<AutoFollowEntity>(); // 3D
    MyDictionaryQueue<string, AutoFollowEntity> _poolDic = new MyDictionaryQueue<string, AutoFollowEntity>();   // 2D
    MyDictionaryQueue<string, AutoFollowEntity> _poolDic3d = new MyDictionaryQueue<string, AutoFollowEntity>(); // 3D
    Transform _root;
    Transform _3droot;

    const string Update2DEntitySiblingIndexTimerKey = "Update2DEntitySiblingIndexTimerKey";

    public override void InitCtrl()
    {
        // Refreshes the 2D draw order every 0.2 s rather than every frame.
        GameEntity.TimerCtrl.AddTimer(Update2DEntitySiblingIndexTimerKey, 0.2f, -1, Set2DEntitysSiblingIndex);
    }

    public void Dispose()
    {
        // Walks backwards because RemoveAutoFollowEntity removes each entity from the list being
        // walked; the entities end up in the pools, which are not cleared.
        for (int i = _entityDic.Count - 1; i >= 0; i--)
        {
            RemoveAutoFollowEntity(_entityDic[i]);
        }
        for (int i = _entityDic3d.Count - 1; i >= 0; i--)
        {
            RemoveAutoFollowEntity(_entityDic3d[i]);
        }
        _entityDic.Clear();
        _entityDic3d.Clear();
    }
    /// <summary>
    /// 创建自动跟随组件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="target"></param>
    /// <param name="leastTime"></param>
    /// <param name="followPos"></param>
    public void CreateAutoFollowEntity(string path, Transform target, float leastTime = 4, Vector3 offSet = default(Vector3), Vector3 followPos = default(Vector3), string timeRateType = "Default")
    {
        // Starts the async creation without waiting for it; use an Async overload to get the
        // entity back.
        CreateAutoFollowEntityAsync(path, target, leastTime, offSet, followPos, timeRateType).Coroutine();
    }

    /// <summary>
    /// 创建自动跟随组件
    /// </summary>
    /// <param name="path"></param>
    /// <param name="target"></param>
    /// <param name="leastTime"></param>
    /// <param name="followPos"></param>
    public void CreateAutoFollowEntity<T>(string path, Transform target, float leastTime = 4, Vector3 offSet = default(Vector3), Vector3 followPos = default(Vector3), string timeRateType = "Default") where T : AutoFollowEntity, new()
    {
        CreateAutoFollowEntityAsync<T>(path, target, leastTime, offSet, followPos, timeRateType).Coroutine();
    }

    /// <summary>
    /// 创建自动跟随组件(3d)
    /// </summary>
    /// <param name="path"></param>
    /// <param name="target"></param>
    /// <param name="leastTime"></param>
    public void CreateAutoFollowEntity3d<T>(string path, Transform target, float leastTime = 4, Vector3 offSet = default(Vector3), string timeRateType = "Default") where T : AutoFollowEntity, new()
    {
        CreateAutoFollowEntity3dAsync<T>(path, target, leastTime, offSet, timeRateType).Coroutine();
    }

    /// <summary>
    /// 创建自动跟随组件(2d
    /// </summary>
    /// <param name="path"></param>
    /// <param name="target"></param>
    /// <param name="leastTime"></param>
    /// <param name="followPos"></param>
    /// <returns></returns>
    public async ETTask<AutoFollowEntity> CreateAutoFollowEntityAsync(string path, Transform target, float leastTime = 4, Vector3 offSet = default(Vector3), Vector3 followPos = default(Vector3), string timeRateType = "Default")
    {
        return await CreateAutoFollowEntityAsync<AutoFollowEntity>(path, target, leastTime, offSet, followPos, timeRateType);
    }

    /// <summary>
    /// 创建自动跟随组件(2d
    /// </summary>
    /// <param name="path"></param>
    /// <param name="target"></param>
    /// <param name="leastTime"></param>
    /// <param name="followPos"></param>
    /// <returns></returns>
    public async ETTask<T> CreateAutoFollowEntityAsync<T>(string path, Transform target, float leastTime = 4,Vector3 offSet = default(Vector3), Vector3 followPos = default(Vector3), string timeRateType = "Default") where T : AutoFollowEntity, new()
    {
        // The UI root is looked up lazily on first creation.
        InitRoot();
        // A null result means no entity with this path is pooled, so a new GameObject is loaded
        // and wrapped in a new T.
        AutoFollowEntity entity = _poolDic.Dequeue(path);
        if(entity == null)
        {
            var go = await GameEntity.LoaderCtrl.InstantiateGameObject(path, _root);
            entity = new T();
            // Awake runs once per GameObject; reused entities only get Init again.
            entity.Awake(go);
            entity.path = path;
        }
        entity.Init(target, leastTime, offSet, followPos, timeRateType);
        // 2D and 3D entities are pooled apart, so an entity taken here was created under the 2D
        // root.
        _entityDic.Add(entity);
        // Pooling is by path only, so a reused entity keeps the type it was first created with.
        return entity as T;
    }
    public async ETTask<T> CreateAutoFollowEntity3dAsync<T>(string path, Transform target, float leastTime = 4, Vector3 offSet = default(Vector3), string timeRateType = "Default") where T : AutoFollowEntity, new()
    {
        Init3DRoot();
        AutoFollowEntity entity = _poolDic3d.Dequeue(path);
        if (entity == null)
        {
            var go = await GameEntity.LoaderCtrl.InstantiateGameObject(path, _3droot);
            entity = new T();
            entity.Awake(go);
            entity.path = path;
        }
        else
        {
            // Reparented so the pooled entity is kept under the 3D root.
            entity.transform.SetParent(_3droot, false);
        }
        // The 3D Init returns before enabling when the target is null, so a target is needed here.
        entity.Init(target, leastTime, offSet, timeRateType);
        _entityDic3d.Add(entity);
        return entity as T;
    }

    /// <summary>
    /// 移除
    /// </summary>
    /// <param name="entity"></param>
    public void RemoveAutoFollowEntity(AutoFollowEntity entity)
    {
        // Disabling stops the entity's late update and hides it before it goes back to its pool;
        // the GameObject is kept for reuse.
        entity.SetDisable();
        if(entity.UseIn3D)
            _entityDic3d.Remove(entity);
        else
            _entityDic.Remove(entity);
        (entity.UseIn3D ? _poolDic3d : _poolDic).Enqueue(entity.path, entity);
    }

    private void InitRoot()
    {
        if (_root != null)
            return;

        // 2D entities live in the UI Tip group, so they are drawn as UI.
        _root = GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Tip);
    }

    private void Init3DRoot()
    {
        if (_3droot != null)
            return;

        // Created once and kept across scene loads by DontDestroyOnLoad; Unity's null check on
        // _3droot also treats a destroyed root as missing.
        _3droot = new GameObject("SceneBubbleRoot").transform;
        GameObject.DontDestroyOnLoad(_3droot);
    }

    // 更改2D跟随元素的sibling顺序
    private void Set2DEntitysSiblingIndex()
    {
        // Sorted by world y, highest first, and given sibling indices in that order. Later
        // siblings draw on top in Unity UI, so lower entities cover higher ones; for example, y 5
        // gets index 0 and y 2 gets index 1.
        ListExtentsion.MergeSort(_entityDic, (a, b) => { return b.transform.position.y.CompareTo(a.transform.position.y); });
        for (int i = 0; i < _entityDic.Count; i++)
        {
            _entityDic[i].transform.SetSiblingIndex(i);
        }
    }
}
