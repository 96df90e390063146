/*
 * Combat contract for a unit: stats, ranges, bullet origin, target types, awaitable attack and
 * death animations, and OnHit taking damage with a CombatModule.
 */
using ET;
using UnityEngine;

public interface IDamageable
{
    float Health { get; }
    float MaxHealth { get; }
    float Attack { get; }
    float Defense { get; }
    float AttackInterval { get; }
    float AttackRange { get; }
    float AlertRange { get; }
    bool NeedBullet { get; }
    Vector2 BulletFirePosition { get; }
    Transform HitTrans { get; }
    /// <summary>
    /// A MonoBehaviour implementer meets this through its inherited gameObject property.
    /// </summary>
    GameObject gameObject { get; }
    string[] TargetTypes { get; }
    float AttackDuration { get; }
    ETTask PlayAttackAnimationAfterPulse(System.Action action);
    ETTask PlayAttackAnimationAnyway(System.Action action);
    void OnHit(float damage, CombatModule combatModule);
    ETTask Death();
}
