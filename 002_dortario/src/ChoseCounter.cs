/*
 * Behavior tree action that claims the first free take-away slot on any non-relay counter for the
 * adventurer and sends it walking there. OnUpdate succeeds once the adventurer holds a counter and
 * fails otherwise.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class ChoseCounter : Action
{
    private Adventurer m_Adventurer;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = transform.GetComponent<Adventurer>();
    }
    
    public override void OnStart()
    {
        foreach (var counter in GameEntity.Device.Counters)
        {
            // This is checked at the top of each outer pass, so once a counter is held, whether
            // from an earlier start or from the inner loop, the search stops.
            if (m_Adventurer.CurrentCounter != null)
            {
                return;
            }
                
            if (counter.CounterType == CounterType.Relay)
            {
                continue;
            }
            foreach (var pair in counter.CurrentCharactersAtTakeAwaySide)
            {
                // A non-null value marks a slot that is already taken.
                if (pair.Value != null)
                {
                    continue;
                }
                    
                // The counter is recorded even when AddCharacter returns no position; in that case
                // the adventurer keeps the counter without moving.
                var pos = counter.AddCharacter(m_Adventurer);
                m_Adventurer.CurrentCounter = counter;
                    
                if (!pos.HasValue)
                {
                    break;
                }
                    
                m_Adventurer.Go(pos.Value);
                break;
            }
        }
    }

    
    public override TaskStatus OnUpdate()
    {
        return m_Adventurer.CurrentCounter != null ? TaskStatus.Success : TaskStatus.Failure;
    }
}
