/*
 * Behavior-tree action that sends the employee back to its spawn position. If the employee starts
 * within 0.1 units of it, the action plays the looping lazy animation and sets IsLazy instead. An
 * employee that is already lazy is left alone, and OnUpdate always reports Success without
 * waiting.
 */
using UnityEngine;

/// <summary>
/// 偷懒
/// </summary>
public class Lazy : BehaviorDesigner.Runtime.Tasks.Action
{
    private Employee m_Employee;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = transform.GetComponent<Employee>();
    }

    public override void OnStart()
    {
        base.OnStart();
        if (m_Employee.IsLazy)
        {
            return;
        }

        if (Vector2.Distance(m_Employee.transform.position, m_Employee.SpawnPosition) <= 0.1f && !m_Employee.IsLazy)
        {
            m_Employee.PlayAnimation(CharacterAnim.Lazy, true);
            m_Employee.IsLazy = true;
        }
        else
        {
            // A new Go is issued only when the path finder has no current path, so a route already
            // underway is not restarted.
            if (m_Employee.AIPath.hasPath)
            {
                
            }
            else
            {
                m_Employee.Go(m_Employee.SpawnPosition);
            }
        }
    }

    public override BehaviorDesigner.Runtime.Tasks.TaskStatus OnUpdate()
    {
        return BehaviorDesigner.Runtime.Tasks.TaskStatus.Success;
    }
}
