/*
 * Runs a behaviour-tree task that walks an employee to the counter holding its processing module's
 * current adventurer. OnStart picks the counter and starts the walk. OnUpdate succeeds if one was
 * found; otherwise it decrements the adventurer's Order.Item2 and fails.
 */
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class TransportationProductToSellCounter : Action
{
    private Employee m_Employee;

    private Counter m_Counter;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override void OnStart()
    {
        // Reset on each start so a counter from an earlier run is not mistaken for success.
        m_Counter = null;
        if (m_Employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule))
        {
            foreach (Counter current in GameEntity.Device.Counters)
            {
                // The first matching counter wins; the employee heads to its BringSide.
                if (current.GetCharacter(processingAndSaleModule.CurrentAdventurer))
                {
                    m_Employee.Go(current.BringSide);
                    m_Counter = current;
                    return;
                }
            }
        }
        Debug.LogError("Transportation: No counter found");
    }

    public override TaskStatus OnUpdate()
    {
        if (m_Counter != null)
        {
            return TaskStatus.Success;
        }
        if (m_Employee.TryGetModule<ProcessingAndSaleModule>(out var processingAndSaleModule))
        {
            processingAndSaleModule.CurrentAdventurer.Order.Item2--;
        }
        return TaskStatus.Failure;
    }
}
