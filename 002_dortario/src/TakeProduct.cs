/*
 * Behavior-tree condition that finds the next thing for an employee to carry and starts walking
 * there. A processing-and-sale employee takes the first product picked from a non-sell counter and
 * records the product, its adventurer and the counter on its module. A delivery employee instead
 * claims an autonomy device with stock. On terrain 106 it claims the device bound to its own
 * upgrade; elsewhere it claims a device whose id matches the order of a waiting adventurer no
 * courier is serving. OnStart sets m_IsSuccess, and OnUpdate turns it into Success or Failure,
 * releasing a held device on failure.
 */
using System.Linq;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 拿取产品
/// </summary>
public class TakeProduct : Conditional
{
    private Employee m_Employee;
    private bool m_IsSuccess = false;
    /// <summary>
    /// The device claimed in OnStart, kept so OnUpdate can release the claim when the task fails.
    /// </summary>
    private AutonomyModule m_CachedAutonomyModule;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart()
    {
        base.OnStart();
        // Reset on every start so a previous success cannot carry into this run.
        m_IsSuccess = false;
        if (m_Employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule))
        {
            foreach (var counter in GameEntity.Device.Counters)
            {
                if (counter.CounterType != CounterType.Sell)
                {
                    //备注 这里是处理算好的 还没有动
                    ProductItem product = counter.PickProduct();
                    // Counters are tried in order, and the first one that yields a product wins;
                    // the method returns at once, so only one product is claimed.
                    if (product != null)
                    {
                        //拿取
                        Vector2 counterTakeAwaySidePosString = counter.GetTakeAwaySidePosition();
                        processingAndSaleModule.CurrentProduct = product;
                        processingAndSaleModule.CurrentAdventurer = product.BelongAdventurer;
                        processingAndSaleModule.CurrentCounter = counter;
                        m_Employee.Go(counterTakeAwaySidePosString);
                        m_IsSuccess = true;
                        return;
                    }
                }
            }
        }
        else if (m_Employee.TryGetModule<DeliveryModule>(out var deliveryModule))
        {
            // The previous assignment is cleared first, so on any early return below this courier
            // holds no adventurer or device.
            deliveryModule.CurrentAdventurer = null;
            deliveryModule.CurrentAutonomyDevice = null;
            m_CachedAutonomyModule = null;

            bool GetWaitingAdventurers(Adventurer adventurer)
            {
                // Returns true when no delivery employee has this adventurer as its target. This
                // employee's own target was cleared above, so it never excludes itself.
                bool CheckAnyEmployeeServeTheAdventurer()
                {
                    return !GameEntity.Character.Employees
                        .Where(employee => employee.GetModule<DeliveryModule>() != null)
                        .Select(employee => employee.GetModule<DeliveryModule>().CurrentAdventurer)
                        .Contains(adventurer);
                }

                return adventurer.AdventurerState == AdventurerState.WaitForProducts &&
                       CheckAnyEmployeeServeTheAdventurer();
            }

            // A device qualifies only if its level is not 0, it has an AutonomyModule, no courier
            // is assigned to it, and it has a product.
            AutonomyModule GetAvailableAutonomyDevices(Device device)
            {
                if (device.Lvl == 0)
                {
                    return null;
                }

                if (device.GetModule<AutonomyModule>() == null)
                {
                    return null;
                }

                AutonomyModule autonomyModule = device.GetModule<AutonomyModule>();
                if (autonomyModule.CurrentDeliveryGuy != null || !autonomyModule.HasProduct)
                {
                    return null;
                }
                else
                {
                    return autonomyModule;
                }
            }

            // Builds a predicate: a device matches when at least one of the given adventurers
            // ordered from it, comparing Order.Item1 with DeviceId.
            System.Func<AutonomyModule, bool> FindMatchingDeviceForAdventurers(Adventurer[] adventurers)
            {
                return autonomyModule =>
                    adventurers.Where(s => s.Order.Item1 == autonomyModule.DeviceId).ToArray().Length != 0;
            }

            System.Func<Adventurer, bool> FindTargetAdventurerByDeviceId(AutonomyModule matchingDevice)
            {
                return t => t.Order.Item1 == matchingDevice.DeviceId;
            }

            // Scans the current terrain's upgrades whose Params_1 equals the employee id and
            // returns the device bound to that upgrade id. If several match, the last one found
            // wins, and -1 means none.
            static int GetDeviceIdByEmployeeId(int employeeId)
            {
                int currentDeviceId = -1;
                foreach (var terrainUpgrade in TerrainCfgHelper.GetAllTerrainUpgrades(GameEntity.Terrain.CurrentTerrainId))
                {
                    if (terrainUpgrade.Value.Params_1 != employeeId)
                    {
                        continue;
                    }

                    foreach (var deviceId in DeviceCfgHelper.GetAllDeviceId())
                    {
                        if (DeviceCfgHelper.GetDeviceCfg(deviceId).BindingTerrainUpgradeId ==
                            terrainUpgrade.Value.UpgradeId)
                        {
                            currentDeviceId = deviceId;
                        }
                    }
                }

                return currentDeviceId;
            }

            // On terrain 106 the courier does not deliver to adventurers; it only claims its own
            // bound device.
            if (GameEntity.Terrain.CurrentTerrainId == 106)
            {
                deliveryModule.IsDeliverToAdventurer = false;
                // GetDeviceIdByEmployeeId is evaluated again for each candidate, and each call
                // scans all upgrades and devices.
                AutonomyModule autonomyModule = GameEntity.Device.Devices.Select(GetAvailableAutonomyDevices)
                    .Where(autonomyModule => autonomyModule != null).FirstOrDefault(item =>
                        item.DeviceId == GetDeviceIdByEmployeeId(m_Employee.EmployeeId));
                if (autonomyModule == null)
                {
                    return;
                }

                m_CachedAutonomyModule = autonomyModule;
                m_CachedAutonomyModule.CurrentDeliveryGuy = deliveryModule;
                deliveryModule.CurrentAutonomyDevice = autonomyModule;
            }
            else
            {
                deliveryModule.IsDeliverToAdventurer = true;
                // 筛选出需要配送食物的探险家
                Adventurer[] filterAdventurers = GameEntity.Character.Adventurers
                    .Where(GetWaitingAdventurers).ToArray();
                if (filterAdventurers.Length == 0)
                {
                    return;
                }

                // 筛选可用的自助设备
                AutonomyModule[] filterAutonomyModule = GameEntity.Device.Devices.Select(GetAvailableAutonomyDevices)
                    .Where(autonomyModule => autonomyModule != null).ToArray();
                if (filterAutonomyModule.Length == 0)
                {
                    return;
                }

                //配送员优先配送自己对应的商品给对应的消费者
                AutonomyModule matchingDevice = filterAutonomyModule.FirstOrDefault(FindMatchingDeviceForAdventurers(
                    filterAdventurers));
                // The first available device with a matching order wins, then the first waiting
                // adventurer who ordered from it. For example, with adventurers ordering from
                // devices 3 and 5 and only device 5 stocked and free, the courier goes to device 5
                // for that adventurer.
                if (matchingDevice == null)
                {
                    return;
                }

                Adventurer targetAdventurer = filterAdventurers.FirstOrDefault(FindTargetAdventurerByDeviceId(
                    matchingDevice));
                if (targetAdventurer == null)
                {
                    return;
                }

                m_CachedAutonomyModule = matchingDevice;
                m_CachedAutonomyModule.CurrentDeliveryGuy = deliveryModule;
                deliveryModule.CurrentAutonomyDevice = matchingDevice;
                deliveryModule.CurrentAdventurer = targetAdventurer;
            }

            // Both branches reach this line only after setting CurrentAutonomyDevice, so the
            // courier walks to that device's pick-up position.
            m_Employee.Go(deliveryModule.CurrentAutonomyDevice.PickUpPosition);
            m_IsSuccess = true;
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (m_IsSuccess)
        {
            return TaskStatus.Success;
        }
        else
        {
            // On failure, a cached device is released only while this courier is still its
            // delivery guy.
            if (m_Employee.TryGetModule<DeliveryModule>(out var deliveryModule) &&
                m_CachedAutonomyModule != null && m_CachedAutonomyModule.CurrentDeliveryGuy == deliveryModule)
            {
                m_CachedAutonomyModule.CurrentDeliveryGuy = null;
                m_CachedAutonomyModule = null;
            }

            return TaskStatus.Failure;
        }
    }
}
