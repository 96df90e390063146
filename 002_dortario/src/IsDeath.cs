/*
 * Conditional that succeeds when the combat module owner's Health is zero or below, and fails
 * while it is alive or when there is no CombatModule.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class IsDeath : Conditional
{
    private CharacterBase m_CharacterBase;

    public override void OnAwake()
    {
        base.OnAwake();
        m_CharacterBase = GetComponent<CharacterBase>();
    }

    public override TaskStatus OnUpdate()
    {
        if (m_CharacterBase.TryGetModule<CombatModule>(out var combatModule))
        {
            return combatModule.Owner.Health <= 0 ? TaskStatus.Success : TaskStatus.Failure;
        }
        return TaskStatus.Failure;
    }
}
