/*
 * Stops the employee on start, then succeeds while the ProductionModule still holds something (not
 * IsEmpty); it fails once the module is empty or missing.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 是否已经存储完毕
/// </summary>
public class IsStorageAll : Conditional {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart() {
        base.OnStart();
        m_Employee.Stop();
    }

    public override TaskStatus OnUpdate() {
        if (m_Employee.TryGetModule(out ProductionModule module)) {
            if (!module.IsEmpty) {
                return TaskStatus.Success;
            }
            return TaskStatus.Failure;
        }
        return TaskStatus.Failure;
    }
}
