/*
 * Runs a behaviour-tree task that sends a living monster to a terrain wander position once its
 * cooldown expires, then rolls a new cooldown. OnUpdate succeeds while the monster is alive and
 * fails once its health is zero or below.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class Wander : Action
{
    private Monster m_Monster;

    private bool m_IsDeath;

    private float m_Timer;

    private bool m_IsStoped;

    /// <summary>
    /// Uses the int overload of Random.Range, so each read yields a fresh whole number from 5 to 9
    /// seconds.
    /// </summary>
    private float m_Cooldown => Random.Range(5, 10);

    public override void OnAwake()
    {
        base.OnAwake();
        m_Monster = transform.GetComponent<Monster>();
        m_Timer = Time.time + m_Cooldown;
    }

    public override void OnStart()
    {
        if (!m_IsStoped && m_Monster.IsArrived)
        {
            m_IsStoped = true;
        }

        m_IsDeath = m_Monster.Health <= 0f;
        // A dead monster or an unexpired cooldown leaves the current movement untouched.
        if (m_IsDeath || Time.time < m_Timer)
        {
            return;
        }

        Vector2 monsterWanderPosition = GameEntity.Terrain.GetMonsterWanderPosition();
        m_Monster.Go(monsterWanderPosition);
        m_IsStoped = false;
        m_Timer = Time.time + m_Cooldown;
    }

    public override TaskStatus OnUpdate()
    {
        if (!m_IsDeath)
        {
            return TaskStatus.Success;
        }

        return TaskStatus.Failure;
    }
}
