/*
 * Conditional that generates an order for the adventurer on each update and, for usage devices,
 * sends it to a working place.
 */
using BehaviorDesigner.Runtime.Tasks;

public class GenerateOrder : Conditional
{
    private Adventurer m_Adventurer;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = transform.GetComponent<Adventurer>();
    }

    public override TaskStatus OnUpdate()
    {
        if (m_Adventurer == null)
        {
            return TaskStatus.Failure;
        }
        // This runs on every update, so each Running result leads to a fresh order on the next
        // tick.
        m_Adventurer.GenerateOrder();

        var cfg = DeviceCfgHelper.GetDeviceCfg(m_Adventurer.Order.Item1);
        // Orders whose device type is Processing, Autonomy or TowerDefence fail this task.
        switch (cfg.Type)
        {
            case DeviceType.Processing:
            case DeviceType.Autonomy:
            case DeviceType.TowerDefence:
                return TaskStatus.Failure;
        }
        
        if (cfg.Type == DeviceType.Usage)
        {
            var device = GameEntity.Device.GetDeviceById(m_Adventurer.Order.Item1);
            var pos = device.GetWorkingPlacePosition(m_Adventurer);
            if (pos != null)
            {
                m_Adventurer.Go(pos.Value);
                return TaskStatus.Success;
            }
            // With no working place available, the adventurer is removed from the device and the
            // task keeps Running so that it tries again.
            device.RemoveCharacter(m_Adventurer);
            return TaskStatus.Running;
        }
        else
        {
            return TaskStatus.Running;
        }
    }
}
