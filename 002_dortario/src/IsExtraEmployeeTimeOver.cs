/*
 * Conditional that succeeds only for the extra employee once the terrain's extra-employee
 * remaining time is zero or below. When that happens, it plays a smoke effect half a unit above
 * the employee. The test runs once per OnStart.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 额外员工是否时间到
/// </summary>
public class IsExtraEmployeeTimeOver : Conditional {
    private Employee m_Employee;
    private bool m_IsTimeOver;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override void OnStart() {
        base.OnStart();
        // For a non-extra employee, && short-circuits, so the remaining time is not read.
        m_IsTimeOver = m_Employee.IsADEmployee && GameEntity.DataCtrl.TerrainData.GetExtraEmployeeRemainingTime() <= 0;
        if (m_IsTimeOver) {
            GameEntity.EffectCtrl.Play(EffectEnum.Smoke_2, m_Employee.transform.position + Vector3.up * 0.5f);
        }
    }

    public override TaskStatus OnUpdate() {
        if (! m_IsTimeOver) {
            return TaskStatus.Failure;
        }
        return TaskStatus.Success;
    }
}
