/*
 * Action that calls ExitGatheringPoint on the employee's ProductionModule and succeeds on the same
 * tick; it fails if there is no such module.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 离开采集点
/// </summary>
public class ExitGatheringPoint : Action {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override TaskStatus OnUpdate() {
        if (m_Employee.TryGetModule<ProductionModule>(out var module)) {
            module.ExitGatheringPoint();
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}
