/*
 * Conditional that reads the device's CanProduce once in OnStart, from the TowerDefenceModule if
 * the device has one and otherwise from the AutonomyModule, then reports it as Success or Failure.
 */
using BehaviorDesigner.Runtime.Tasks;

public class DeviceCanProduce : Conditional {
    private Device m_Device;
    private bool m_IsSuccess;

    public override void OnAwake() {
        base.OnAwake();
        m_Device = GetComponent<Device>();
    }

    public override void OnStart() {
        base.OnStart();

        TowerDefenceModule module;
        if (m_Device.TryGetModule(out module)) {
            m_IsSuccess = module.CanProduce;
            return;
        }

        AutonomyModule module1;
        if (m_Device.TryGetModule(out module1)) {
            m_IsSuccess = module1.CanProduce;
        }
    }

    public override TaskStatus OnUpdate() {
        if (!m_IsSuccess) {
            return TaskStatus.Failure;
        }

        return TaskStatus.Success;
    }
}
