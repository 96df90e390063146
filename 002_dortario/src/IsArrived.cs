/*
 * Conditional that stays Running until the character reports IsArrived; the CharacterBase is
 * fetched again on each start.
 */
using BehaviorDesigner.Runtime.Tasks;

public class IsArrived : Conditional
{
    private CharacterBase m_Character;

    public override void OnStart()
    {
        base.OnStart();
        m_Character = GetComponent<CharacterBase>();
    }

    public override TaskStatus OnUpdate()
    {
        return m_Character.IsArrived ? TaskStatus.Success : TaskStatus.Running;
    }
}
