/*
 * Pooled tower-defence zombie that walks a path with DOTween, converts damage into coins and plays
 * hit and death Spine animations. OnBeginUse finds child Spine components by name and loads the
 * config for the current level, so LevelCfg is valid only after it. StartAutoMove places the
 * zombie at the start, then startAutoMove chains one linear tween per turning point and a last leg
 * to the end point. At the end point the zombie dies and an event reports whether it was a boss.
 * OnEndUse kills the tween and rewinds the path for reuse.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using ET;
using Dortario.Framework;
using UnityEngine;
using Spine.Unity;
using Debug = UnityEngine.Debug;

public abstract class ZombieBase : GameObjectPoolItem
{
    public double Health;
    public bool IsBoss;
    public Data_ZombieTDLevel LevelCfg;
    
    protected float MoveSpeed = 1; //移动速度(m/s)
    /// <summary>
    /// Replaced by the caller's list in StartAutoMove; m_curTurningIndex is the next point to walk
    /// to.
    /// </summary>
    private List<Vector3> m_turningPoints = new List<Vector3>();    //拐点列表
    private Vector3 m_startPos;
    private Vector3 m_endPos;
    private int m_curTurningIndex;
    
    
    protected SkeletonAnimation ZombieSpine;
    protected Tweener MoveTweener;
    protected SkeletonAnimation Tower5HitSpine;
    protected Transform HpBarTarget;
    protected ActZombieBossHpBar_AutoFollow HpBar;
    public abstract ETTask OnDead();
    public abstract void OnHit();
    public bool IsDead => Health <= 0;
    protected override void OnBeginUse()
    {
        base.OnBeginUse();
        ZombieSpine = transform.Find("spineZombie").GetComponent<SkeletonAnimation>();
        Tower5HitSpine = transform.Find("spineTowerHit5").GetComponent<SkeletonAnimation>();
        HpBarTarget = transform.Find("hpBarTarget");
        int curLevel = GameEntity.ZombieTD.CurLevel;
        LevelCfg = ZombieTDCfgHelper.GetLevelCfg(curLevel);
    }
    
    protected override void OnEndUse()
    {
        base.OnEndUse();
        ZombieSpine.state.SetEmptyAnimation(0, 0);
        m_curTurningIndex = 0;
        transform.position = m_startPos;
        MoveTweener?.Kill();
        HpBar.Hide();
    }
    
    public virtual void TakeDamage(double damage, int towerIndex)
    {
        // Coins equal damage capped at remaining health, so with 30 health a 50 hit pays 30 coins.
        // Health itself can go below zero.
        double addCoin = Math.Min(damage, Health);
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, addCoin);
        GameEntity.EffectCtrl.Play(EffectEnum.CoinsBlast,transform.position);
        ShowProps(addCoin).Coroutine();
        async ETTask ShowProps(double addCoin)
        {
            // The terrain id is captured before the popup loads; a changed id means the scene
            // switched, so the popup is hidden instead of shown.
            int temp = GameEntity.Terrain.CurrentTerrainId;
            PropsChangeItem_AutoFollow item123 = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>(
                "Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab",null,1f,default,transform.position+Vector3.up*1f);
            if (temp != GameEntity.Terrain.CurrentTerrainId)
            {
                Debug.LogWarning($"场景发生变化！{temp}→{GameEntity.Terrain.CurrentTerrainId}");
                item123.Hide();
                return;
            }
             
            item123.OnShow(true,GamePropCfgHelper.GetPropsIconPath(1),addCoin);
        }
        Health -= damage;
        playHitAnim(towerIndex);
    }

    public virtual void NotAutoTakeDamage(double damage, int towerIndex)
    {
        Health -= damage;
        playHitAnim(towerIndex);
    }

    public void StartAutoMove(List<Vector3> startEndPoints , List<Vector3> turningPoints)
    {
        m_startPos = startEndPoints[0];
        m_endPos = startEndPoints[1];
        m_turningPoints = turningPoints;
        setZombieDir(true);
        transform.position = m_startPos;
        startAutoMove();
        ZombieSpine.Play("walk",1,true);
    }

    public void PlayDeadAnimAndHideSelf()
    {
        // Zero health makes IsDead true before the die animation finishes.
        Health = 0;
        MoveTweener?.Kill();
        ZombieSpine.Play("die",0,false).OnComplete(t =>
        {
            GameEntity.ZombieTD.HideZombie(this);
        });
    }

    protected async ETTask CreateHpBar()
    {
        var hpBar = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActZombieBossHpBar_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/ActZombieBossHpBar.prefab",HpBarTarget);
        HpBar = hpBar;
    }

    private void startAutoMove()
    {
        // With no turning points no tween starts, and the zombie stays at the start position.
        if (m_curTurningIndex < m_turningPoints.Count)
        {
            Vector2 targetPos = m_turningPoints[m_curTurningIndex];
            float duration = getMoveDuration(targetPos);
            // The zombie faces left when the target x is at or left of zero.
            setZombieDir(targetPos.x <= 0);
            MoveTweener = transform.DOMove(targetPos,duration).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (m_curTurningIndex < m_turningPoints.Count-1)
                {
                    m_curTurningIndex++;
                    startAutoMove();
                }
                else
                {
                    float lastDuration = getMoveDuration(m_endPos);
                    MoveTweener = transform.DOMove(m_endPos,lastDuration).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        PlayDeadAnimAndHideSelf();
                        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActivityTerrain_ZombieToEndPoint",IsBoss));
                    });
                }
            });
        }
    }
    
    
    private void setZombieDir(bool isLeft)
    {
        ZombieSpine.transform.SetLocalScaleX(isLeft ? -1 : 1);
    }
    
    private float getMoveDuration(Vector2 targetPos)
    {
        // Duration is computed once per leg from the current XY distance, so 6 units at speed 2
        // gives 3 s. A MoveSpeed change applies from the next leg.
        return Vector2.Distance(transform.position,targetPos)/MoveSpeed;
    }

    private void playHitAnim(int attackTowerIndex)
    {
        // Only tower index 5 has a hit effect.
        if (attackTowerIndex == 5)
        {
            Tower5HitSpine.Play("start",0,false);
        }
    }
}
