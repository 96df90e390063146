/*
 * Action that copies ProductionDuration into TempProductionDuration and starts the bar for
 * GatheringAmount times that duration, e.g. 4 × 1.5 gives 6; it succeeds at once.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 开始产出进度条
/// </summary>
public class StartBar : Action {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override void OnStart() {
        base.OnStart();

        if (m_Employee.TryGetModule<ProductionModule>(out var module)) {
            module.TempProductionDuration = module.ProductionDuration;
            module.StartBar(module.GatheringAmount * module.TempProductionDuration);
        }
    }

    public override TaskStatus OnUpdate() {
        return TaskStatus.Success;
    }
}
