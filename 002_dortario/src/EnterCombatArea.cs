/*
 * Behavior tree action that sends the monster toward a random combat spot at start and reports
 * success at once, without waiting for arrival.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;
using Action = BehaviorDesigner.Runtime.Tasks.Action;

public class EnterCombatArea : Action
{
    private Monster m_Monster;

    // 打架是落脚点是怪物进入地图后的随机位置
    public override void OnAwake()
    {
        base.OnAwake();
        m_Monster = transform.GetComponent<Monster>();
    }
    
    public override void OnStart()
    {
        base.OnStart();
        // Closest combat-bounds point plus a unit-circle offset, so the spot can lie up to one
        // unit outside.
        var randomSpot = (Vector2)GameEntity.Terrain.Positions.CombatBounds.ClosestPoint(m_Monster.transform.position) + Random.insideUnitCircle;
        m_Monster.Go(randomSpot);
    }

    public override TaskStatus OnUpdate()
    {
        return TaskStatus.Success;
    }
}
