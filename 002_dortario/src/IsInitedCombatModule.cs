/*
 * Conditional computed once per OnStart. On terrains 101 and 107 it succeeds if the activity
 * milestone scene object exists; elsewhere it needs an initialized CombatModule and a Collider2D
 * on the character. Unlike IsInited, an unmet condition fails instead of waiting.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 战斗模块是否初始化
/// </summary>
public class IsInitedCombatModule : Conditional {
    private bool m_IsInited;
    private CharacterBase m_CharacterBase;

    public override void OnAwake() {
        base.OnAwake();
        m_CharacterBase = transform.GetComponent<CharacterBase>();
    }

    public override void OnStart() {
        base.OnStart();
        m_IsInited = false;

        // These two terrain ids skip the combat module and collider checks entirely.
        if (GameEntity.Terrain.CurrentTerrainId == 101 ||
            GameEntity.Terrain.CurrentTerrainId == 107) {
            if (GameEntity.ActivityTerrain.ActMilestoneSceneObject != null) {
                m_IsInited = true;
            }
        } else if (m_CharacterBase.TryGetModule<CombatModule>(out CombatModule module) && module.IsInited && m_CharacterBase.GetComponent<Collider2D>() != null) {
            m_IsInited = true;
        }
    }

    public override TaskStatus OnUpdate() {
        if (!m_IsInited) {
            return TaskStatus.Failure;
        }
        return TaskStatus.Success;
    }
}
