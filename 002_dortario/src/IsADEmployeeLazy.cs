/*
 * Conditional that succeeds when this employee is the extra (AD) employee or a Sale employee, or
 * when no extra employee exists. It also succeeds when the extra employee is busy, holding an
 * adventurer while another still needs ordering, or holding a device while an ordered device still
 * has an empty working place. In every other case it fails.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 当前员工是否是额外员工（懒惰）
/// </summary>
public class IsADEmployeeLazy : Conditional {
    private Employee m_Employee;
    private TaskStatus m_IsSuccess = TaskStatus.Failure;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart() {
        base.OnStart();
        // Reset on every start so that an earlier success does not carry over.
        m_IsSuccess = TaskStatus.Failure;
        if (m_Employee.IsADEmployee || m_Employee.EmployeeType == EmployeeType.Sale) {
            m_IsSuccess = TaskStatus.Success;
            return;
        }

        var employee = GameEntity.Character.GetADEmployee();
        if (employee == null) {
            m_IsSuccess = TaskStatus.Success;
            return;
        }
        // An extra employee without a ProcessingAndSaleModule leaves the result at Failure.
        if (employee.TryGetModule(out ProcessingAndSaleModule module)) {
            if (module.CurrentAdventurer != null && GameEntity.Character.HaveAdventureWhoNeedOrdering() != null) {
                m_IsSuccess = TaskStatus.Success;
                return;
            }

            if (module.CurrentDevice != null && GameEntity.Device.GetDeviceWhichWorkPlaceIsEmptyAndInSomeoneOrder() != null) {
                m_IsSuccess = TaskStatus.Success;
                return;
            }
        }
    }

    public override TaskStatus OnUpdate() {
        return m_IsSuccess;
    }
}
