/*
 * Action that removes the combat module, then sends the adventurer to the first adventurer exit
 * position and succeeds at once, without waiting for arrival.
 */
using BehaviorDesigner.Runtime.Tasks;

public class Leave : Action
{
    private Adventurer m_Adventurer;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = transform.GetComponent<Adventurer>();
    }

    public override void OnStart()
    {
        if (m_Adventurer.TryGetModule<CombatModule>(out _))
        {
            m_Adventurer.RemoveModule<CombatModule>();
        }
        // Item2 of the first exit entry is the destination.
        m_Adventurer.Go(GameEntity.Terrain.Positions.Map[Level.PositionsType.AdventurerExitPosition][0].Item2);
    }

    public override TaskStatus OnUpdate()
    {
        return TaskStatus.Success;
    }
}
