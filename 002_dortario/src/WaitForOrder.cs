/*
 * Conditional that stops the adventurer, sets its state to WaitForOrder, then stays Running until
 * the state becomes WaitForProducts.
 */
using BehaviorDesigner.Runtime.Tasks;

public class WaitForOrder : Conditional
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
        m_Adventurer.Stop();
        m_Adventurer.AdventurerState = AdventurerState.WaitForOrder;
    }

    public override TaskStatus OnUpdate()
    {
        // A missing Adventurer keeps the task Running rather than failing it.
        if (m_Adventurer == null)
        {
            return TaskStatus.Running;
        }

        return m_Adventurer.AdventurerState == AdventurerState.WaitForProducts ? TaskStatus.Success : TaskStatus.Running;
    }
}
