/*
 * Conditional that stays Running until the adventurer state becomes Done; with no Adventurer
 * component, it keeps Running.
 */
using BehaviorDesigner.Runtime.Tasks;

public class WaitForProducts : Conditional
{
    private Adventurer m_Adventurer;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = GetComponent<Adventurer>();
    }

    public override TaskStatus OnUpdate()
    {
        if (m_Adventurer == null)
        {
            return TaskStatus.Running;
        }

        return m_Adventurer.AdventurerState == AdventurerState.Done ? TaskStatus.Success : TaskStatus.Running;
    }
}
