/*
 * Conditional that pairs an employee with an adventurer's order and a processing device. OnStart
 * clears the module's adventurer and device, then takes the first adventurer who is waiting for
 * products, still needs more products than were sent, and whose order device is not a Usage device
 * and has an empty working place. It then claims a place on that device and walks there. OnUpdate
 * succeeds only when both the adventurer and the device were set, and counts one product as sent.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 选择产品
/// </summary>
public class ChoseProduct : Conditional {
    private Employee m_Employee;

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = gameObject.GetComponent<Employee>();
    }

    public override void OnStart() {
        base.OnStart();
        if (m_Employee != null && m_Employee.TryGetModule(out ProcessingAndSaleModule module)) {
            module.CurrentAdventurer = null;
            module.CurrentDevice = null;
            var adventurers = GameEntity.Character.Adventurers;
            for (var i = 0; i < adventurers.Count; i++) {
                var adventurer = adventurers[i];
                // An order whose deviceId is 0 is skipped.
                if (adventurer == null || adventurer.Order.deviceId == 0) {
                    continue;
                }
                var device = GameEntity.Device.GetDeviceById(adventurer.Order.deviceId);
                if (device == null) {
                    continue;
                }

                if (device.Type == DeviceType.Usage) {
                    continue;
                }

                var result1 = adventurer.AdventurerState == AdventurerState.WaitForProducts;
                // For example, productNeed 3 with sentProductNum 2 still qualifies, but 3 with 3
                // does not.
                var result2 = adventurer.Order.productNeed > adventurer.Order.sentProductNum;
                var result3 = device.HasAnyEmptyWorkingPlace();
                if (result1 && result2 && result3) {
                    module.CurrentAdventurer = adventurer;
                    break;
                }
            }

            if (module.CurrentAdventurer == null) {
                return;
            }

            var device1 = GameEntity.Device.GetDeviceById(module.CurrentAdventurer.Order.deviceId);
            if (device1 == null) {
                return;
            }

            // Only a Processing device with a level above 0 is claimed; any other device leaves
            // CurrentDevice null, so the adventurer is cleared below.
            if (device1.Type == DeviceType.Processing && device1.Lvl > 0) {
                var tmpPos = device1.AddCharacter(m_Employee);
                if (tmpPos != null) {
                    module.CurrentDevice = device1;
                    m_Employee.Go(tmpPos.Value);
                } else {
                    // When AddCharacter returns no position, the employee is taken off the device
                    // again.
                    device1.RemoveCharacter(m_Employee);
                }
            }

            if (module.CurrentDevice != null) {
                return;
            }

            module.CurrentAdventurer = null;
        }
    }

    public override TaskStatus OnUpdate() {
        if (m_Employee != null && m_Employee.TryGetModule(out ProcessingAndSaleModule module)) {
            if (module.CurrentAdventurer == null || module.CurrentDevice == null) {
                return TaskStatus.Failure;
            }
            // The count rises on each Success, so a later scan sees one fewer product outstanding
            // for this order.
            module.CurrentAdventurer.Order.sentProductNum++;
            return TaskStatus.Success;
        }
        return TaskStatus.Failure;
    }
}
