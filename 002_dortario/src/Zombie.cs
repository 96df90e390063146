/*
 * Runs a pooled tower-defence zombie. Init sets health, speed and a random skin from LevelCfg and
 * starts its path, while the HP bar is built in the background. Both damage paths update the bar
 * and then send the zombie to OnHit or OnDead. OnDead adds score, shows a score popup and hides
 * the zombie after the die animation finishes.
 */
using DG.Tweening;
using ET;
using Dortario.Framework;
using System.Collections.Generic;
using UnityEngine;

public class Zombie : ZombieBase
{
    string m_showHpBarTimerKey;

    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        // The key is unique per instance so zombies do not replace each other's hide timers.
        m_showHpBarTimerKey = "showHpBarTimer" + GetInstanceID();
    }
    protected override void OnEndUse()
    {
        base.OnEndUse();
        // Removes any pending hide timer so it cannot fire on a zombie that is back in the pool.
        GameEntity.TimerCtrl.RemoveTimerByKey(m_showHpBarTimerKey);
    }

    public void Init(List<Vector3> startEndPoints, List<Vector3> turningPoints)
    {
        IsBoss = false;
        Health = LevelCfg.ZombieHp;
        InitHpBar().Coroutine();
        MoveSpeed = LevelCfg.ZombieMoveSpeed;
        var skinArr = LevelCfg.ZombieSkinArray;
        // Unity's integer Range excludes the maximum, so the index runs from 1 to Length - 1 and
        // entry 0 is never picked.
        int randomSkinIndex = UnityEngine.Random.Range(1, skinArr.Length);
        ZombieSpine.skeleton.SetSkin(skinArr[randomSkinIndex]);
        StartAutoMove(startEndPoints, turningPoints);
    }

    private async ETTask InitHpBar()
    {
        await CreateHpBar();
        HpBar.SetBossIconShow(false);
        HpBar.SetActive(false);
        updateHpBar();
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
    }
    public override void OnHit()
    {
        showHpBar();
        ZombieSpine.Play("hit", 0, false);
    }

    public override async ETTask OnDead()
    {
        MoveTweener?.Kill();
        ZombieSpine.state.SetEmptyAnimation(1, 0);

        var zombieScore = LevelCfg.ZombieScore;
        GameEntity.ActivityTerrain.AddMilestoneScore(zombieScore);
        var tempId = GameEntity.Terrain.CurrentTerrainId;
        var startPos = transform.position + Vector3.up * 2;
        var bonusUI = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab", null, 1, default, startPos);
        // The terrain id is compared across the await. If the scene changed meanwhile, the
        // milestone score is already added, but the popup is hidden and no kill is counted.
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            Debug.LogWarning($"场景发生变化！{tempId}→{GameEntity.Terrain.CurrentTerrainId}");
            bonusUI.Hide();
            return;
        }

        bonusUI.OnShow(true, ActivityTerrainCfgHelper.GetMilestonePointIconPath(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId), zombieScore);
        GameEntity.ZombieTD.KillZombieCount += 1;
        ZombieSpine.Play("die", 0, false).OnComplete(onComplete);
    }

    private void onComplete(Spine.TrackEntry t)
    {
        GameEntity.ZombieTD.HideZombie(this);
        GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_ZombieDead");
    }

    private void updateHpBar()
    {
        if (HpBar == null) return;
        double hpLv1 = LevelCfg.ZombieHp;
        // Ratio against the configured full health, e.g. 30 of 120 gives 0.25.
        HpBar.UpdateHpBar((float)(Health / hpLv1));
    }
    private void showHpBar()
    {
        if (HpBar == null) return;
        HpBar.SetActive(true);
        // The timer is replaced on each hit, so the bar hides ZombieShowHpBarTime after the latest
        // hit.
        GameEntity.TimerCtrl.RemoveTimerByKey(m_showHpBarTimerKey);
        GameEntity.TimerCtrl.AddTimer(m_showHpBarTimerKey, ZombieTDCfgHelper.Const.ZombieShowHpBarTime, 1, () =>
        {
            HpBar.SetActive(false);
        });
    }
}
