/*
 * Action that plays each formula material of the current device flying from the warehouse to the
 * employee. It then waits on an interaction whose callback sets IsInteractionCompleted, and
 * OnUpdate stays Running until that flag is true.
 */
using BehaviorDesigner.Runtime.Tasks;
using ET;

/// <summary>
/// 原料飞向工厂并消耗
/// </summary>
public class FlyRawmaterial : Action {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart() {
        if (!m_Employee.TryGetModule(out ProcessingAndSaleModule module)) {
            return;
        }

        var rawMaterialIds = module.CurrentDevice.Formula[0];
        // 不需要消耗原料
        if (rawMaterialIds.Length == 0) {
            // With no ingredients the interaction has zero duration, so the flag is set at once.
            m_Employee.Interaction(0, async () => {
                m_Employee.IsInteractionCompleted = true;
            }, BodyType.None).Coroutine();
            return;
        }

        // One flight is started per formula entry, with its count taken from Formula[1] at the
        // same index.
        for (var i = 0; i < rawMaterialIds.Length; i++) {
            var rawMaterialId = rawMaterialIds[i];
            var rawmaterialNum = module.CurrentDevice.Formula[1][i];
            GameEntity.Warehouse.FlyRawmaterial(m_Employee.transform, rawMaterialId, rawmaterialNum).Coroutine();
        }

        // The wait lasts twice the fly animation duration, e.g. 0.5 becomes 1.
        m_Employee.Interaction(NormalCfgHelper.Data.FlyAnimtionDuration * 2f, async () => {
            m_Employee.IsInteractionCompleted = true;
        }, BodyType.None).Coroutine();
    }

    public override TaskStatus OnUpdate() {
        if (!m_Employee.IsInteractionCompleted) {
            return TaskStatus.Running;
        }
        return TaskStatus.Success;
    }
}
