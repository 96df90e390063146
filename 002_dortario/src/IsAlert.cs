/*
 * Conditional that reports whether the character should be alert. When only the wider Pulse(true)
 * check finds a target, it also walks the character to attack range of that target. The result is
 * kept in m_IsSuccess, set in OnStart.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class IsAlert : Conditional
{
    private CharacterBase m_Character;
    private bool m_IsSuccess;
    private Vector2 offset;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Character = GetComponent<CharacterBase>();
        // A random offset inside the unit circle, fixed per instance and scaled by 0.2 at the
        // goal, so characters moving toward one target spread out.
        offset = Random.insideUnitCircle;
    }

    public override void OnStart()
    {
        base.OnStart();
        m_IsSuccess = false;

        if (GameEntity.Terrain.CurrentTerrainId == 101 || GameEntity.Terrain.CurrentTerrainId == 107)
        {
            m_IsSuccess = true;
            return;
        }
        if (!m_Character.TryGetModule<CombatModule>(out var combatModule))
        {
            return;
        }

        if (combatModule.Owner == null || combatModule.Owner.Health <= 0)
        {
            return;
        }
            
        // A Pulse(false) hit means success with no movement.
        if (combatModule.Pulse(false))
        {
            m_IsSuccess = true;
            return;
        }
        if (!combatModule.Pulse(true, out var target))
        {
            return;
        }
        m_IsSuccess = true;

        var position = (Vector2)target.Owner.gameObject.transform.position;
        var isRightDirection = position.x < m_Character.transform.position.x;
        // The goal is AttackRange away from the target on the character's side: with the target at
        // x 2, the character at x 5 and a range of 1.5, the goal is x 3.5.
        var pos = position + (isRightDirection ? Vector2.right * combatModule.Owner.AttackRange : Vector2.left * combatModule.Owner.AttackRange);
        // ClosestPoint clamps the goal into CombatBounds.
        m_Character.Go((Vector2)GameEntity.Terrain.Positions.CombatBounds.ClosestPoint(pos + offset * 0.2f));
    }

    public override TaskStatus OnUpdate()
    {
        return m_IsSuccess ? TaskStatus.Success : TaskStatus.Failure;
    }
}
