/*
 * Spawns pooled projectile objects described by bullet configuration and starts them moving, with
 * every speed and duration scaled by the battle speed. CreateBullet and CreateExplosiveFireball
 * look up the config, await a pooled instance, attach or reuse its Bullet component and hand
 * position, callback, hit effect and speed to OnShow. CreateMushroomBall drops a pooled object
 * onto a point and resolves the hit itself when the tween ends. The extension methods resolve a
 * bullet id from equipment config and discard the result if the terrain changed during the await.
 */
using System;
using ET;
using UnityEngine;
using DG.Tweening;
using Dortario.Framework;

public class BulletCtrl : BaseCtrl
{
    /// <summary>
    /// Returns null when no config exists for bulletId; otherwise the bullet speed is config Speed
    /// times BattleSpeed, e.g. 5 × 2 = 10.
    /// </summary>
    public async ETTask<Bullet> CreateBullet(int bulletId, Vector2 spawnPosition, Transform target, Action onHit)
    {
        Data_Bullet bulletCfg = BulletCfgHelper.GetBulletCfg(bulletId);
        if (bulletCfg == null)
        {
            return null;
        }
        string path = bulletCfg.PrefabPath;
        var item = await GameEntity.GameObjectPool.Show(path);
        // A pooled object that was shown before may already carry a Bullet, so the existing
        // component is reused instead of adding a second one.
        Bullet bullet = item.GetOrAddComponent<Bullet>();
        bullet.OnShow(spawnPosition, target, onHit, bulletCfg.HitEffect,
            bulletCfg.Speed * GameEntity.Battle.BattleSpeed);
        return bullet;
    }

    /// <summary>
    /// Works like CreateBullet but with the fixed config id 7 and the OnShow overload that takes no
    /// target transform.
    /// </summary>
    public async ETTask<Bullet> CreateExplosiveFireball(Vector2 spawnPosition, Action onHit)
    {
        Data_Bullet bulletCfg = BulletCfgHelper.GetBulletCfg(7);
        if (bulletCfg == null)
        {
            return null;
        }
        string path = bulletCfg.PrefabPath;
        var item = await GameEntity.GameObjectPool.Show(path);
        Bullet bullet = item.GetOrAddComponent<Bullet>();
        bullet.OnShow(spawnPosition, onHit, bulletCfg.HitEffect, bulletCfg.Speed * GameEntity.Battle.BattleSpeed);
        return bullet;
    }
    
    /// <summary>
    /// Returns nothing and completes once the object is spawned; the hit callback fires later, from
    /// the tween's completion handler.
    /// </summary>
    public async ETTask CreateMushroomBall(Vector2 targetPosition, Action onHit)
    {
        Data_Bullet bulletCfg = BulletCfgHelper.GetBulletCfg(10);
        if (bulletCfg == null)
        {
            return;
        }

        // Both delays shrink with battle speed: at BattleSpeed 2 it waits 0.125 s, then the drop
        // tween takes 0.25 s.
        await new WaitForSeconds(0.25f / GameEntity.Battle.BattleSpeed);
        string path = bulletCfg.PrefabPath;
        var go = await GameEntity.GameObjectPool.Show(path);
        // Starts 2 units above the target so the tween reads as a fall straight down.
        go.transform.position = new Vector2(targetPosition.x, targetPosition.y + 2);
        // On completion the callback runs first, then the effect plays, then the object goes back
        // to the pool, so nothing may touch it afterwards.
        go.transform.DOMove(targetPosition, 0.5f / GameEntity.Battle.BattleSpeed).OnComplete(() =>
        {
            onHit?.Invoke();
            GameEntity.EffectCtrl.Play(bulletCfg.HitEffect, targetPosition);
            GameEntity.GameObjectPool.Release(go);
        });
    }
}

public static class BulletCtrlExtensions
{
    public static async ETTask<Bullet> CreateBulletByEquipId(this BulletCtrl ctrl, int equipId, Vector2 spawnPosition, Transform target, Action onHit)
    {
        if (EquipCfgHelper.GetEquipCfg(equipId) == null)
        {
            Debug.LogError($"创建子弹失败：找不到Id：{equipId}的装备配置");
            return null;
        }

        var bulletId = EquipCfgHelper.GetEquipCfg(equipId).BulletId;
        // Terrain id is captured before the await so a terrain switch during pool loading can be
        // detected.
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        var bullet = await ctrl.CreateBullet(bulletId, spawnPosition, target, onHit);
        // When the terrain changed meanwhile, the new bullet is returned to the pool and the
        // caller gets null instead of a bullet on stale terrain.
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            GameEntity.GameObjectPool.Release(bullet);
            return null;
        }

        return bullet;
    }
    
    public static async ETTask<Bullet> CreateBulletByBaseEquipId(this BulletCtrl ctrl, int baseEquipId,
        Vector2 spawnPosition, Transform target, Action onHit)
    {
        var bulletId = BaseEquipCfgHelper.GetEquipCfg(baseEquipId).BulletId();
        // Same terrain guard as CreateBulletByEquipId, but with the bullet id taken from the base
        // equipment config.
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        var bullet = await ctrl.CreateBullet(bulletId, spawnPosition, target, onHit);
        if (tempId != GameEntity.Terrain.CurrentTerrainId)
        {
            GameEntity.GameObjectPool.Release(bullet);
            return null;
        }

        return bullet;
    }
}
