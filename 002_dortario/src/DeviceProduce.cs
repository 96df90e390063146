/*
 * Action that starts production on a device and stays Running until the module reports
 * IsProduceCompleted. The TowerDefenceModule is checked before the AutonomyModule, and a device
 * with neither fails.
 */
using BehaviorDesigner.Runtime.Tasks;

public class DeviceProduce : Action {
    private Device m_Device;

    public override void OnAwake() {
        base.OnAwake();
        m_Device = GetComponent<Device>();
    }

    public override void OnStart() {
        base.OnStart();

        TowerDefenceModule module;
        if (m_Device.TryGetModule(out module)) {
            // A tower defence device that already holds a bullet does not produce again; the task
            // just waits for completion.
            if (!module.HaveBullet) {
                module.Produce();
            }
            return;
        }

        AutonomyModule module1;
        if (m_Device.TryGetModule(out module1)) {
            module1.Produce();
        }
    }

    public override TaskStatus OnUpdate() {
        TowerDefenceModule tdModule;
        if (m_Device.TryGetModule(out tdModule)) {
            // GenerateCollection is started on every tick while the task runs, not only once.
            m_Device.GenerateCollection().Coroutine();
            if (!tdModule.IsProduceCompleted) {
                return TaskStatus.Running;
            }
            return TaskStatus.Success;
        }

        AutonomyModule adModule;
        if (m_Device.TryGetModule(out adModule)) {
            m_Device.GenerateCollection().Coroutine();
            if (!adModule.IsProduceCompleted) {
                return TaskStatus.Running;
            }
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}
