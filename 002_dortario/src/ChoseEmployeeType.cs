/*
 * Compares the employee's type with the type set in the inspector.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 选择员工类型
/// </summary>
public class ChoseEmployeeType : Conditional {
    [SerializeField] private EmployeeType m_CompareEmployeeType;

    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override TaskStatus OnUpdate() {
        // With no Employee component the task stays Running, so the tree waits instead of taking
        // the failure branch.
        if (m_Employee == null) {
            return TaskStatus.Running;
        }
        if (m_Employee.EmployeeType != m_CompareEmployeeType) {
            return TaskStatus.Failure;
        }
        return TaskStatus.Success;
    }
}
