/*
 * Action that succeeds on its first update; its OnStart is empty, so it makes no stop or move call
 * on the character.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 停止
/// </summary>
public class Stop : Action {
    private CharacterBase m_CharacterBase;
    private bool m_IsStoped;

    public override void OnAwake() {
        base.OnAwake();
        m_CharacterBase = transform.GetComponent<CharacterBase>();
    }

    public override void OnStart() {
    }

    /// <summary>
    /// 停止
    /// </summary>
    public override TaskStatus OnUpdate() {
        return TaskStatus.Success;
    }
}
