/*
 * Conditional that decides whether the adventurer should go fight and, outside activity terrains,
 * moves it toward the nearest monster. OnStart sets m_IsGoCombat, and OnUpdate turns it into
 * Success or Failure. m_Timer limits movement commands to one per two-second interval. m_IsStoped
 * prevents Stop from being called again after the adventurer has already been stopped on arrival.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

public class CombatCheck : Conditional
{
    private Adventurer m_Adventurer;
    private bool m_IsGoCombat;
    private const float m_CheckInterval = 2f;
    private float m_Timer;
    private bool m_IsStoped;
    /// <summary>
    /// Scratch map from each monster to its 2D distance from the adventurer; it is cleared and
    /// rebuilt on each OnStart.
    /// </summary>
    private readonly Dictionary<Monster, float> m_CacheMonsters = new Dictionary<Monster, float>();

    public override void OnAwake()
    {
        base.OnAwake();
        m_Adventurer = transform.GetComponent<Adventurer>();
        // The first movement is allowed only once the interval has passed since awake.
        m_Timer = Time.time + m_CheckInterval;
    }

    public override void OnStart()
    {
        base.OnStart();

        // On terrains 101 and 107 combat is reported without any search.
        if (GameEntity.Terrain.CurrentTerrainId == 101 || GameEntity.Terrain.CurrentTerrainId == 107)
        {
            m_IsGoCombat = true;
            return;
        }

        // On other activity terrains nothing here runs, so m_IsGoCombat keeps its previous value.
        if (!GameEntity.Terrain.IsActivityTerrain)
        {
            m_CacheMonsters.Clear();
            m_IsGoCombat = false;
            if (m_Adventurer.IsArrived && !m_IsStoped)
            {
                m_Adventurer.Stop();
                m_IsStoped = true;
            }
            if (GameEntity.Character.Monsters.Count <= 0 || !m_Adventurer.TryGetModule<CombatModule>(out var combatModule))
            {
                return;
            }
            // When Pulse(true) returns true, combat is reported without choosing a target or
            // moving.
            if (combatModule.Pulse(true))
            {
                m_IsGoCombat = true;
                return;
            }
            foreach (var monster in GameEntity.Character.Monsters)
            {
                if (monster == null)
                {
                    continue;
                }

                m_CacheMonsters.Add(monster, Vector2.Distance(monster.transform.position, m_Adventurer.transform.position));
            }

            // Keeps the smallest distance, with ties going to the first monster enumerated; for
            // example, distances 3, 1.5, 1.5 select the first monster at 1.5.
            Monster target = null;
            var minDistance = float.MaxValue;
            foreach (var pair in m_CacheMonsters)
            {
                if (pair.Value >= minDistance)
                {
                    continue;
                }

                minDistance = pair.Value;
                target = pair.Key;
            }
            if (target == null || !target.TryGetModule<CombatModule>(out var combatModuleTarget))
            {
                return;
            }
            // Movement is issued at most once per interval, and between issues the task still
            // reports combat.
            if (m_Timer < Time.time)
            {
                var position = (Vector2)combatModuleTarget.Owner.gameObject.transform.position;
                // The goal is one unit beside the target on the adventurer's side: with the target
                // at x 4 and the adventurer at x 6, the goal is x 5.
                var isRightDirection = position.x < m_Adventurer.transform.position.x;
                m_Adventurer.Go(position + (isRightDirection ? Vector2.right : Vector2.left));
                m_IsStoped = false;
                m_Timer = Time.time + m_CheckInterval;
            }
            m_IsGoCombat = true;
            combatModule.CanBeAttacked = true;
        }
    }

    public override TaskStatus OnUpdate()
    {
        return m_IsGoCombat ? TaskStatus.Success : TaskStatus.Failure;
    }
}
