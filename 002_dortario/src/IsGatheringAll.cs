/*
 * Succeeds while the employee's ProductionModule is not yet IsGatheredAll, and fails once it is or
 * when there is no ProductionModule.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 是否已经采集完毕
/// </summary>
public class IsGatheringAll : Conditional {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override TaskStatus OnUpdate() {
        if (m_Employee.TryGetModule(out ProductionModule module)) {
            if (!module.IsGatheredAll) {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
        return TaskStatus.Failure;
    }
}
