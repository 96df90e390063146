/*
 * A pooled resource node that workers harvest. OnShow places it, loads its stock through Recover
 * and registers each child of transform child 1 as a free work slot. CanGather checks the id, the
 * unreserved stock and a free slot. Employees then claim or release slots, and MarkingGatheringNum
 * reserves stock up front. CutOne spends one strike; the last strike swaps in the depleted look
 * and starts a one-shot timer that calls Recover.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using UnityEngine.U2D;

public class GatheringPoint : GameObjectPoolItem
{
    public int GatheringPointId { get; private set; }

    // 工作空间。Transform：工作位置；Employee：分配到的员工
    private readonly Dictionary<Transform, Employee> m_WorkingPlace = new Dictionary<Transform, Employee>();

    /// <summary>
    /// ValueTuple<_remainingOnce,_remainingTotal>
    /// </summary>
    private (int,int) m_RemainingRawmaterialCount;
    
    private Transform m_SKin;
    private Transform m_PostGathering;
    private SkeletonAnimation m_SkeletonAnimation;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        // Child 0 holds the living skin with its Spine animation and child 2 the depleted look, so
        // the prefab's child order must stay fixed.
        m_SKin = transform.GetChild(0);
        m_SkeletonAnimation = m_SKin.GetChild(0).GetComponent<SkeletonAnimation>();
        m_PostGathering = transform.GetChild(2);
    }

    public void OnShow(Vector2 spawnPosition,int gatheringPointId)
    {
        m_WorkingPlace.Clear();
        transform.position = spawnPosition;
        GatheringPointId = gatheringPointId;

        // Recover runs before the slots are filled, so the skin and both counts are reset from
        // config for the new id, without animation on first appearance.
        Recover(false);
        
        //填装工作位置
        for (int i = 0; i < transform.GetChild(1).childCount; i++)
        {
            m_WorkingPlace.Add(transform.GetChild(1).GetChild(i), null);
        }
    }

    private void ShowSkin()
    {
        m_SKin.SetActive(true);
        m_PostGathering.SetActive(false);
        // 由于使用SkeletonDataAsset导致同一时间内无法设置多个不同皮肤。故使用代码控制。
        m_SkeletonAnimation.initialSkinName = GatheringPointCfgHelper.GetGatheringPointCfg(GatheringPointId).SkinsBase
            .Random();
        m_SkeletonAnimation.Initialize(false);
    }

    /// <summary>
    /// 获取工作位置
    /// </summary>
    public Vector2? GetWorkingPosition(Employee employee)
    {
        //如果已经被分配了工作位置，返回原先被分配的工作位置
        foreach (var kvp in m_WorkingPlace)
        {
            // An employee who already holds a slot gets the same slot back instead of taking a
            // second one.
            if (kvp.Value == employee)
            {
                return kvp.Key.position;
            }
        }

        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value == null)
            {
                // Returning right after the write means the enumeration never continues over the
                // changed dictionary.
                m_WorkingPlace[kvp.Key] = employee;
                return kvp.Key.position;
            }
        }

        return null;
    }

    /// <summary>
    /// 员工离开工作位置
    /// </summary>
    public void ExitFromWorkingPosition(Employee employee)
    {
        foreach (var kvp in m_WorkingPlace)
        {
            if (kvp.Value == employee)
            {
                m_WorkingPlace[kvp.Key] = null;
                return;
            }
        }
    }

    /// <summary>
    /// 是否有空工作空间
    /// </summary>
    private bool HasEmptyWorkingPosition()
    {
        return m_WorkingPlace.Any(kvp => kvp.Value == null);
    }

    public int MarkingGatheringNum(int num)
    {
        // Reserves against Item2, the unreserved stock, and returns what was granted. With 5 left,
        // asking 3 returns 3 and leaves 2. Asking 4 next returns only 2 and leaves 0, which makes
        // CanGather false.
        if (m_RemainingRawmaterialCount.Item2 >= num)
        {
            m_RemainingRawmaterialCount.Item2 -= num;
            return num;
        }

        num = m_RemainingRawmaterialCount.Item2;
        m_RemainingRawmaterialCount.Item2 = 0;
        return num;
    }

    public void CutOne()
    {
        m_SkeletonAnimation.Play("hit");
        // Item1 counts strikes left, apart from the reserved stock, so the node stays visible
        // until the last hit lands.
        m_RemainingRawmaterialCount.Item1--;
        if (m_RemainingRawmaterialCount.Item1 <= 0)
        {
            GameEntity.EffectCtrl.Play(EffectEnum.Smoke_2,m_SKin.position,Vector3.one*2);
            m_SKin.SetActive(false);
            m_PostGathering.SetActive(true);
            
            //添加恢复计时器
            float recoveryTime = GatheringPointCfgHelper.GetGatheringPointCfg(GatheringPointId).RecoveryDuration;
            // The key carries the instance id so each node's recovery timer is distinct; it fires
            // once.
            GameEntity.TimerCtrl.AddTimer($"GatheringPoint_{GetInstanceID()}", recoveryTime, 1, () =>
            {
                Recover(true);
            });
        }
    }

    private void Recover(bool withAnimation = false)
    {
        ShowSkin();
        if (withAnimation)
        {
            // A punch scale starting from zero makes the regrown skin pop in.
            m_SKin.DOPunchScale(Vector3.one, 0.5f, 1).ChangeStartValue(Vector3.zero).SetAutoKill();
        }

        int amount = GatheringPointCfgHelper.GetGatheringPointCfg(GatheringPointId).RawmaterialAmount;
        m_RemainingRawmaterialCount.Item1 = amount;
        m_RemainingRawmaterialCount.Item2 = amount;
    }

    /// <summary>
    /// 是否有资格接受前往采集该采集点的指令
    /// </summary>
    public bool CanGather(int gatheringPointId)
    {
        return GatheringPointId == gatheringPointId && m_RemainingRawmaterialCount.Item2 > 0 && HasEmptyWorkingPosition();
    }
}
