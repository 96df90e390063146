/*
 * Action that, once at start, runs the IDamageable's Death inside the character's Interaction,
 * then reports Running until IsInteractionCompleted is true. Both components are looked up on the
 * same object in OnAwake.
 */
using BehaviorDesigner.Runtime.Tasks;

public class Death : Action
{
    private CharacterBase m_CharacterBase;
    private IDamageable m_IDamageable;

    public override void OnAwake()
    {
        base.OnAwake();
        m_CharacterBase = transform.GetComponent<CharacterBase>();
        m_IDamageable = transform.GetComponent<IDamageable>();
    }

    public override void OnStart()
    {
        base.OnStart();
        m_CharacterBase.Interaction(0, m_IDamageable.Death, BodyType.Normal).Coroutine();
    }

    public override TaskStatus OnUpdate()
    {
        return m_CharacterBase.IsInteractionCompleted ? TaskStatus.Success : TaskStatus.Running;
    }
}
