/*
 * Drives a dragon milestone node that attacks adventurers inside a ring-shaped sector facing
 * m_Origin's negative up axis. Adventurers registered with AddTarget are checked by CanAttack
 * against the sector, their CombatModule and a cooldown. PlayAttackAnimationAnyway then plays one
 * of three attacks; on the animation's attack event it hits one random valid target, or every
 * valid target for attack 3, and drops them from the list. Spine track 0 holds idle, track 1 a
 * per-skin hurt overlay, and track 2 the hit, attack and change animations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using EasyPoolKit;
using ET;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class Dragon : ActMilestoneNodeBase, IDamageable, IModuleable
{
    public Vector2 BulletFirePosition { get; set; }
    
    public float Health { get; set; }
    
    public float MaxHealth { get; set; }
    
    public float Attack => 1000;
    
    public float Defense => 0;
    
    public float AttackInterval => 3;
    
    public float AttackRange => 2;
    
    public float AlertRange => 2;
    
    public bool NeedBullet => false;
    
    public float AttackDuration => 2f;
    
    public Transform HitTrans => DropTarget;
    
    /// <summary>
    /// Outer radius of the sector; the sector is the ring between m_InnerRadius and this radius,
    /// spanning m_Angle degrees in total around -m_Origin.up.
    /// </summary>
    [SerializeField] private float m_Radius = 2f;
    
    [SerializeField] private float m_Angle = 90f;
    
    [SerializeField] private float m_InnerRadius = 1f;
    
    public string[] TargetTypes { get; } = {"Adventurer"};

    /// <summary>
    /// False while an attack animation runs; set true when the attack ends and when a skin change
    /// finishes, and OnHit only plays a hit reaction while it is true.
    /// </summary>
    public bool IsCompleted { get; private set; }

    private bool m_IsHitting = false;
    
    /// <summary>
    /// Time.time from which CanAttack allows the next attack; moved AttackInterval seconds ahead
    /// whenever an attack ends.
    /// </summary>
    private float m_AttackTimer;

    [SerializeField] private SkeletonAnimation m_DragonAnimation;
    
    private readonly List<Adventurer> m_Targets = new ();
    
    /// <summary>
    /// Targets hit in one strike, collected so they can be taken out of m_Targets after the loop
    /// over it ends.
    /// </summary>
    private readonly List<Adventurer> m_CachedTargets = new ();
    
    private readonly Dictionary<Type, ModuleBase> m_Modules = new ();

    [SerializeField] private Transform m_Origin;

    public override float UpgradePhaseAnimDuration => m_DragonAnimation.GetDuration(k_ChangeAnimationName);

    private const string k_ChangeAnimationName = "change";

    GameObject IDamageable.gameObject => gameObject;
    
    protected override void Awake()
    {
        base.Awake();
        SetSkin(ActTerrMilestoneCfgHelper.GetCurrentSkinIndex());
        ResetToIdle();
        // The first attack cannot come sooner than AttackInterval (3 s) after waking.
        m_AttackTimer = Time.time + AttackInterval;
        InitCombatModule().Coroutine();
    }

    private async ETTask InitCombatModule()
    {
        await AddModule<CombatModule>();
        // Combat is only kept on terrain 101; elsewhere the module is added and then removed
        // again. The scene's objects wake before the terrain id is set, so the scene being loaded
        // is asked.
        if (GameEntity.DataCtrl.TerrainData.CurrentScene != 101)
        {
            RemoveModule<CombatModule>();
            return;
        }
        if (TryGetModule<CombatModule>(out var combatModule))
        {
            combatModule.CanBeAttacked = true;
        }
    }

    private void ResetToIdle()
    {
        // Skin 1 maps to 0 and gets no overlay; skin 3 plays "hurt02" looped on track 1 above the
        // idle on track 0.
        int skinIndex = ActTerrMilestoneCfgHelper.GetCurrentSkinIndex() - 1;
        m_DragonAnimation.Play("idle", 0, true);
        if (skinIndex != 0)
        {
            m_DragonAnimation.Play($"hurt0{skinIndex}", 1, true);
        }
    }

    /// <summary>
    /// Set when the camera starts moving and cleared once a skin is applied; while set, CanAttack
    /// returns false and OnHit skips the hit reaction.
    /// </summary>
    private bool m_IsChangeingSkin = false;
    
    private void PlayHit(Action onHitCompleted)
    {
        float time = m_DragonAnimation.GetDuration("hit");
        m_DragonAnimation.Play("hit", 2, false);
        GameEntity.TimerCtrl.AddTimer("Dragon.hit" , time, 1, onHitCompleted.Invoke);
    }
    
    private float PlayAttack(int attackAnimationIndex, Action onAttack)
    {
        IsCompleted = false;
        m_DragonAnimation.AnimationState.SetEmptyAnimation(2, 0);
        string animationName = $"attack_0{attackAnimationIndex}";
        float time = m_DragonAnimation.GetDuration(animationName);
        // Damage comes from the "attack" event inside the animation, and the returned length lets
        // the caller schedule the end of the attack.
        m_DragonAnimation.Play(animationName, 2, false).OnEvent("attack", onAttack.Invoke);
        return time;
    }

    public override void SetProgress(float value)
    {
        
    }

    public override void OnCameraStartMove()
    {
        m_IsChangeingSkin = true;
    }

    public override void SetSkin(int skinIndex, bool withFX = false, Action onComplete = null)
    {
        // With FX the change animation plays on track 2 and progress is locked until a timer of
        // the same length clears the track and applies the skin.
        if (withFX)
        {
            SetProgress(1);
            m_CanSetProgress = false;
            float time = m_DragonAnimation.GetDuration(k_ChangeAnimationName);
            m_DragonAnimation.Play(k_ChangeAnimationName, 2, false);
            GameEntity.TimerCtrl.AddTimer("Dragon.SetSkin", time, 1, () =>
            {
                m_DragonAnimation.AnimationState.SetEmptyAnimation(2, 0);
                SetSkinImp();
            });
        }
        else
        {
            SetSkinImp();
        }

        void SetSkinImp()
        {
            ResetToIdle();
            m_CanSetProgress = true;
            IsCompleted = true;
            m_IsChangeingSkin = false;
            SetProgress(ActTerrMilestoneCfgHelper.GetCurrentPhaseProgress());
            onComplete?.Invoke();
            Debug.Log("转阶段完成");
        }
    }

    public async ETTask PlayAttackAnimationAfterPulse(Action action)
    {
        
    }

    public bool CanAttack()
    {
        // Each Any scans every registered target on its own, so an empty target list makes
        // CanAttack false.
        bool isInArea = m_Targets.Any(a => IsTransformInSector(a.transform));
        bool canBeAttacked = m_Targets.Any(a => a.TryGetModule(out CombatModule combatModule) && combatModule.CanBeAttacked);
        bool isTimerComplete = Time.time >= m_AttackTimer;
        return isInArea && canBeAttacked && isTimerComplete && !m_IsChangeingSkin;
    }

    public async ETTask PlayAttackAnimationAnyway(Action action)
    {
        int index = 0;
        var list = m_Targets?.Where(t => IsTransformInSector(t.transform));
        // Five or more targets in the sector force attack 3; otherwise the int Random.Range picks
        // 1, 2 or 3, so attack 3 can also be drawn.
        if (list is not null && list.Count() >= 5)
        {
            index = 3;
        }
        else
        {
            index = Random.Range(1, 4);
        }
        float timer = PlayAttack(index, () =>
        {
            m_CachedTargets.Clear();
            Adventurer random = null;
            // For attacks 1 and 2 one target is drawn from those inside the sector when the event
            // fires, not when the attack began.
            if (index != 3)
            {
                random = m_Targets?.Where(t => IsTransformInSector(t.transform)).ToList().Random();
            }
            foreach (Adventurer target in m_Targets)
            {
                if (index == 3 || random == target)
                {
                    // Dead, out-of-sector, module-less or unattackable targets are skipped even
                    // when drawn as the random one.
                    if (target.Health <= 0 ||
                        !IsTransformInSector(target.transform) ||
                        !target.TryGetModule<CombatModule>(out var combatModule) ||
                        !combatModule.CanBeAttacked)
                    {
                        continue;
                    }
                    if (!m_CachedTargets.Contains(target))
                    {
                        m_CachedTargets.Add(target);  
                    }
                    target.OnHit(float.MaxValue, null);
                }
            }
            // Removal waits until after the loop because changing m_Targets while enumerating it
            // throws InvalidOperationException.
            foreach (var target in m_CachedTargets)
            {
                m_Targets.Remove(target);
            }
        });
        // After the animation's length, track 2 is cleared, the dragon counts as idle again and
        // the cooldown restarts.
        GameEntity.TimerCtrl.AddTimer("Dragon.Attack", timer, 1 , () =>
        {
            m_DragonAnimation.AnimationState.SetEmptyAnimation(2, 0);
            IsCompleted = true;
            m_AttackTimer = Time.time + AttackInterval;
        });
    }

    public void OnHit(float damage, CombatModule attacker)
    {
        if (IsCompleted && !m_IsHitting && !m_IsChangeingSkin)
        {
            m_IsHitting = true;
            PlayHit(() =>
            {
                m_IsHitting = false;
            });
        }
        
        if (attacker.Owner is null || attacker.Owner.gameObject == null)
        {
            return;
        }
        if (!attacker.Owner.gameObject.TryGetComponent(out Adventurer adventurer))
        {
            return;
        }
        
        // The weapon is read from the equip config of the device in the first item of the
        // adventurer's order; only lances and swords show the default hit effect.
        Data_Equip cfg = DeviceCfgHelper.GetEquipCfgByDeviceId(adventurer.Order.Item1);
        // The effect lands at a random offset of 0–2 on x and 0–1.5 on y from HitTrans.
        Vector2 hitPoint = (Vector2)HitTrans.position + new Vector2(Random.value * 2, Random.value * 1.5f);
        
        switch (cfg.WeaponType)
        {
            case WeaponType.Lance: case WeaponType.Sword: 
                GameEntity.EffectCtrl.Play(EffectEnum.Hit_Default, hitPoint);
                break;
        }
    }

    public async ETTask Death()
    {
        
    }
    
    public Vector2 GetRandomPointInSector(float normalizedValue)
    {
        normalizedValue = Mathf.Clamp01(normalizedValue); 

        // The distance from the origin runs from 1.05 × inner to 0.95 × outer radius, driven by
        // the input squared, so low inputs cluster near the inner edge; with radii 1 and 2, an
        // input of 0.5 gives 1.05 + 0.25 × 0.85 ≈ 1.26.
        float radiusOuterSquared = Mathf.Lerp(m_InnerRadius * 1.05f, m_Radius * 0.95f, Mathf.Pow(normalizedValue, 2));

        float directionAngle = Mathf.Atan2(-m_Origin.up.y, -m_Origin.up.x);

        float angleRange = m_Angle * Mathf.Deg2Rad / 2.0f;
        // The 0.95 and 1.05 factors scale the bound angles themselves: with -up pointing straight
        // down (−π/2) and a 90° sector, the range is about −2.24 to −0.82 rad.
        float x = (directionAngle - angleRange) * 0.95f;
        float y = (directionAngle + angleRange) * 1.05f;
        float randomAngle = UnityEngine.Random.Range(x, y);

        float randomX = radiusOuterSquared * Mathf.Cos(randomAngle);
        float randomY = radiusOuterSquared * Mathf.Sin(randomAngle);

        return (Vector2)m_Origin.position + new Vector2(randomX, randomY);
    }
    
    private bool IsTransformInSector(Transform target)
    {
        Vector3 origin = m_Origin.position;
        
        Vector3 toTarget = target.position - origin; // 目标位置与原点的向量

        // Squared lengths are compared with squared radii to avoid a square root, and points
        // exactly on either radius count as inside.
        float distanceSquared = toTarget.sqrMagnitude; // 计算向量的平方长度
        if (distanceSquared < m_InnerRadius * m_InnerRadius || distanceSquared > m_Radius * m_Radius)
        {
            return false;
        }
        
        // Vector3.Angle is unsigned, so with m_Angle 90 a target up to 45° either side of -up
        // passes; positions are compared in 3D, so z offsets count too.
        float angle = Vector3.Angle(-m_Origin.up.normalized, toTarget);
        
        return angle <= (m_Angle / 2);
    }
    
    public async ETTask<T> AddModule<T>() where T : ModuleBase, new()
    {
        if (m_GameObject == null)
        {
            return null;
        }
        T module = ObjectPoolKit.Spawn<T>();
        module.SetOwner(gameObject);
        // Modules are keyed by type; a second module of the same type is released and the existing
        // one is used instead.
        if (!m_Modules.ContainsKey(module.GetType()))
        {
            m_Modules.Add(module.GetType(), module);
        }
        else
        {
            Debug.Log("重复添加模块");
            module.Dispose();
            module = (T)m_Modules[typeof(T)];
        }
        // Both a new and an existing module are awaited until IsInited before being returned;
        // without a game object null is returned at once.
        await new WaitUntil(()=> module.IsInited);
        return module;
    }

    public bool TryGetModule<T>(out T t) where T : ModuleBase
    {
        if (m_Modules.TryGetValue(typeof(T), out var module))
        {
            // The as cast makes this return false if the stored module is not a T.
            t = module as T;
            return t is not null;
        }
        t = null;
        return false;
    }
    
    public void AddTarget(Adventurer adventurer)
    {
        if (m_Targets.Contains(adventurer))
        {
            return;
        }
        m_Targets.Add(adventurer);
    }
    
    public void RemoveModule<T>() where T : ModuleBase
    {
        if (!m_Modules.ContainsKey(typeof(T)))
        {
            return;
        }
        // The module is disposed before its entry is removed; an absent type does nothing.
        m_Modules[typeof(T)].Dispose();
        m_Modules.Remove(typeof(T));
    }

    /// <summary>
    /// Draws the sector in the editor: the two edges, the outer and inner arcs in 20 segments each,
    /// and 100 sample points from GetRandomPointInSector to show how positions spread.
    /// </summary>
    private void OnDrawGizmos()
    {
        Vector2 origin = m_Origin.position;
        Vector2 direction = -m_Origin.up;
        float directionAngle = Mathf.Atan2(direction.y, direction.x);
        float startAngleRad = directionAngle - m_Angle * Mathf.Deg2Rad / 2;
        float endAngleRad = directionAngle + m_Angle * Mathf.Deg2Rad / 2;
        Gizmos.color = Color.red;

        Vector2 startAngleDir = new Vector2(Mathf.Cos(startAngleRad), Mathf.Sin(startAngleRad));
        Vector2 endAngleDir = new Vector2(Mathf.Cos(endAngleRad), Mathf.Sin(endAngleRad));

        Gizmos.DrawLine(origin, origin + startAngleDir * m_Radius);
        Gizmos.DrawLine(origin, origin + endAngleDir * m_Radius);
        
        Vector2 outerPrev = origin + startAngleDir * m_Radius;
        Vector2 innerPrev = origin + startAngleDir * m_InnerRadius;
        
        for (int i = 1; i <= 20; ++i)
        {
            float t = (float)i / 20;
            float outerAngle = Mathf.Lerp(startAngleRad, endAngleRad, t);
            Vector2 outerDir = new Vector2(Mathf.Cos(outerAngle), Mathf.Sin(outerAngle));
            Vector2 outerNext = origin + outerDir * m_Radius;

            float innerAngle = Mathf.Lerp(startAngleRad, endAngleRad, t);
            Vector2 innerDir = new Vector2(Mathf.Cos(innerAngle), Mathf.Sin(innerAngle));
            Vector2 innerNext = origin + innerDir * m_InnerRadius;

            Gizmos.DrawLine(outerPrev, outerNext);
            Gizmos.DrawLine(innerPrev, innerNext);

            outerPrev = outerNext;
            innerPrev = innerNext;
        }
        
        for (int i = 0; i < 100; ++i)
        {
            Gizmos.DrawWireSphere(GetRandomPointInSector(UnityEngine.Random.value), 0.05f);
        }
    }
}
