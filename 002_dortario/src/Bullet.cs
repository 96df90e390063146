/*
 * A pooled projectile with two modes, chosen by which OnShow overload runs after it is taken from
 * the pool. In the homing mode, FixedUpdate steers it toward a target each physics step until it
 * is within 0.1 units; it then invokes the hit callback, plays the hit effect at the target and
 * releases itself back to the pool. In the targetless mode it stays put and plays its Spine
 * "start" animation. The animation's "die" event triggers the callback and effect, and the end of
 * the animation releases it.
 */
using System;
using Dortario.Framework;
using Spine.Unity;
using UnityEngine;

public class Bullet : GameObjectPoolItem
{
    private Transform m_Target;
    private Action m_OnHit;
    private EffectEnum m_HitEffect;
    private float m_Speed;
    private SkeletonAnimation m_SkeletonAnimation;

    public void OnShow(Vector2 spawnPosition, Transform target, Action onHit, EffectEnum hitEffect, float speed = 5f)
    {
        transform.position = spawnPosition;
        m_Target = target;
        m_OnHit = onHit;
        m_HitEffect = hitEffect;
        m_Speed = speed;
        // Cleared because only the targetless overload uses the skeleton, so a reused item keeps
        // no reference from an earlier use.
        m_SkeletonAnimation = null;
    }

    public void OnShow(Vector2 spawnPosition, Action onHit, EffectEnum hitEffect, float speed = 5f)
    {
        transform.position = spawnPosition;
        m_OnHit = onHit;
        // A null target makes FixedUpdate skip all movement, so the animation alone decides when
        // the hit happens.
        m_Target = null;
        m_HitEffect = hitEffect;
        m_Speed = speed;
        m_SkeletonAnimation = GetComponentInChildren<SkeletonAnimation>();
        var track = m_SkeletonAnimation.AnimationState.SetAnimation(0, "start", false);
        track.Event += (_, e) =>
        {
            if (e.Data.Name == "die")
            {
                m_OnHit?.Invoke();
                // Uses the captured spawn position because this bullet never moves.
                GameEntity.EffectCtrl.Play(m_HitEffect, spawnPosition);
            }
        };
        track.OnComplete(_ => GameEntity.GameObjectPool.Release(this));
    }

    private void FixedUpdate()
    {
        if (m_Target != null)
        {
            AimTo(m_Target);
            transform.position =
                Vector3.MoveTowards(transform.position, m_Target.position, m_Speed * Time.fixedDeltaTime);
            if (Vector2.Distance(transform.position, m_Target.position) < 0.1f)
            {
                m_OnHit?.Invoke();
                GameEntity.EffectCtrl.Play(m_HitEffect, m_Target.position);
                GameEntity.GameObjectPool.Release(this);
            }
        }
    }

    private void AimTo(Transform target)
    {
        // Looks along the vector from the target back to the bullet, then adds a -90 degree yaw.
        var look = Quaternion.LookRotation(transform.position - target.position);
        look *= Quaternion.Euler(0, -90, 0);
        transform.rotation = look;
    }
}
