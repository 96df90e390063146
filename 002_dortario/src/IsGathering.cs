/*
 * Conditional that, when the employee's ProductionModule is not full, finds the nearest gathering
 * point that accepts the module's GatheringPointId and passes it to SetGatheringPoint. It succeeds
 * only when that call returns true.
 */
using System.Collections.Generic;
using BehaviorDesigner.Runtime.Tasks;
using UnityEngine;

/// <summary>
/// 是否采集
/// </summary>
public class IsGathering : Conditional {
    private Employee m_Employee;
    private TaskStatus m_IsGathering = TaskStatus.Failure;
    /// <summary>
    /// Maps each eligible point to its distance from the employee; it is cleared on every OnStart
    /// so it holds only the current scan.
    /// </summary>
    private readonly Dictionary<GatheringPoint, float> m_CachedGatheringPoints = new Dictionary<GatheringPoint, float>();

    public override void OnAwake() {
        base.OnAwake();
        m_Employee = GetComponent<Employee>();
    }

    public override void OnStart() {
        base.OnStart();
        m_CachedGatheringPoints.Clear();
        m_IsGathering = TaskStatus.Failure;
        // A missing or full module fails without searching.
        if (!m_Employee.TryGetModule(out ProductionModule module) || module.IsFull) {
            return;
        }

        // When no point qualifies, null is passed, and the result depends on what
        // SetGatheringPoint returns for null.
        if (module.SetGatheringPoint(FindNearestGatheringPoint())) {
            m_IsGathering = TaskStatus.Success;
        }

        GatheringPoint FindNearestGatheringPoint() {
            foreach (var gatheringPoint in GameEntity.GatheringPoint.GatheringPoints) {
                if (!gatheringPoint.CanGather(module.GatheringPointId)) {
                    continue;
                }

                // Vector2.Distance ignores z, so for an employee at (0,0), points at (3,4) and
                // (1,1) give 5 and about 1.41, and the second is chosen.
                m_CachedGatheringPoints.Add(gatheringPoint, Vector2.Distance(m_Employee.transform.position, gatheringPoint.transform.position));
            }

            if (m_CachedGatheringPoints.Count == 0) {
                Debug.LogWarning("Gathering point not found");
                return null;
            }

            var minDifference = float.MaxValue;
            GatheringPoint target = null;
            foreach (var kvp in m_CachedGatheringPoints) {
                // Strict less-than keeps the first point seen among equal distances.
                if (kvp.Value < minDifference) {
                    minDifference = kvp.Value;
                    target = kvp.Key;
                }
            }

            if (target != null) {
                return target;
            }

            Debug.LogError("排序结果为空");
            return null;
        }
    }

    public override TaskStatus OnUpdate() {
        return m_IsGathering;
    }
}
