/*
 * Behavior tree action that looks up the device config for the id in Item1 of the adventurer's
 * Order, starts an interaction lasting that device's ProcessingDuration with the adventurer's
 * BuyProduct as its callback, and returns Running until the adventurer reports the interaction
 * completed.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using ET;
using Dortario.PB;

public class BuyProduct : Action
{
    private Adventurer m_Adventurer;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = transform.GetComponent<Adventurer>();
    }

    public override void OnStart()
    {
        base.OnStart();
        var deviceCfg = GameEntity.Device.GetDeviceById(m_Adventurer.Order.Item1);
        m_Adventurer.Interaction(deviceCfg.ProcessingDuration,
            async () => { await m_Adventurer.BuyProduct(); },
            BodyType.Small).Coroutine();
    }
    
    public override TaskStatus OnUpdate()
    {
        if (m_Adventurer.IsInteractionCompleted == false)
        {
            return TaskStatus.Running;
        }

        return TaskStatus.Success;
    }
}
