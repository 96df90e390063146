/*
 * Animates a boiler producing a weapon within a given duration. The boiler plays its start
 * animation, then a linear tween carries the product from its start position along the belt to the
 * end position. The belt stage takes the last second, or the whole duration if that is shorter.
 * After each wait, Play stops early through Clear if the terrain changed or the object is gone,
 * and Clear kills the belt tween before the base cleanup.
 */
using System;
using DG.Tweening;
using ET;
using Spine.Unity;
using UnityEngine;

public class Boiler : DongHuaableBase
{
    [SerializeField] private SkeletonAnimation m_Boiler;
    
    [SerializeField] private SkeletonAnimation m_Belt;
    
    [SerializeField] private Transform m_WeaponEndPosition;
    
    private Tweener m_BeltAnimation = null;
    
    public override async ETTask Play(float duration, AutonomyModule autonomyModule)
    {
        m_Belt.AnimationState.SetEmptyAnimation(0, 0);
        float startAnimationDuration = m_Boiler.GetDuration("start");
        
        // If the start animation is longer than the whole duration it is fitted into that time;
        // otherwise it loops until it is stopped at the end.
        if (duration < startAnimationDuration)
        {
            m_Boiler.PlayInSec("start", duration, 0);
        }
        else
        {
            m_Boiler.Play("start", 0, true);
        }
        
        // The belt stage lasts at most one second: a duration of 3 waits 2 s and then moves for 1
        // s, while 0.5 waits 0 s and moves for 0.5 s.
        float durationReal = 1 > duration ? duration : 1;
        
        int terrainId = GameEntity.Terrain.CurrentTerrainId;
        await new WaitForSeconds(duration - durationReal);
        
        // 第二阶段 搬送武器
        if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }
        
        GenerateProdct();
        // 2. move product
        m_Belt.PlayInSec("band", durationReal, 0);
        m_BeltAnimation = m_Product.transform.DOMove(m_WeaponEndPosition.position, durationReal)
            .SetEase(Ease.Linear).SetAutoKill();
        
        await new WaitForSeconds(durationReal);
        
        if (terrainId != GameEntity.Terrain.CurrentTerrainId || m_GameObject == null)
        {
            Clear();
            return;
        }

        // 3. 停止动画
        m_Belt.AnimationState.SetEmptyAnimation(0, 0);
        m_Boiler.AnimationState.SetEmptyAnimation(0, 0);
        // 4. 设置锅炉为关闭状态
        m_Boiler.Play("idle", 0, true);
    }
    
    public override void Clear()
    {
        if (m_BeltAnimation is not null)
        {
            m_BeltAnimation.Kill();
            m_BeltAnimation = null;
        }
        base.Clear();
    }

    private void GenerateProdct()
    {
        // 1. 生成武器
        m_Product.SetActive(true);
        m_Product.transform.position = m_StartPos;
    }
}
