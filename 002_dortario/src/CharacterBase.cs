/*
 * Runs a pooled, path-following character with a Spine skeleton, an optional behavior tree and a
 * set of modules keyed by type. OnBeginUse resets state and fetches components, then OnShow places
 * and configures the character, starts its behavior and sets IsInited only after an optional wait
 * and callback. While IsInited is set, Update turns the skeleton to match horizontal velocity and
 * calls Stop once the destination is reached. Interaction and StartBar show a progress bar, and
 * any step that follows an await is dropped if the terrain changed meanwhile. OnEndUse undoes the
 * setup and disposes every module before returning the object to the pool.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using Pathfinding;
using Spine.Unity;
using UnityEngine;

[RequireComponent(typeof(AIPath))]
public abstract class CharacterBase : GameObjectPoolItem, IModuleable
{
    public bool IsWalking; //角色是否正在行走
    public bool IsInteractionCompleted; //交互动作是否完成

    /// <summary>
    /// Raised on begin use, on end use and at the start of each Interaction; an Interaction keeps
    /// its own copy and quits after an await once the copy differs, so reuse from the pool or a
    /// newer Interaction cancels an older one.
    /// </summary>
    private int m_InteractionVersion;
    protected Vector2 m_BarOffset;
    /// <summary>
    /// When set, Update faces the skeleton along the x velocity; Interaction and Stop clear it so
    /// that a facing chosen by FaceTo is kept.
    /// </summary>
    private bool m_AutoFlip = true;
    protected AIPath m_AIPath;
    protected readonly NNConstraint m_NN = NNConstraint.Walkable;
    protected readonly Dictionary<Type, ModuleBase> m_Modules = new();
    protected BehaviorDesigner.Runtime.BehaviorTree m_BehaviorTree;
    protected SkeletonAnimation m_SkeletonAnimation;
    public bool IsInited; //是否初始化完成

    /// <summary>
    ///     是否已经到达目的地（AI寻路的）
    /// </summary>
    public bool IsArrived => m_AIPath.reachedDestination || Vector2.Distance(transform.position,
                                 m_AIPath.destination) <= 0.1f;

    /// <summary>
    /// Written in OnShow before any await, so a terrain change during setup can be detected
    /// afterwards.
    /// </summary>
    public int TerrainIdWhenSpawned { get; private set; }

    /// <summary>
    ///     角色对应的GameObject
    /// </summary>
    public GameObject GameObject => gameObject;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();

        // Makes any Interaction still awaiting from the previous use return early.
        m_InteractionVersion++;

        // Keeps Update idle until OnShow finishes; the components must be fetched here because the
        // next line uses the skeleton.
        IsInited = false;
        GetAllComponents();

        m_SkeletonAnimation.SetActive(false);
    }

    protected virtual async ETTask OnShow(Vector3 spawnPosition, float waitTime = 0f, Func<CharacterBase, ETTask> onCreated = null)
    {
        if (GameObject == null)
        {
            return;
        }

        // Compared again after the wait and callback below.
        TerrainIdWhenSpawned = GameEntity.Terrain.CurrentTerrainId;

        transform.position = spawnPosition;

        m_AutoFlip = true;
        m_AIPath.maxSpeed = NormalCfgHelper.Data.SpeedMan;
        // Clears any path left from an earlier use so the character does not resume old movement.
        m_AIPath.SetPath(null);
        m_SkeletonAnimation.SetActive(true); //不知道为什么，隐藏后，单纯把Active变回来，动画会停止
        // FadeOut may have left alpha at 0 in a previous use, so it is restored to fully visible.
        m_SkeletonAnimation.skeleton.A = 1f;

        StartBehavior();

        // A waitTime of zero or less skips the wait.
        if (waitTime > 0)
        {
            await new WaitForSeconds(waitTime);
        }

        if (onCreated != null)
        {
            await onCreated(this);
        }
        


        // Set before the terrain check, so a released character has still completed setup.
        IsInited = true;

        // 如果创建完毕后，地形已经变更，那么直接释放掉
        if (TerrainIdWhenSpawned != GameEntity.Terrain.CurrentTerrainId)
        {
            GameEntity.Character.ReleaseCharacter(this);
        }
    }


    private void Update()
    {
        if (m_AIPath == null || !IsInited)
        {
            return;
        }

        // Only speeds above 0.1 on x change facing, so zero never reaches the switch: positive
        // gives 1 (right), negative gives -1 (left).
        if (m_AutoFlip && m_AIPath.canMove)
        {
            if (Mathf.Abs(m_AIPath.velocity.x) > 0.1f)
            {
                var scale = m_AIPath.velocity.x switch
                {
                    > 0 => 1f,
                    < 0 => -1f
                };

                m_SkeletonAnimation.skeleton.ScaleX = scale;
            }
            
        }

        // Stopping here also clears canMove, so a later Go is needed to move again.
        if (IsWalking && IsArrived)
        {
            Stop();
        }
    }

    protected override void OnEndUse()
    {
        // Order matters: behavior stops first, flags reset, the version bump cancels pending
        // Interactions, then modules are disposed and cleared before the base class runs.
        StopBehavior();
        IsInited = false;
        IsWalking = false;
        IsInteractionCompleted = false;

        m_InteractionVersion++;


        foreach (var item in m_Modules)
        {
            item.Value.Dispose();
        }

        m_Modules.Clear();
        base.OnEndUse();
    }

    public void StartBehavior()
    {
        if (m_BehaviorTree != null)
        {
            m_BehaviorTree.EnableBehavior();
            // Enabling and then restarting makes the tree run from its start on each show.
            BehaviorDesigner.Runtime.BehaviorManager.instance.RestartBehavior(m_BehaviorTree);
        }
    }

    public void StopBehavior()
    {
        if (m_BehaviorTree != null)
        {
            m_BehaviorTree.DisableBehavior(true);
        }
    }

    public void FadeOut()
    {
        // Tweens skeleton alpha from its current value to 0 over one second.
        DOTween.To(() => m_SkeletonAnimation.skeleton.A,
            x => { m_SkeletonAnimation.skeleton.A = x; },
            0,
            1);
    }

    public void FaceTo(Transform target)
    {
        var pos = target.position;
        var myPosition = transform.position;

        // An equal x leaves the current facing unchanged.
        if (pos.x < myPosition.x)
        {
            m_SkeletonAnimation.skeleton.ScaleX = -1;
        }
        else if (pos.x > myPosition.x)
        {
            m_SkeletonAnimation.skeleton.ScaleX = 1;
        }
    }


    /// <summary>
    ///     开始交互动作（往往就是挖煤啦，砍树啦...）
    /// </summary>
    /// <param name="duration">动作时间</param>
    /// <param name="onCompleted"></param>
    public async ETTask Interaction(float duration, Func<ETTask> onCompleted = null, BodyType barBodyType = BodyType.Normal)
    {
        // The captured version and terrain id decide whether later steps still apply.
        var tmpInteractionVersion = ++m_InteractionVersion;
        IsInteractionCompleted = false;
        m_AutoFlip = false;
        var terrainId = GameEntity.Terrain.CurrentTerrainId;


        if (duration > 0)
        {
            if (barBodyType != BodyType.None)
            {
                // The bar follows this transform at m_BarOffset.
                var barItem = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<BarItem_AutoFollow>(
                    "Assets/ResBundles/Prefabs/AutoFollow/BarItem.prefab", //
                    transform, //
                    float.MaxValue, //
                    m_BarOffset //
                );

                //如果过程中省份倍切换了，返回个寂寞～
                if (tmpInteractionVersion != m_InteractionVersion || terrainId != GameEntity.Terrain.CurrentTerrainId)
                {
                    // The bar was already created, so it is hidden before quitting.
                    barItem.Hide();
                    return;
                }

                await barItem.OnShow(duration, barBodyType);
            }
            else
            {
                await new WaitForSeconds(duration);
            }
        }
        
        // Checked after the bar or wait finishes, before onCompleted runs.
        if (tmpInteractionVersion != m_InteractionVersion)
        {
            return;
        }
        
        if (terrainId != GameEntity.Terrain.CurrentTerrainId)
        {
            return;
        }
        
        if (onCompleted != null)
        {
            await onCompleted();
        }
        
        // onCompleted awaits too, so both checks are repeated before reporting completion.
        if (tmpInteractionVersion != m_InteractionVersion)
        {
            return;
        }
        
        if (terrainId != GameEntity.Terrain.CurrentTerrainId)
        {
            return;
        }

        // Reached only when nothing cancelled the interaction; otherwise auto flip stays off.
        IsInteractionCompleted = true;
        m_AutoFlip = true;
    }

    public async ETTask<Collection> CreateCollection(int counterId, int count)
    {
        var c = await GameEntity.GameObjectPool.Show<Collection>("Assets/ResBundles/Prefabs/Other/Collection.prefab");

        // The collection appears one unit above the character, with z forced to 0.
        await c.OnShow(new Vector3(transform.position.x, transform.position.y + 1, 0),
            counterId, count,
            "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Collection00.png"
        );

        return c;
    }

    public async ETTask<Collection> CreateBreakCollection()
    {
        var c = await GameEntity.GameObjectPool.Show<Collection>("Assets/ResBundles/Prefabs/Other/Collection.prefab");

        c.OnShow(new Vector3(transform.position.x, transform.position.y + 1, 0),
            "Assets/GameMain/ArmyRes/UISpritesInAtlas/ActivityPass/Icon_ActivePass_Collection00.png"
        );
        return c;
    }

    /// <summary>
    ///     显示一个条（显示采集能量）
    /// </summary>
    /// <param name="duration"></param>
    /// <param name="barBodyType"></param>
    public void StartBar(float duration, BodyType barBodyType = BodyType.Normal)
    {
        // Nothing is shown when the duration is zero or less or when no bar type is chosen.
        if (duration <= 0 || barBodyType == BodyType.None)
        {
            Debug.LogWarning("StartBar: duration <= 0f || barBodyType == BodyType.None");
            return;
        }

        // Runs without waiting, so StartBar returns at once; unlike Interaction only the terrain
        // id is checked.
        ShowBarAsync().Coroutine();

        async ETTask ShowBarAsync()
        {
            var terrainId = GameEntity.Terrain.CurrentTerrainId;
            var barItem = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<BarItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/BarItem.prefab", //
                transform, //
                float.MaxValue, //
                m_BarOffset //
            );

            //如果过程中省份倍切换了，返回个寂寞～
            if (terrainId != GameEntity.Terrain.CurrentTerrainId)
            {
                barItem.Hide();
                return;
            }

            await barItem.OnShow(duration, barBodyType);
        }
    }


    protected virtual void GetAllComponents()
    {
        m_AIPath = GetComponent<AIPath>();
        m_BehaviorTree = GetComponent<BehaviorDesigner.Runtime.BehaviorTree>();

        m_SkeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
        // The null-conditional leaves the call out when no SkeletonAnimation child exists.
        m_SkeletonAnimation?.Initialize(true); //确保动画骨骼被初始化（否则若在骨骼被初始化前进行动画播放，会导致报错。）
    }

    /// <summary>
    ///     来自AIPath的自动寻路
    /// </summary>
    /// <param name="position"></param>
    public virtual void Go(Vector2 position)
    {
        // Stop clears canMove, so it is turned back on before a new path is requested.
        if (!m_AIPath.canMove)
        {
            m_AIPath.canMove = true;
        }

        m_AIPath.destination = position;
        // Asks AIPath for a new path to the destination just set.
        m_AIPath.SearchPath();
        m_AutoFlip = true;
        IsWalking = true;
    }

    public virtual void Stop()
    {
        IsWalking = false;
        // Movement halts through canMove; the destination is kept.
        m_AIPath.canMove = false;
        m_AutoFlip = false;
    }


    //----
    #region 模块化

    public async ETTask<T> AddModule<T>() where T : ModuleBase, new()
    {
        // Returns null when the GameObject is gone, without spawning a module.
        if (GameObject == null) return null;

        T module = ObjectPoolKit.Spawn<T>();
        module.SetOwner(gameObject);
        // The check compares types; a second module of an already present type is released and
        // the existing one is used instead.
        if (!m_Modules.ContainsKey(module.GetType()))
        {
            m_Modules.Add(module.GetType(), module);
        }
        else
        {
            Debug.Log("重复添加模块");
            module.Dispose();
            module = (T)m_Modules[typeof(T)];
        }
        
        // Also waits on an existing module, so the caller always receives an initialized one.
        await new WaitUntil(() => module.IsInited);

        return module;
    }
    public bool TryGetModule<T>(out T t) where T : ModuleBase
    {
        if (m_Modules.TryGetValue(typeof(T), out var module))
        {
            // The as cast yields null when the stored module is not a T, and then false is
            // returned.
            t = module as T;
            return t != null;
        }
        else
        {
            t = null;
            return false;
        }
    }
    public T GetModule<T>() where T : ModuleBase
    {
        if (m_Modules.TryGetValue(typeof(T), out var module))
        {
            return module as T;
        }
        else
        {
            return null;
        }
    }
    public void RemoveModule<T>() where T : ModuleBase
    {
        if (m_Modules.ContainsKey(typeof(T)))
        {
            // The module is disposed before removal; an absent type does nothing.
            m_Modules[typeof(T)].Dispose();
            m_Modules.Remove(typeof(T));
        }
    }
    #endregion

    /// <summary>
    /// Empty hook that completes at once unless a subclass overrides it.
    /// </summary>
    protected virtual async ETTask LoadSkin()
    {
    }
    
    /// <summary>
    /// Empty hook that completes at once unless a subclass overrides it.
    /// </summary>
    public virtual async ETTask Death()
    {
    }
}
