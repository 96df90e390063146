/*
 * Behavior Designer action that stops its Monster and adds it to the game's monster list when the
 * task starts, then succeeds on its first update.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class RegisterMonster : Action
{
    private Monster m_Monster;
    public override void OnAwake()
    {
        base.OnAwake();
        m_Monster = transform.GetComponent<Monster>();
    }
    public override void OnStart()
    {
        base.OnStart();
        m_Monster.Stop();
        GameEntity.Character.RegisterMonster(m_Monster);
    }
    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        return TaskStatus.Success;
    }
}
