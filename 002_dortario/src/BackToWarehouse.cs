using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class BackToWarehouse : Action {
    private Employee m_Employee;
    private TaskStatus m_IsSuccess = TaskStatus.Failure;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart() {
        // Reset each start so a stale Running from an earlier run never leaks through.
        m_IsSuccess = TaskStatus.Failure;

        if (!m_Employee.TryGetModule(out ProductionModule module) || module == null) {
            return;
        }

        var cfg = GatheringPointCfgHelper.GetGatheringPointCfg(module.GatheringPointId);
        if (cfg == null) {
            return;
        }

        var rawmaterialId = cfg.RawmaterialId;
        var warehouse = GameEntity.Warehouse.CurrentWarehouse;
        // Fails when there is no warehouse, it stores a different raw material, or it is full.
        if (warehouse == null || warehouse.RawmaterialId != rawmaterialId || warehouse.IsFull) {
            return;
        }

        var tmpPos = warehouse.GetWarehouseNearby(m_Employee.transform);
        // No position means the employee already stands within the submit offset: the task succeeds
        // at once; otherwise the employee is sent there and the task reports Running.
        m_IsSuccess = tmpPos == null ? TaskStatus.Success : TaskStatus.Running;
        if (tmpPos == null) {
            return;
        }

        m_Employee.Go(tmpPos.Value);
    }

    public override TaskStatus OnUpdate() {
        return m_IsSuccess;
    }
}
