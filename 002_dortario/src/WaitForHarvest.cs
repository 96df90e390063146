/*
 * Action that holds a device until it may harvest. A tower defence device succeeds at once in
 * automatic mode; otherwise it checks for and attacks zombies each tick and stays Running while it
 * has a bullet. An autonomy device succeeds in automatic mode, and otherwise waits until
 * CanHarvest. A device with neither module fails.
 */
using BehaviorDesigner.Runtime.Tasks;

public class WaitForHarvest : Action {
    private Device m_Device;

    public override void OnAwake() {
        base.OnAwake();
        m_Device = GetComponent<Device>();
    }

    public override TaskStatus OnUpdate() {
        TowerDefenceModule tdModule;
        if (m_Device.TryGetModule(out tdModule)) {
            if (tdModule.IsActiveAutomatic) {
                return TaskStatus.Success;
            }

            tdModule.CheckAndAttackZombie();
            if (tdModule.HaveBullet) {
                return TaskStatus.Running;
            }
            return TaskStatus.Success;
        }

        AutonomyModule adModule;
        if (m_Device.TryGetModule(out adModule)) {
            if (adModule.IsActiveAutomatic) {
                return TaskStatus.Success;
            }
            
            if (adModule.IsActiveAutomatic || !adModule.CanHarvest) {
                return TaskStatus.Running;
            }
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}
