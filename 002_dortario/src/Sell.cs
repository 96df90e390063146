/// <summary>
/// 售卖
/// </summary>
public class Sell : BehaviorDesigner.Runtime.Tasks.Action
{
    private Employee m_Employee;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override void OnStart()
    {
        // An employee with a processing-and-sale module sells through it, and only one without it
        // falls back to the delivery module's activity sale. Both run as a zero-duration
        // interaction, and an employee with neither module starts nothing.
        if (m_Employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule))
        {
            m_Employee.Interaction(0, processingAndSaleModule.Sell, BodyType.Normal).Coroutine();
        }
        else if (m_Employee.TryGetModule<DeliveryModule>(out var deliveryModule))
        {
            //送餐员送给点外卖的探险家
            m_Employee.Interaction(0, deliveryModule.SellForActivity, BodyType.Normal).Coroutine();
        }
    }

    /// <summary>
    /// Stays Running until the interaction callback has finished.
    /// </summary>
    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        if (!m_Employee.IsInteractionCompleted)
        {
            return BehaviorDesigner.Runtime.Tasks.TaskStatus.Running;
        }
        else
        {
            return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
        }
    }
}
