/*
 * Conditional that, at start, succeeds when the device of the adventurer's current order is
 * Autonomy or TowerDefence and fails for any other type.
 */
using BehaviorDesigner.Runtime.Tasks;

public class IsAutonomyDevice : Conditional
{
    private Adventurer m_Adventurer;
    private TaskStatus m_Status;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = transform.GetComponent<Adventurer>();
    }

    public override void OnStart()
    {
        base.OnStart();
        m_Status = TaskStatus.Failure;
        // The order's Item1 is used as the device id.
        var device = GameEntity.Device.GetDeviceById(m_Adventurer.Order.Item1);
        
        if (device.Type == DeviceType.Autonomy || device.Type == DeviceType.TowerDefence)
        {
            m_Status = TaskStatus.Success;
            return;
        }
    }

    public override TaskStatus OnUpdate()
    {
        return m_Status;
    }
}
