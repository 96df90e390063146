/*
 * Boss zombie that takes its health, speed and Spine asset from per-boss config arrays indexed by
 * bossIndex. It keeps a health bar in step with damage and speeds up to a run-away speed when no
 * damage arrives for a configured wait. Init must follow OnBeginUse because it reads LevelCfg.
 */
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;

public class ZombieBoss : ZombieBase
{
    private string m_runAwayTimerKey;
    private int m_bossIndex;
    Spine.Unity.SkeletonAnimation m_upgradeSpine;
    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        // The instance id makes the timer key unique per boss, so bosses do not share a timer.
        m_runAwayTimerKey = "runAwayTimerKey" + GetInstanceID();
        m_upgradeSpine = transform.Find("spineUpgrade").GetComponent<Spine.Unity.SkeletonAnimation>();
        m_upgradeSpine.Play("start",0,false);
    }

    protected override void OnEndUse()
    {
        base.OnEndUse();
        GameEntity.TimerCtrl.RemoveTimerByKey(m_runAwayTimerKey,false);
    }

    public void Init(List<Vector3> startEndPoints , List<Vector3> turningPoints,int bossIndex)
    {
        IsBoss = true;
        m_bossIndex = bossIndex;
        Health = LevelCfg.BossHpArray[bossIndex];
        // The bar loads asynchronously, and updateHpBar skips while HpBar is still null. The first
        // update after loading shows current health.
        InitHpBar().Coroutine();
        async ETTask InitHpBar()
        {
            await CreateHpBar();
            HpBar.SetBossIconShow(true);
            updateHpBar();
        }
        MoveSpeed = LevelCfg.BossMoveSpeedArray[bossIndex];
        string zombieSpinePath = GameEntity.ZombieTD.GetZombieSpinePath(LevelCfg.BossSpineTypeArray[bossIndex]);
        string skinName = LevelCfg.BossSkinArray[bossIndex];
        ZombieSpine.SetDataAsset(zombieSpinePath,skinName);
        StartAutoMove(startEndPoints, turningPoints);
    }
    
    public override void TakeDamage(double damage, int towerIndex)
    {
        base.TakeDamage(damage, towerIndex);
        updateHpBar();
        if (IsDead)
        {
            OnDead().Coroutine();
        }
        else
        {
            OnHit();
        }
        checkCanRunAway();
    }
    
    public override void NotAutoTakeDamage(double damage, int towerIndex)
    {
        base.NotAutoTakeDamage(damage, towerIndex);
        updateHpBar();
        if (IsDead)
        {
            OnDead().Coroutine();
        }
        else
        {
            OnHit();
        }
        checkCanRunAway();
    }
    
    public override void OnHit()
    {
        ZombieSpine.Play("hit",0,false);
    }

    public override async ETTask OnDead()
    {
        MoveTweener?.Kill();
        // Clears the walk animation on track 1 so only die plays on track 0; the boss-dead event
        // fires once the die animation completes.
        ZombieSpine.state.SetEmptyAnimation(1,0);
        ZombieSpine.Play("die",0,false).OnComplete(t =>
        {
            GameEntity.ZombieTD.HideZombie(this);
            GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_ZombieBossDead");
        });
    }
    
    private void updateHpBar()
    {
        if (HpBar == null) return;
        double totalHealth = LevelCfg.BossHpArray[m_bossIndex];
        // The bar shows a fraction of config health: 250 of 1000 gives 0.25.
        HpBar.UpdateHpBar((float)(Health/totalHealth));
    }

    private void checkCanRunAway()
    {
        // Every hit restarts the timer, so the speed-up happens only after BossRunAwayWaitTime
        // passes with no damage. The new speed takes effect from the next path leg.
        GameEntity.TimerCtrl.RemoveTimerByKey(m_runAwayTimerKey,false);
        GameEntity.TimerCtrl.AddTimer(m_runAwayTimerKey,ZombieTDCfgHelper.Const.BossRunAwayWaitTime,1,() =>
        {
            MoveSpeed = ZombieTDCfgHelper.Const.BossRunAwaySpeed;
        });
    }
    
    
    
}
