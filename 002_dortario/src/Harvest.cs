/*
 * Action that harvests a device. A TowerDefenceModule fires only in automatic mode, while an
 * AutonomyModule starts its Harvest coroutine. OnUpdate then stays Running until the same module
 * reports IsHarvested. The tower defence module is checked first, and a device with neither module
 * fails.
 */
using BehaviorDesigner.Runtime.Tasks;

public class Harvest : Action {
    private Device m_Device;

    public override void OnAwake() {
        base.OnAwake();
        m_Device = GetComponent<Device>();
    }
    
    public override void OnStart() {
        base.OnStart();

        TowerDefenceModule tdModule;
        if (m_Device.TryGetModule(out tdModule)) {
            // With automatic mode off, nothing is fired here, so completion depends on IsHarvested
            // becoming true by other means.
            if (tdModule.IsActiveAutomatic) {
                tdModule.Fire();
            }
            return;
        }

        AutonomyModule adModule;
        if (m_Device.TryGetModule(out adModule)) {
            adModule.Harvest().Coroutine();
        }
    }

    public override TaskStatus OnUpdate() {
        TowerDefenceModule tdModule;
        if (m_Device.TryGetModule(out tdModule)) {
            if (!tdModule.IsHarvested) {
                return TaskStatus.Running;
            }
            return TaskStatus.Success;
        }

        AutonomyModule adModule;
        if (m_Device.TryGetModule(out adModule)) {
            if (!adModule.IsHarvested) {
                return TaskStatus.Running;
            }
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}
