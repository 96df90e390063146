/*
 * A registry that gives each combat module an increasing integer id for lookup and keeps a
 * duplicate-free list of adventurers currently in combat.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public class CombatCtrl : BaseCtrl
{
    readonly Dictionary<int, CombatModule> m_CombatModules = new Dictionary<int, CombatModule>();
    readonly List<Adventurer> m_CombatAdventurer = new List<Adventurer>();
    /// <summary>
    /// Next id to hand out; it only grows, so ids are never reused after UnRegister.
    /// </summary>
    int m_CombatIndex;

    public IReadOnlyList<Adventurer> CombatAdventurer => m_CombatAdventurer;

    /// <summary>
    /// 获取对象的Combat模块
    /// </summary>
    public CombatModule GetCombatModule(int objectCombatId)
    {
        // A miss logs and returns null, so callers must check for null.
        if (m_CombatModules.TryGetValue(objectCombatId, out CombatModule module))
        {
            return module;
        }

        Debug.Log($"缓存中没有Id：{objectCombatId}");
        return null;
    }

    /// <summary>
    /// 注册
    /// </summary>
    public void Register(CombatModule combatModule)
    {
        // Ids start at 0, so the first three modules get 0, 1 and 2. Registering the same module
        // again gives it a new id and leaves its old key mapped.
        combatModule.CombatId = m_CombatIndex++;
        m_CombatModules.Add(combatModule.CombatId,combatModule);
    }

    /// <summary>
    /// 卸载
    /// </summary>
    public void UnRegister(CombatModule combatModule)
    {
        // Removing an unknown id does nothing.
        m_CombatModules.Remove(combatModule.CombatId);
    }

    /// <summary>
    /// 注册当前战斗中的冒险者
    /// </summary>
    public void RegisterAdventurer(Adventurer adventurer)
    {
        // The Contains check keeps the list free of duplicates.
        if (!m_CombatAdventurer.Contains(adventurer))
        {
            m_CombatAdventurer.Add(adventurer);
        }
    }

    /// <summary>
    /// 移除当前战斗中的冒险者
    /// </summary>
    public void UnRegisterAdventurer(Adventurer adventurer)
    {
        if (m_CombatAdventurer.Contains(adventurer))
        {
            m_CombatAdventurer.Remove(adventurer);
        }
    }
}
