/*
 * Runs one tower in the zombie tower-defence mode on top of the autonomy module. Once spawning
 * finishes it resets its per-cycle state, subscribes to harvest-click and automatic events, and
 * scales the range sprite to its attack range. Produce loads a bullet. Fire damages the chosen
 * zombie immediately, while CheckAndAttackZombie applies damage through NotAutoTakeDamage and
 * holds a coin reward until a harvest click pays it out and flies an icon. Targeting prefers a
 * boss in range during a boss challenge and otherwise takes the first zombie in range in list
 * order. IsHarvested is cleared while attacking and set again by Fire, the click or automatic
 * activation.
 */
using UnityEngine;

public class TowerDefenceModule : AutonomyModule
{
    public bool HaveBullet;         // 是否有子弹
    public bool CanFire;            // 是否可以开炮（发射子弹堆音效）
    public ZombieBase CurAttackZombie;  // 当前攻击的僵尸

    /// <summary>
    /// Compared against world-space distance, and also used to size the range sprite.
    /// </summary>
    private double m_attackRange = ZombieTDCfgHelper.Const.TowerAttackRange;
    /// <summary>
    /// -1 means no reward is pending. CheckAndAttackZombie sets it, onClickHarvest pays it, and
    /// flyItem resets it.
    /// </summary>
    private double m_addCoin = -1;
    private SpriteRenderer m_attackRangeSprite;

    public override void OnObjectSpawn()
    {
        base.OnObjectSpawn();

        // Initialization is deferred until the spawn-finished callback rather than done here.
        OnObjectSpawnFinish += initModule;
    }

    private void initModule()
    {
        clearDate();

        GameEntity.EventCtrl.AddListener("Event_OnClickHarvest", onClickHarvest);
        GameEntity.EventCtrl.AddListener("Manager_ActiveAutomatic", onActiveAutomatic);

        m_attackRangeSprite = m_OtherPartsOfSkin.Find("AttackRange").GetComponent<SpriteRenderer>();
        // The sprite is assumed to be a circle. With a range of 3 and a sprite width of 2, the
        // scale is 6/2 = 3.
        float targetDiameter = (float)m_attackRange * 2;   // 目标最终直径
        float spriteOriginalWidth = m_attackRangeSprite.sprite.bounds.size.x; // 计算原始Sprite的宽度
        float scaleFactor = targetDiameter / spriteOriginalWidth; // 计算缩放比例，直接用目标直径除以原始宽度（假设Sprite是正圆形，无论直径还是宽度都相等）
        m_attackRangeSprite.transform.localScale = new Vector2(scaleFactor, scaleFactor);
    }

    public override void OnObjectDespawn()
    {
        base.OnObjectDespawn();

        clearDate();

        GameEntity.EventCtrl.RemoveListener("Event_OnClickHarvest", onClickHarvest);
        GameEntity.EventCtrl.RemoveListener("Manager_ActiveAutomatic", onActiveAutomatic);
    }

    public void Produce()
    {
        m_CurrentDeviceBar.SetProgressColor(ColorUtils.HexToColor("13A348"));
        // CanFire stays false until a harvest click, while HaveBullet marks the loaded shot.
        CanFire = false;
        HaveBullet = true;
        m_DongHuaable?.Play(Owner.ProcessingDuration, this);
        m_CurrentDeviceBar.DOAround(Owner.ProcessingDuration);
    }

    public void Fire()
    {
        // Cleared for the attack and set back at the end whether or not a target was found.
        IsHarvested = false;
        CurAttackZombie = getAttackZombie();
        if (CurAttackZombie != null && !CurAttackZombie.IsDead)
        {
            m_DongHuaable?.PreGenerateProduct(this);
            var deviceCfg = DeviceCfgHelper.GetDeviceCfg(this.DeviceId);
            int towerIndex = deviceCfg.DeviceIndex;
            // Damage equals Owner.Profit, tagged with this tower's configured device index.
            CurAttackZombie.TakeDamage(Owner.Profit, towerIndex);
            HaveBullet = false;
        }
        else
        {
            // With no target in range the bullet is kept and the bar changes colour.
            m_CurrentDeviceBar.SetProgressColor(ColorUtils.HexToColor("199EDC"));
            HaveBullet = true;
        }
        IsHarvested = true;
    }

    public void CheckAndAttackZombie()
    {
        // Unlike Fire, this leaves IsHarvested false until onClickHarvest or onActiveAutomatic
        // sets it.
        IsHarvested = false;
        CurAttackZombie = getAttackZombie();
        if (CurAttackZombie != null && !CurAttackZombie.IsDead)
        {
            m_CurrentDeviceBar.SetProgressEmpty();
            m_DongHuaable?.PreGenerateProduct(this);

            // The reward is capped at the zombie's remaining health: a profit of 50 against 30
            // health gives 30.
            m_addCoin = System.Math.Min(Owner.Profit, CurAttackZombie.Health);
            var deviceCfg = DeviceCfgHelper.GetDeviceCfg(this.DeviceId);
            int towerIndex = deviceCfg.DeviceIndex;
            CurAttackZombie.NotAutoTakeDamage(Owner.Profit, towerIndex);

            m_CurrentDeviceBar.SetHarvestText(m_addCoin);
            m_CurrentDeviceBar.ActiveButton(true);

            HaveBullet = false;
        }
        else
        {
            m_CurrentDeviceBar.SetProgressColor(Color.red);
            HaveBullet = true;
        }
    }

    public void SetShowAttackRange(bool isShow)
    {
        this.m_attackRangeSprite.gameObject.SetActive(isShow);
    }

    #region -PrivateMethods-
    private ZombieBase getAttackZombie()
    {
        // The boss check runs only during a boss challenge. If no boss is in range it falls back
        // to the general scan, which can still return a boss.
        if (GameEntity.ZombieTD.IsChallengingBoss)
        {
            ZombieBase bossZombie = GetFirstBossInAttackRange();
            if (bossZombie != null)
                return bossZombie;
        }
        for (int i = 0; i < GameEntity.ZombieTD.ZombieList.Count; i++)
        {
            ZombieBase zombie = GameEntity.ZombieTD.ZombieList[i];
            if (isInAttackRange(zombie))
            {
                return zombie;
            }
        }
        return null;
    }

    private bool isInAttackRange(ZombieBase zombie)
    {
        float dist = Vector2.Distance(Owner.Position, zombie.transform.position);
        // The comparison is strict, so a zombie at exactly the range distance is not attacked.
        return dist < m_attackRange;
    }

    private ZombieBase GetFirstBossInAttackRange()
    {
        for (int i = 0; i < GameEntity.ZombieTD.ZombieList.Count; i++)
        {
            var zombie = GameEntity.ZombieTD.ZombieList[i];
            if (isInAttackRange(zombie) && zombie.IsBoss)
            {
                return zombie;
            }
        }

        return null;
    }

    #region events
    private void onClickHarvest(Dortario.Framework.BaseEventArgs eventArgs)
    {
        var args = eventArgs as Dortario.Framework.EventArgsOne<int>;
        // Only clicks for this tower's device are handled.
        if (args == null || args.param1 != this.DeviceId)
        {
            return;
        }
        // Coins are paid only when a reward is pending, but CanFire and IsHarvested are set either
        // way.
        if (m_addCoin > 0)
        {
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, m_addCoin);
            flyItem().Coroutine();
        }
        CanFire = true;
        IsHarvested = true;
    }

    private void onActiveAutomatic(Dortario.Framework.BaseEventArgs eventArgs)
    {
        Dortario.Framework.EventArgsOne<int> args = eventArgs as Dortario.Framework.EventArgsOne<int>;
        if (args == null)
        {
            return;
        }
        // The event carries a manager id, which is mapped to its device before comparing.
        if (ManagerCfgHelper.GetDeviceId(args.param1) != DeviceId)
        {
            return;
        }
        IsHarvested = true;
    }

    private async ET.ETTask flyItem()
    {
        // If the terrain changes during the load, the icon is hidden and m_addCoin is not reset.
        var terrain = GameEntity.Terrain.CurrentTerrainId;
        PropsChangeItem_AutoFollow f = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<PropsChangeItem_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/PropsChangeItem.prefab", null,
            leastTime: 1f,
            followPos: Owner.Position + Vector2.up * 3.5f);
        if (terrain != GameEntity.Terrain.CurrentTerrainId)
        {
            Debug.LogWarning($"场景发生变化！{terrain}→{GameEntity.Terrain.CurrentTerrainId}");
            f.Hide();
            return;
        }
        f.OnShow(true, GamePropCfgHelper.GetPropsIconPath((int)PropsIdEnum.Coin), m_addCoin);
        // Reset only after the icon is shown, because OnShow reads the amount first.
        m_addCoin = -1;
    }
    #endregion

    private void clearDate()
    {
        // Clears all per-attack state. It runs on init and on despawn so that a pooled tower
        // starts fresh.
        HaveBullet = false;
        CanFire = false;
        CurAttackZombie = null;
        m_addCoin = -1;
    }
    #endregion
}
