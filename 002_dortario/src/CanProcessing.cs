/*
 * Conditional that checks whether the employee's current device can be worked now: the warehouse
 * must hold every raw material of the device's formula, and a working place must be free for the
 * employee. Only when both hold does it consume the materials and succeed. OnStart does all the
 * work and stores the result for OnUpdate, and OnEnd hides the shortage notice after a success.
 */
using BehaviorDesigner.Runtime.Tasks;

/// <summary>
/// 是否可以加工
/// </summary>
public class CanProcessing : Conditional {
    private Employee m_Employee;
    /// <summary>
    /// Remembers that Stop was already called, so repeated failed checks stop the employee only
    /// once; a success clears it so the next check stops the employee again.
    /// </summary>
    private bool m_CanProcessing;
    private bool m_IsStoped;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart() {
        base.OnStart();

        m_CanProcessing = false;
        if (!m_IsStoped) {
            m_Employee.Stop();
            m_IsStoped = true;
        }

        if (!m_Employee.TryGetModule(out ProcessingAndSaleModule module) || module.CurrentDevice == null) {
            return;
        }

        // Formula[0] holds material ids and Formula[1] the counts at the same index, e.g. ids
        // {3,5} with counts {2,1} need 2 of material 3 and 1 of material 5.
        var formulaRawmaterialIds = module.CurrentDevice.Formula[0];
        var formulaRawmaterialNums = module.CurrentDevice.Formula[1];
        // 无需消耗原料
        if (formulaRawmaterialIds.Length == 0) {
            m_IsStoped = false;
            m_CanProcessing = true;
            return;
        }

        for (var i = 0; i < formulaRawmaterialIds.Length; i++) {
            var formulaRawmaterialId = formulaRawmaterialIds[i];
            var formulaRawmaterialNum = formulaRawmaterialNums[i];
            var num = GameEntity.Warehouse.GetRemainingRawmaterialNum(formulaRawmaterialId);
            // 原料不足
            if (formulaRawmaterialNum > num) {
                module.PopShortage(formulaRawmaterialId).Coroutine();
                return;
            }
        }

        // If materials suffice but the device has no working place for this employee, the shortage
        // notice is hidden and the task fails without consuming.
        if (module.CurrentDevice.GetWorkingPlaceTransform(m_Employee) == null) {
            module.HideRawmaterialShortage();
            return;
        }

        GameEntity.Warehouse.ConsumeRawmaterial(formulaRawmaterialIds, formulaRawmaterialNums);
        m_IsStoped = false;
        m_CanProcessing = true;
    }

    public override void OnEnd() {
        if (!m_Employee.TryGetModule(out ProcessingAndSaleModule module) || module.CurrentDevice == null) {
            return;
        }

        if (m_CanProcessing) {
            module.HideRawmaterialShortage();
        }
        base.OnEnd();
    }

    public override TaskStatus OnUpdate() {
        if (! m_CanProcessing) {
            return TaskStatus.Failure;
        }
        return TaskStatus.Success;
    }
}
