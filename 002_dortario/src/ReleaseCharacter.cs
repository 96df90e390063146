/*
 * Action that passes its character to GameEntity.Character.ReleaseCharacter when it starts and
 * succeeds on its first update.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 释放角色
/// </summary>
public class ReleaseCharacter : Action {
    private CharacterBase m_Character;

    public override void OnAwake() {
        base.OnAwake();
        m_Character = transform.GetComponent<CharacterBase>();
    }

    public override void OnStart() {
        base.OnStart();
        GameEntity.Character.ReleaseCharacter(m_Character);
    }

    public override TaskStatus OnUpdate() {
        return TaskStatus.Success;
    }
}
