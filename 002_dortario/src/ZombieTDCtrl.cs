/*
 * Runs the zombie tower-defence activity: level, kill count and auto-challenge flag live in the
 * shared terrain data, and their setters raise change events only when the value actually changes.
 * Zombies and bosses come from the object pool and are tracked in ZombieList. A boss fight starts
 * in ChallengeBoss and ends in ChallengeBossVictory, which pays rewards and advances the level, or
 * ChallengeBossDefeated, which kills off the bosses and turns auto-challenge off. Dispose resets
 * the per-visit state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.Framework;
using Dortario.PB;
using UnityEngine;

public class ZombieTDCtrl : BaseCtrl
{
    /// <summary>
    /// 活动4僵尸TD数据
    /// </summary>
    public ZombieTDTerrainData ZombieTDTerrainData
    {
        // Read through on every access, so the properties below keep their state in the shared
        // data, not in this object.
        get => GameEntity.DataCtrl.ActivityTerrain.ZombieTD;
    }

    /// <summary>
    /// Held only in memory, and Dispose sets it back to false.
    /// </summary>
    bool m_isChallengeBoss = false;

    /// <summary>
    /// 是否正在攻打boss，当攻打boss时僵尸不再生成
    /// </summary>
    public bool IsChallengingBoss
    {
        get => m_isChallengeBoss;
        set
        {
            if (m_isChallengeBoss != value)
            {
                m_isChallengeBoss = value;
                GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_IsChallengingBossChange");
            }
        }
    }

    public int KillZombieCount
    {
        get => ZombieTDTerrainData.KillZombieCount;
        set
        {
            if (ZombieTDTerrainData.KillZombieCount != value)
            {
                ZombieTDTerrainData.KillZombieCount = value;
                GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_KillZombieCountChange");
            }
        }
    }

    /// <summary>
    /// 是否可以挑战boss，杀死所有僵尸时可以挑战boss
    /// </summary>
    public bool CanChallengeBoss
    {
        get
        {
            Data_ZombieTDLevel levelCfg = ZombieTDCfgHelper.GetLevelCfg(CurLevel);
            // Example: NeedKillZombieCount 30 and 30 kills gives true; extra kills beyond the
            // threshold still count as true.
            return KillZombieCount >= levelCfg.NeedKillZombieCount;
        }
    }

    /// <summary>
    /// 是否可以自动挑战boss
    /// </summary>
    public bool CanAutoChallengeBoss
    {
        get => ZombieTDTerrainData.CanAutoChallengeBoss;
        set
        {
            if (ZombieTDTerrainData.CanAutoChallengeBoss != value)
            {
                ZombieTDTerrainData.CanAutoChallengeBoss = value;
            }
        }
    }

    /// <summary>
    /// 当前关卡ID
    /// </summary>
    public int CurLevel
    {
        get
        {
            // Zero is treated as unset, so this getter writes 1 back as a side effect.
            if (ZombieTDTerrainData.CurLevel == 0)
            {
                ZombieTDTerrainData.CurLevel = 1;
            }

            return ZombieTDTerrainData.CurLevel;
        }
        set
        {
            if (ZombieTDTerrainData.CurLevel != value)
            {
                // Clamps to the configured level count. With 5 levels, winning at level 5 sets 6,
                // which is stored as 5; the event still fires because the check compared against
                // 6.
                ZombieTDTerrainData.CurLevel = Math.Min(value, ZombieTDCfgHelper.GetLevelCfgCount());
                GameEntity.EventCtrl.TriggerEvent("ActivityTerrain_CurLevelChange");
            }
        }
    }
    public List<ZombieBase> ZombieList = new List<ZombieBase>();

    private string m_zombiePrefabPath = "Assets/ResBundles/Prefabs/Character/Zombie.prefab";
    private string m_zombieBossPrefabPath = "Assets/ResBundles/Prefabs/Character/ZombieBoss.prefab";

    public override void InitCtrl()
    {
        // The first level starts with auto-challenge enabled.
        if (CurLevel == 1)
        {
            CanAutoChallengeBoss = true;
        }
    }

    public void Dispose()
    {
        // Kill progress survives leaving only once the boss threshold is reached; otherwise it
        // restarts from zero.
        if (!CanChallengeBoss)
        {
            KillZombieCount = 0;
        }

        // Leaving during an auto-started fight switches auto-challenge off.
        if (CanAutoChallengeBoss && IsChallengingBoss)
        {
            CanAutoChallengeBoss = false;
        }

        IsChallengingBoss = false;
        ZombieList.Clear();
        GameEntity.GameObjectPool.ClearPool(m_zombiePrefabPath);
    }

    public async ETTask CreateZombie(List<Vector3> startEndPoints, List<Vector3> turningPoints)
    {
        // The terrain ID is captured before the await; if the terrain changed while loading, the
        // zombie goes back to the pool instead of being tracked.
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        Zombie zombie = await GameEntity.GameObjectPool.Show<Zombie>(m_zombiePrefabPath);
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            zombie.Init(startEndPoints, turningPoints);
            ZombieList.Add(zombie);
        }
        else
        {
            GameEntity.GameObjectPool.Release(zombie);
        }
    }

    public async ETTask CreateZombieBoss(List<Vector3> startEndPoints, List<Vector3> turningPoints, int bossIndex)
    {
        int tempId = GameEntity.Terrain.CurrentTerrainId;
        ZombieBoss zombie = await GameEntity.GameObjectPool.Show<ZombieBoss>(m_zombieBossPrefabPath);
        if (tempId == GameEntity.Terrain.CurrentTerrainId)
        {
            zombie.Init(startEndPoints, turningPoints, bossIndex);
            ZombieList.Add(zombie);
        }
        else
        {
            GameEntity.GameObjectPool.Release(zombie);
        }
    }

    public void HideZombie(ZombieBase zombie)
    {
        // The zombie is released to the pool even if it was not in the list.
        if (ZombieList.Contains(zombie))
        {
            ZombieList.Remove(zombie);
        }

        GameEntity.GameObjectPool.Release(zombie);
    }

    /// <summary>
    /// 检查是否有炮台可以击杀Boss
    /// </summary>
    /// <returns>true: 有炮台满足 false: 没有炮台满足</returns>
    public bool CheckHaveTowerCanKillBoss()
    {
        Data_ZombieTDLevel zombieTDLevelCfg = ZombieTDCfgHelper.GetLevelCfg(CurLevel);
        // Uses the highest value in BossHpArray, and passes if any unlocked device's Profit
        // reaches it.
        double bossHp = zombieTDLevelCfg.BossHpArray.Max();
        return GameEntity.Device.GetUnlockedDevices().Any(device => device.Profit >= bossHp);
    }

    public void ChallengeBoss()
    {
        IsChallengingBoss = true;
        // The boss-coming window is skipped when another window is already open.
        if (!GameEntity.UICtrl.HasOpenWindow())
        {
            GameEntity.UICtrl.OpenWindow<UIDungeonBossComingWindow>();
        }

        GameEntity.Terrain.AutoGenerateZombieBoss();
    }

    public void ChallengeBossVictory()
    {
        // The event carries the level just cleared, before the increment below.
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("ActivityTerrain_ChallengBossVictory", CurLevel));
        GameEntity.TipCtrl.Tip("ActTerrain_45");
        IsChallengingBoss = false;
        KillZombieCount = 0;
        CanAutoChallengeBoss = true;
        Data_ZombieTDLevel zombieTDLevelCfg = ZombieTDCfgHelper.GetLevelCfg(CurLevel);
        // Rewards are looked up by CurLevel, so they must be granted before CurLevel is
        // incremented.
        BaseRewardItem.CreateByRewardIds(zombieTDLevelCfg.BossRewards, zombieTDLevelCfg.BossRewardCounts).ToList().ForEach(reward => reward.RewardGet());
        CurLevel++;
    }

    public void ChallengeBossDefeated()
    {
        GameEntity.TipCtrl.Tip("ActTerrain_46");
        IsChallengingBoss = false;
        CanAutoChallengeBoss = false;
        // ToList takes a copy first, so the loop is unaffected if ZombieList changes while the
        // death animations start.
        ZombieList.Where(zombie => zombie.IsBoss).ToList().ForEach(zombie => zombie.PlayDeadAnimAndHideSelf());
    }

    public void ClickChallengeBossBtn()
    {
        // During a fight this tips the player and moves the camera to the first boss; if no boss
        // remains, only the tip shows.
        if (IsChallengingBoss)
        {
            GameEntity.TipCtrl.Tip("ActTerrain_47");
            ZombieBase boss = ZombieList.FirstOrDefault(item => item.IsBoss);
            if (boss != null)
            {
                GameEntity.CameraCtrl.SetTargetPos(boss.transform.position, 0.5f);
                return;
            }
        }
        else
        {
            if (CanChallengeBoss)
            {
                ChallengeBoss();
            }
            else
            {
                GameEntity.TipCtrl.Tip("ActTerrain_48");
            }
        }
    }

    public string GetZombieSpinePath(int spineType)
    {
        string spinePath = "";
        // Types 1 to 3 map to asset paths; any other value logs an error and returns an empty
        // string.
        switch (spineType)
        {
            case 1: spinePath = "Assets/ResBundles/Spines/ActitivtyTerrain/Activity5/ZombieBoss/Monster_Act5_ZombieBig_SkeletonData.asset"; break;
            case 2: spinePath = "Assets/ResBundles/Spines/Monsters/Wolf/Gray/Monster_GrayWolf_SkeletonData.asset"; break;
            case 3: spinePath = "Assets/ResBundles/Spines/Monsters/Bear/Leader/Monster_Boss_BearLeader_SkeletonData.asset"; break;
            default: Debug.LogError($"没有spine类型为 {spineType} 的动画文件"); break;
        }
        
        return spinePath;
    }
}
