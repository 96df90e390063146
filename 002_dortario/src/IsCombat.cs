/*
 * Conditional deciding whether the adventurer enters combat. On activity terrains, an adventurer
 * with an ActivityModule starts a Drop interaction on terrains 100, 102, 103 and 108, reports
 * combat on 101 and 107, and logs an error for any other id. Elsewhere it registers with the
 * combat manager, up to five adventurers, when the scene spawns monsters and the adventurer has a
 * weapon. OnUpdate returns m_GoCombat, except that ActivityModule holders on other terrains
 * succeed while their interaction runs.
 */
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class IsCombat : Conditional
{
    private Adventurer m_Adventurer;
    
    private TaskStatus m_GoCombat = TaskStatus.Failure;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = GetComponent<Adventurer>();
    }

    public override void OnStart()
    {
        base.OnStart();
        m_GoCombat = TaskStatus.Failure;
        // An OrderAdventurer fails here without any checks.
        if (m_Adventurer is OrderAdventurer)
        {
            return;
        }
        if (GameEntity.Terrain.IsActivityTerrain && m_Adventurer.TryGetModule<ActivityModule>(out var activityModule))
        {
            switch (GameEntity.Terrain.CurrentTerrainId)
            {
                case 100:
                case 102:
                case 103:
                case 108:
                    // The Drop interaction runs in the background; m_GoCombat stays Failure, and
                    // OnUpdate uses interaction completion instead.
                    m_Adventurer.Interaction(0, activityModule.Drop, BodyType.Normal).Coroutine();
                    break;
                case 101: 
                case 107:
                    m_GoCombat = TaskStatus.Success; 
                    break;
                default:
                    Debug.LogError($"{GameEntity.Terrain.CurrentTerrainId}，这个沙盘Id没有添加到逻辑中，请联系Alex Moore!");
                    break;
            }
        }        
        else
        {
            if (!TerrainCfgHelper.ExistSpawnMonster(GameEntity.DataCtrl.TerrainData.CurrentScene))
            {
                return;
            }
            // Only an adventurer whose SkinModule lacks a weapon is turned away; one with no
            // SkinModule passes.
            if(m_Adventurer.TryGetModule<SkinModule>(out var skinModule) && !skinModule.HasWeapon)
            {
                return;
            }
            // Limit of five: with four registered this adventurer registers and succeeds, and with
            // five it is unregistered and fails.
            if (GameEntity.Combat.CombatAdventurer.Count < 5)
            {
                GameEntity.Combat.RegisterAdventurer(m_Adventurer);
                m_GoCombat = TaskStatus.Success;
            }
            else
            {
                GameEntity.Combat.UnRegisterAdventurer(m_Adventurer);
            }
        }
    }

    public override TaskStatus OnUpdate()
    {
        if (!m_Adventurer.TryGetModule<ActivityModule>(out _))
        {
            return m_GoCombat;
        }

        switch (GameEntity.Terrain.CurrentTerrainId)
        {
            case 101:
                return m_GoCombat;
            case 107:
                return m_GoCombat;
            default:
                // Succeeds while the interaction is still running and fails once it completes.
                return m_Adventurer.IsInteractionCompleted ? TaskStatus.Failure : TaskStatus.Success;
        }
    }
}
