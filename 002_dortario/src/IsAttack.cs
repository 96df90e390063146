/*
 * Conditional that decides in OnStart whether the owner may attack now. On terrains 101 and 107, a
 * Dragon or Thanos on the object decides through CanAttack; otherwise a living Adventurer whose
 * CombatModule.CanAttack is true succeeds. On other terrains, the character must be able to
 * attack, stand in the combat area, and have Pulse(false) find a living target.
 */
using BehaviorDesigner.Runtime.Tasks;
using Dortario.Game;

public class IsAttack : Conditional
{
    private CharacterBase m_Character;
    private bool m_IsSuccess;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Character = transform.GetComponent<CharacterBase>();
    }

    public override void OnStart()
    {
        base.OnStart();
        m_IsSuccess = false;
        if (GameEntity.Terrain.CurrentTerrainId == 101)
        {
            if (transform.TryGetComponent<Dragon>(out var dragon) && dragon.CanAttack())
            {
                m_IsSuccess = true;
                return;
            }          
            
            // A boss object whose CanAttack fails reaches here, and it succeeds only if it is also
            // a living Adventurer.
            if(m_Character != null && m_Character.TryGetModule<CombatModule>(out var combatModule))
            {
                // The property pattern requires an Adventurer whose Health is above zero.
                if(m_Character is Adventurer { Health: > 0 } && combatModule.CanAttack)
                {
                    m_IsSuccess = true;
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else if (GameEntity.Terrain.CurrentTerrainId == 107)
        {
            if (transform.TryGetComponent<Thanos>(out var thanos) && thanos.CanAttack())
            {
                m_IsSuccess = true;
                return;
            }       
            
            if(m_Character != null && m_Character.TryGetModule<CombatModule>(out var combatModule))
            {
                if(m_Character is Adventurer { Health: > 0 } && combatModule.CanAttack)
                {
                    m_IsSuccess = true;
                    return;
                }
            }
            else
            {
                return;
            }
        }
        else if (m_Character.TryGetModule<CombatModule>(out var combat) && combat.CanAttack &&
            GameEntity.Terrain.InCombatArea(m_Character.transform.position))
        {
            // The target's Health is checked too, so a Pulse hit on a dead target fails.
            if (combat.Pulse(false, out var target) && target.Owner.Health > 0)
            {
                m_IsSuccess = true;
            }
        }
    }

    public override TaskStatus OnUpdate()
    {
        return m_IsSuccess ? TaskStatus.Success : TaskStatus.Failure;
    }
}
