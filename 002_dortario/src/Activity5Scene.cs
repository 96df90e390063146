/*
 * Sets up an activity scene once its terrain has loaded. It hides the laser door once any device
 * is unlocked, and it creates a level info widget that follows LevelInfoTarget, then refreshes it.
 * Each zombie under ZombieArea gets a random skin, a random facing and an endless wander loop.
 * Later events repeat the door and level-info updates and play the upgrade spine after a boss
 * victory. The wandering chains DOTween sequences, and each finished sequence schedules the next
 * one by calling wanderZombie again.
 */
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;

public class Activity5Scene : MonoEventBinder
{
    public Transform LaserDoor;
    public Transform LevelInfoTarget;
    public SkeletonAnimation LevelUpgradeSpine;
    public Transform ZombieArea;
    public Collider2D NoWalkArea;
    public Collider2D CanWalkArea;
    
    /// <summary>
    /// Created on the first updateLevelInfo call and reused on every later refresh.
    /// </summary>
    private ActZombieTDLevelInfo_AutoFollow m_levelInfo;
    
    [EventBinding("LoadTerrain_OnLoadDone")]
    private void onTerrainLoadDone(BaseEventArgs args)
    {
        initScene().Coroutine();
    }

    private async ETTask initScene()
    {
        updateLaserDoorShow();
        // Started with Coroutine() rather than awaited, so the zombies are set up while the widget
        // prefab is still loading.
        updateLevelInfo().Coroutine();
        initZombieArea();
    }

    private void updateLaserDoorShow()
    {
        bool deviceUnlock = GameEntity.Device.GetUnlockedDevices().Any();
        LaserDoor.SetActive(!deviceUnlock);
    }

    private async ETTask updateLevelInfo()
    {
        if (m_levelInfo == null)
        {
            var levelInfo = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<ActZombieTDLevelInfo_AutoFollow>("Assets/ResBundles/Prefabs/AutoFollow/ActZombieTDLevelInfo.prefab", LevelInfoTarget,  float.PositiveInfinity, new Vector3(0, 0, 0), new Vector3(0, 0, 0), "Default");
            m_levelInfo = levelInfo;
        }
        m_levelInfo.UpdateLevelInfo();
        m_levelInfo.UpdateZombieReward();
    }

    private void initZombieArea()
    {
        for (int i = 0; i < ZombieArea.childCount; i++)
        {
            var skeletonAnimation = ZombieArea.GetChild(i).GetComponent<SkeletonAnimation>();
            var skins = skeletonAnimation.skeleton.Data.Skins.Select(skin => skin.Name).ToArray();
            // Unity's int Random.Range excludes the max and here starts at 1, so the first skin in
            // the data is never picked; with 4 skins the index is 1, 2 or 3.
            var randomIndex = UnityEngine.Random.Range(1, skins.Length);
            skeletonAnimation.skeleton.SetSkin(skins[randomIndex]);
            skeletonAnimation.Play("idle", isLoop: true);
            // Flipping local X scale to -1 or 1 mirrors the zombie, giving each one a random
            // starting facing.
            skeletonAnimation.transform.SetLocalScaleX(UnityEngine.Random.value > 0.5 ? -1 : 1);
            wanderZombie(skeletonAnimation);
        }
    }

    /// <summary>
    /// Each call builds one sequence. It waits 3 to 7 whole seconds (the int range excludes 8) and
    /// picks a target 0.5 to 2 units left or right. A rejected target only waits and then retries;
    /// an accepted one walks there and then recurses, so the loop never stops.
    /// </summary>
    private void wanderZombie(SkeletonAnimation zombie)
    {
        var wait = UnityEngine.Random.Range(3, 8);
        var speed = 1f;
        var sequence = DOTween.Sequence();
        sequence.AppendInterval(wait);
        var direction = UnityEngine.Random.value > 0.5 ? -1 : 1;
        var targetPos = (Vector2)(zombie.transform.position 
                        + new Vector3(direction * UnityEngine.Random.Range(0.5f, 2f), 0));
        
        // Both tests use the colliders' axis-aligned bounds boxes, not their exact shapes.
        if (!canWalk(targetPos) || isInNoWalkArea(targetPos))
        {
            sequence.AppendCallback(()=>wanderZombie(zombie));
            return;
        }
        
        sequence.Append(zombie.transform.DOMove(targetPos, getSpeed()).SetEase(Ease.Linear)
            .OnPlay(() =>
            {
                // OnPlay fires after the wait interval, when the walk starts, so the facing and
                // walk animation change only as the zombie starts to move.
                zombie.transform.SetLocalScaleX(direction);
                zombie.Play("walk", isLoop: true);
            })
            .OnComplete(() =>
            {
                zombie.Play("idle", isLoop: true);
            })
        );
        sequence.AppendCallback(()=>wanderZombie(zombie));
        return;

        // Gives the tween duration in seconds as distance over speed: 1.5 units at speed 1 lasts
        // 1.5 s. It is read when the tween is built, before the wait.
        float getSpeed()
        {
            return Vector2.Distance(zombie.transform.position, targetPos) / speed;
        }
    }

    private bool isInNoWalkArea(Vector2 position)
    {
        return NoWalkArea.bounds.Contains(position);
    }

    private bool canWalk(Vector2 position)
    {
        return CanWalkArea.bounds.Contains(position);
    }

    [EventBinding("Event_OnDeviceBuild")]
    private void onDeviceBuild(BaseEventArgs args)
    {
        updateLaserDoorShow();
    }
    
    [EventBinding("ActivityTerrain_CurLevelChange")]
    private void onCurLevelChange(BaseEventArgs args)
    {
        updateLevelInfo().Coroutine();
    }
    
    [EventBinding("ActivityTerrain_ChallengBossVictory")]
    private void onChallengeBossVictory(BaseEventArgs args)
    {
        LevelUpgradeSpine.Play("start", isLoop: false);
    }
}
