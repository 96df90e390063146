/*
 * Action that starts one gathering coroutine on the employee's ProductionModule and stays Running
 * until the module's GatheringOnceCompleted flag is true. It fails when the employee has no
 * ProductionModule.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 采集一次
/// </summary>
public class GatheringOnce : Action {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart() {
        if (!m_Employee.TryGetModule<ProductionModule>(out var module)) {
            return;
        }
        module.GatheringOnce().Coroutine();
    }

    public override TaskStatus OnUpdate() {
        if (m_Employee.TryGetModule<ProductionModule>(out var module)) {
            if (!module.GatheringOnceCompleted) {
                return TaskStatus.Running;
            }
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}
