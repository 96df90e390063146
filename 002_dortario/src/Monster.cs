/*
 * Runs a pooled monster. OnShow reads its type from config, limits pathfinding to graph
 * AIGraphMask, adds a CombatModule, refills Health and starts the idle animation. Go and Stop swap
 * between walk and idle animations. Attacks, hits, player clicks and Death all act on the same
 * Spine skeleton and Health. OnShow must run before OnHit or OnClick because HitTrans is found
 * there.
 */
using System;
using System.Linq;
using UnityEngine;
using Spine.Unity;
using Pathfinding;
using Dortario.Framework;
using ET;
using DG.Tweening;

public class Monster : CharacterBase, IDamageable, IClickable
{
    protected int m_MonsterId;
    protected MonsterType m_MonsterType; 
    protected Seeker m_Seeker;
    protected Transform m_Shadow;
    public float Health { get; protected set; }
    public float MaxHealth => 10f;
    public float Attack => 10;
    public float Defense => 5;
    public float AttackInterval => 2;
    public float AttackRange => 0.25f;
    public float AlertRange => 2;
    public bool NeedBullet => false;
    public Vector2 BulletFirePosition { get; private set; }
    public Transform HitTrans { get; private set; }
    public float AttackDuration => 0.5f;
    public async ETTask OnShow(Vector3 spawnPosition, int monsterId)
    {
        m_MonsterId = monsterId;
        m_MonsterType =  MonsterCfgHelper.GetMonsterType(m_MonsterId);
        // The nearest-node constraint is limited to the same graph as the seeker, so Go snaps
        // targets only onto that graph.
        m_NN.graphMask = GraphMask.FromGraphIndex((uint)AIGraphMask);
        HitTrans = transform.Find("HitTrans");
        await AddModule<CombatModule>();
        Health = MaxHealth;
        await base.OnShow(spawnPosition);
        m_Shadow?.SetActive(true);
        // m_Seeker and m_Shadow are filled by GetAllComponents, which must already have run or
        // this line throws.
        m_Seeker.graphMask = GraphMask.FromGraphIndex((uint)AIGraphMask);
        m_SkeletonAnimation?.Play("idle");
        if (m_MonsterType == MonsterType.Fly)
        {
            m_SkeletonAnimation?.Play("fly", 1);
        }
    }
    protected override void GetAllComponents()
    {
        base.GetAllComponents();
        m_Seeker = m_AIPath.GetComponent<Seeker>();
        m_Shadow = m_SkeletonAnimation.transform.Find("Shadow");
    }
    public override void Go(Vector2 position)
    {
        // The target is replaced by the nearest node in graph AIGraphMask (graph 1 by default)
        // that passes m_NN, so the path ends on a node of this monster's graph.
        position = (Vector2)AstarPath.active.graphs[AIGraphMask].GetNearest(position, m_NN).position;
        base.Go(position);
        m_SkeletonAnimation.Play(SpineConst.GetAnimName(MonsterAnim.Walk, m_MonsterId));
    }
    public override void Stop()
    {
        base.Stop();
        m_SkeletonAnimation.Play(SpineConst.GetAnimName(MonsterAnim.Idle, m_MonsterId));
    }
    public async ETTask PlayAttackAnimationAfterPulse(Action action)
    {
        Stop();
        if (m_SkeletonAnimation != null)
        {
            if (TryGetModule<CombatModule>(out var cbm))
            {
                // The attack plays only when Pulse returns true; otherwise the monster just stays
                // stopped in idle.
                if (cbm.Pulse(false, out var _))
                {
                    // The clip is fitted to AttackDuration (0.5 s), and action runs on the clip's
                    // "attack" Spine event instead of at the start.
                    m_SkeletonAnimation?.PlayInSec(SpineConst.GetAnimName(MonsterAnim.Attack, m_MonsterId), AttackDuration).OnEvent("attack", action);

                    await new WaitForSeconds(AttackDuration);
                    // The skeleton is checked again because the monster may have been destroyed
                    // during the 0.5 s wait.
                    if (m_SkeletonAnimation != null)
                    {
                        m_SkeletonAnimation.Play(SpineConst.GetAnimName(MonsterAnim.Idle, m_MonsterId));
                    }
                }
            }
        }
    }
    public async ETTask PlayAttackAnimationAnyway(Action action)
    {
    }
    public virtual void OnHit(float damage, CombatModule attacker)
    {
        GameEntity.EffectCtrl.Play(EffectEnum.Hit_Default, HitTrans.position);
        // Health is not clamped and can drop below zero; nothing here starts Death.
        Health -= damage;
        m_SkeletonAnimation.PlayInSec(SpineConst.GetAnimName(MonsterAnim.Hit, m_MonsterId), 0.5f);
    }
    public virtual void OnClick()
    {
        if (Health <= 0)
        {
            return;
        }
        // Only monsters in the list that RegisterMonster fills react to clicks.
        if (!GameEntity.Character.Monsters.Contains(this))
        {
            return;
        }
        GameEntity.DataCtrl.TerrainData.AddMonsterClickTimes();
        var effectPos = transform.position + Vector3.up * 0.5f;
        // The count is raised before the check, so with a limit of 3 the first two clicks pay
        // coins and later clicks only kill.
        if (GameEntity.DataCtrl.TerrainData.MonsterClickTimes < NormalCfgHelper.MonsterClickUplimit)
        {
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3("Event_ClickMonster", PropsIdEnum.Coin, NormalCfgHelper.GetMonsterDeathReward(), (Vector2)effectPos));
        }
        // Dealing MaxHealth (10) brings a full-health monster to 0, with no attacker.
        OnHit(MaxHealth, null);
        GameEntity.AudioCtrl.Play2DAudioByTag(AutoPlayTag.UIClickMonster);
        GameEntity.ADReward.ShowExtraDiamond();
    }
    public override async ETTask Death()
    {
        if (TryGetModule<CombatModule>(out var cbm))
        {
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnCombatModuleDespawn", cbm.CombatId));
        }
        Stop();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnMonsterDeath", ItemID));
        m_Shadow?.SetActive(false);
        m_AIPath.canMove = false;
        var animName = SpineConst.GetAnimName(MonsterAnim.Die, m_MonsterId);
        await m_SkeletonAnimation.PlayAndWaitComplete(animName);
    }

    /// <summary>
    /// Graph index used by both the seeker and the nearest-node lookups; subclasses override it to
    /// walk on another graph.
    /// </summary>
    protected virtual int AIGraphMask => 1;
    public string[]  TargetTypes { get; } = new string[] { "Adventurer" };
    GameObject IDamageable.gameObject => gameObject;
}
