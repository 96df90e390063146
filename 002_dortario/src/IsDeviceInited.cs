/*
 * Conditional that stays Running until the shared m_IsInited flag is true and the terrain is
 * loaded, then succeeds; it never fails.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class IsDeviceInited : Conditional {
    [SerializeField] private SharedBool m_IsInited;

    public override TaskStatus OnUpdate() {
        if (!m_IsInited.Value || !GameEntity.Terrain.IsLoaded) {
            return TaskStatus.Running;
        }
        return TaskStatus.Success;
    }
}
