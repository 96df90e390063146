/*
 * Conditional that succeeds while the adventurer state is anything but Done, and fails once it is
 * Done.
 */
using BehaviorDesigner.Runtime.Tasks;

public class IsBuyAll : Conditional
{
    private Adventurer m_Adventurer;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = transform.GetComponent<Adventurer>();
    }

    public override TaskStatus OnUpdate()
    {
        return m_Adventurer.AdventurerState == AdventurerState.Done ? TaskStatus.Failure : TaskStatus.Success;
    }
}
