/*
 * Behavior tree action that starts one attack when the task begins and reports Running until that
 * attack finishes. OnAwake caches the CharacterBase. OnStart either wraps a combat-module attack
 * in the character's Interaction call, or, when the object has no character or combat module,
 * plays a Dragon or Thanos attack animation directly. OnUpdate polls the completion flag that
 * matches the path taken: a Dragon's or Thanos's own IsCompleted when the object carries one,
 * otherwise the character's IsInteractionCompleted.
 */
using BehaviorDesigner.Runtime.Tasks;
using ET;
using Dortario.Game;
using UnityEngine;

public class Attack : Action
{
    private CharacterBase m_Character;

    public override void OnAwake()
    {
        base.OnAwake();
        m_Character = GetComponent<CharacterBase>();
    }

    public override void OnStart()
    {
        base.OnStart();
        // Both the character and its CombatModule are needed for the interaction path; if either
        // is missing, the else branch treats the object itself as the attacker.
        if (m_Character != null && m_Character.TryGetModule<CombatModule>(out var combatModule))
        {
            // A local async function lets the terrain checks and awaited interactions run as one
            // task, started below without blocking OnStart.
            async ETTask Interaction()
            {
                // On terrain 101 the target is the milestone scene object, but only when it is a
                // Dragon with a CombatModule; otherwise control falls through to the checks below.
                if (GameEntity.Terrain.CurrentTerrainId == 101)
                {
                    if (GameEntity.ActivityTerrain.ActMilestoneSceneObject is Dragon dragon)
                    {
                        if (dragon.TryGetModule<CombatModule>(out var target))
                        {
                            // The character turns toward the target's hit transform before
                            // ForceAttack, and the return skips the remaining terrain checks.
                            await m_Character.Interaction(0, async () =>
                            {
                                m_Character.FaceTo(target.Owner.HitTrans);
                                await combatModule.ForceAttack(target);
                            }, BodyType.None);
                            return;
                        }
                    }
                }
                // This is a separate if, not an else-if. Terrain 107 targets a Thanos milestone
                // object, and any other id runs a plain Attack only outside activity terrains, so
                // another activity terrain starts no interaction here.
                if (GameEntity.Terrain.CurrentTerrainId == 107)
                {
                    if (GameEntity.ActivityTerrain.ActMilestoneSceneObject is Thanos thanos)
                    {
                        if (thanos.TryGetModule<CombatModule>(out var target))
                        {
                            await m_Character.Interaction(0, async () =>
                            {
                                m_Character.FaceTo(target.Owner.HitTrans);
                                await combatModule.ForceAttack(target);
                            }, BodyType.None);
                            return;
                        }
                    }
                }else if (!GameEntity.Terrain.IsActivityTerrain)
                {
                    await m_Character.Interaction(0, async () =>
                    {
                        await combatModule.Attack();
                    }, BodyType.None);
                }
            }

            // Coroutine() starts the ETTask without awaiting it; OnUpdate sees the outcome only
            // through the completion flags.
            Interaction().Coroutine();
        }
        else
        {
            // Dragon is checked before Thanos, so an object carrying both plays only the Dragon
            // animation.
            if (transform.TryGetComponent(out Dragon monster))
            {
                monster.PlayAttackAnimationAnyway(null).Coroutine();
            }else if (transform.TryGetComponent(out Thanos thanos))
            {
                thanos.PlayAttackAnimationAnyway(null).Coroutine();
            }
        }
    }

    public override TaskStatus OnUpdate()
    {
        // The boss components are checked before the character flag, so an object carrying either
        // one reports that component's completion even if it also has a CharacterBase.
        if (transform.TryGetComponent(out Dragon drag))
        {
            return drag.IsCompleted ? TaskStatus.Success : TaskStatus.Running;
        }
        
        if (transform.TryGetComponent(out Thanos thanos))
        {
            return thanos.IsCompleted ? TaskStatus.Success : TaskStatus.Running;
        }
        return m_Character.IsInteractionCompleted ? TaskStatus.Success : TaskStatus.Running;
    }
}
