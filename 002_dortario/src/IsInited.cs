/*
 * Conditional that stays Running until the character reports IsInited and the terrain is loaded,
 * then succeeds; it never returns Failure.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 是否初始化
/// </summary>
public class IsInited : Conditional {
    private CharacterBase m_Character;

    public override void OnAwake() {
        base.OnAwake();
        m_Character = transform.GetComponent<CharacterBase>();
    }

    public override TaskStatus OnUpdate() {
        if (!m_Character.IsInited || !GameEntity.Terrain.IsLoaded) {
            return TaskStatus.Running;
        }
        return TaskStatus.Success;
    }
}
