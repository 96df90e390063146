/*
 * Finds, faces and damages enemies for a damageable owner, and limits how often it may attack.
 * After spawn, Init waits for SetOwner, fetches the range sensor and body collider, starts the
 * attack cooldown and registers the module with GameEntity.Combat; despawn unregisters it. Pulse
 * sizes the sensor to the alert or attack range and reports the nearest living, attackable enemy
 * among the owner's target types. Attack and ForceAttack face the target and play an attack
 * animation whose callback deals damage directly or through a bullet. They then restart the
 * cooldown.
 */
using System.Collections.Generic;
using ET;
using Micosmo.SensorToolkit;
using UnityEngine;
using Collider2D = UnityEngine.Collider2D;

public class CombatModule : ModuleBase
{
    public IDamageable Owner { get; private set; }

    public int CombatId;

    /// <summary>
    /// Game time from which the next attack is allowed; CanAttack compares it with Time.time.
    /// </summary>
    private float m_AttackTimer;

    private RangeSensor2D m_Sensor { get; set; }

    public bool CanAttack => m_AttackTimer <= Time.time;

    /// <summary>
    /// Attackability is the enabled state of the owner's Collider2D, fetched lazily from the
    /// owner's own object when not cached; with no owner it reads false and writes are ignored.
    /// </summary>
    public bool CanBeAttacked
    {
        get
        {
            if (Owner == null) return false;
            
            if (m_Collider2D == null) m_Collider2D = Owner.gameObject.GetComponent<Collider2D>();
            return m_Collider2D.enabled;
        }
        set
        {
            if (Owner == null) return;
            
            if (m_Collider2D == null) m_Collider2D = Owner.gameObject.GetComponent<Collider2D>();
            m_Collider2D.enabled = value;
        }
    }

    public int CurrentWeaponId { get; set; }

    private Collider2D m_Collider2D { get; set; }

    private Dictionary<CombatModule, float> m_CachedCombatDictionary = new();

    public override void OnObjectSpawn()
    {
        base.OnObjectSpawn();
        Init().Coroutine();
    }

    public override void OnObjectDespawn()
    {
        Owner = null;
        m_AttackTimer = 0;
        CurrentWeaponId = 0;
        GameEntity.Combat.UnRegister(this);
        base.OnObjectDespawn();
    }

    public override ModuleBase SetOwner(GameObject owner)
    {
        Owner = owner.GetComponent<IDamageable>();
        return base.SetOwner(owner);
    }

    public bool Pulse(bool isAlert, out CombatModule enemyCombatModule)
    {
        enemyCombatModule = null;
        if (m_Sensor == null || Owner == null)
        {
            return false;
        }

        // Alert pulses search out to AlertRange and other pulses to AttackRange, so the same
        // sensor serves both spotting and striking.
        m_Sensor.Capsule.Radius = isAlert ? Owner.AlertRange : Owner.AttackRange;
        m_Sensor.Pulse();

        // The dictionary is a reused field cleared on each pulse, so candidates from an earlier
        // pulse never carry over.
        var temp = m_CachedCombatDictionary;
        temp.Clear();
        foreach (var type in Owner.TargetTypes)
        {
            // Each TargetTypes entry is a type name resolved with System.Type.GetType; the nearest
            // match counts only if it is a CharacterBase or Dragon that carries a CombatModule.
            switch (m_Sensor.GetNearestComponent(System.Type.GetType(type)))
            {
                case CharacterBase character when character.TryGetModule(out CombatModule combatModule):
                    temp.Add(combatModule, Vector2.Distance(Owner.gameObject.transform.position, combatModule.Owner.gameObject.transform.position));
                    break;
                case Dragon dragon when dragon.TryGetModule(out CombatModule combatModule):
                {
                    var distance = Vector2.Distance(Owner.gameObject.transform.position, combatModule.Owner.gameObject.transform.position);
                    temp.Add(combatModule, distance);
                    break;
                }
            }
        }

        if (temp.Count == 0) return false;

        enemyCombatModule = null;
        var minDistance = float.MaxValue;
        var tempSwitch = true;
        // The first entry is always taken, and after that only strictly smaller distances replace
        // it; with distances 4.0 then 2.5, the 2.5 entry wins, and on a tie the earlier entry
        // stays.
        foreach (var kv in temp)
        {
            if (!tempSwitch && (!(kv.Value < minDistance))) continue;
            minDistance = kv.Value;
            enemyCombatModule = kv.Key;
            tempSwitch = false;
        }

        // The nearest candidate is still returned through the out parameter when it is dead or not
        // attackable, but the result is then false.
        return enemyCombatModule is { Owner: { Health: > 0 }, CanBeAttacked: true };
    }
    
    public bool Pulse(bool isAlert)
    {
        return Pulse(isAlert, out var _);
    }

    public async ETTask ForceAttack(CombatModule target)
    {
        // 面向攻击对象
        Owner.gameObject.GetComponent<CharacterBase>().FaceTo(target.Owner.gameObject.transform);
        // This path does no pulse, and the given target is the one that is faced, shot at and
        // damaged.
        await Owner.PlayAttackAnimationAnyway(() =>
        {
            if (Owner == null) return;
            if (!Owner.NeedBullet)
            {
                CreateDamage();
                return;
            }
            
            // 生成子弹
            GameEntity.Bullet.CreateBulletByEquipId(CurrentWeaponId, Owner.BulletFirePosition, target.Owner.HitTrans, CreateDamage).Coroutine();
        });

        // The cooldown restarts only if the owner survived the awaited animation; finishing at
        // time 10 with an AttackInterval of 1.5 allows the next attack at 11.5.
        if (Owner!= null) m_AttackTimer = Time.time + Owner.AttackInterval;
        return;

        void CreateDamage()
        {
            if (Owner == null || target?.Owner == null)
                return;
            
            // Damage is the attacker's Attack minus the target's Defense, so an Attack of 30
            // against a Defense of 12 passes 18 to OnHit.
            var damage = Owner.Attack - target.Owner.Defense;
            target.Owner.OnHit(damage, this);
        }
    }

    public async ETTask Attack(CombatModule enemy = null)
    {
        // With no enemy given, an attack-range pulse must find one, or the method returns without
        // animating; a given enemy is used without a pulse here.
        if (enemy == null && !Pulse(false, out enemy)) return;
        
        // 面向攻击对象
        Owner.gameObject.GetComponent<CharacterBase>().FaceTo(enemy.Owner.gameObject.transform);
        await Owner.PlayAttackAnimationAfterPulse(() =>
        {
            if (Owner == null) return;
            if (!Owner.NeedBullet)
            {
                CreateDamage();
                return;
            }
            
            // 生成子弹
            GameEntity.Bullet.CreateBulletByEquipId(CurrentWeaponId, Owner.BulletFirePosition, enemy.Owner.HitTrans, CreateDamage).Coroutine();
        });

        if (Owner != null) m_AttackTimer = Time.time + Owner.AttackInterval;
        return;

        void CreateDamage()
        {
            // When the hit lands, damage goes to whatever a fresh attack-range pulse finds at that
            // moment, which may differ from the enemy faced earlier; if the pulse fails, no damage
            // is dealt.
            if (Owner == null || !Pulse(false, out var combatModuleMoudle))
                return;
            
            var damage = Owner.Attack - combatModuleMoudle.Owner.Defense;
            combatModuleMoudle.Owner.OnHit(damage, this);
        }
    }
    
    async ETTask Init()
    {
        // The terrain id is captured before waiting, so setup is abandoned if the terrain changed
        // while SetOwner was still pending.
        var curTerrainId = GameEntity.Terrain.CurrentTerrainId;
        await new WaitUntil(() => Owner != null);
        if (curTerrainId != GameEntity.Terrain.CurrentTerrainId || Owner == null || Owner.gameObject == null)
        {
            return;
        }
        
        // 管理感应器的获取
        m_Sensor = Owner.gameObject.GetComponentInChildren<RangeSensor2D>();
        
        // 管理身体碰撞器的获取
        m_Collider2D = Owner.gameObject.GetComponentInChildren<Collider2D>();
        // The body collider starts disabled, and CanBeAttacked is set false again below, so the
        // unit cannot be hit until something enables it.
        m_Collider2D.enabled = false;

        if (m_Sensor != null)
        {
            m_Sensor.Capsule.Radius = Owner.AttackRange;
        }

        // 攻击间隔
        m_AttackTimer = Time.time + Owner.AttackInterval;

        // 不可被攻击
        CanBeAttacked = false;
        
        // Registration comes last and happens only when setup was not abandoned.
        GameEntity.Combat.Register(this);
    }
}
