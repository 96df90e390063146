/*
 * Groups adventurer configs by type at Init and draws random appearance pieces from those groups.
 * Init must run first, and a duplicate AdventurerId or type row throws there because
 * Dictionary.Add is used.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdventurerCfgHelper
{
    private static readonly Dictionary<int, Data_Adventurer> m_AdventurerCfgs = new Dictionary<int, Data_Adventurer>();

    private static readonly Dictionary<AdventurerType, List<Data_Adventurer>> m_AdventurerCfgsByType = new Dictionary<AdventurerType, List<Data_Adventurer>>();
    private static readonly Dictionary<AdventurerType, Data_AdventurerType> m_AdventurerTypes = new Dictionary<AdventurerType, Data_AdventurerType>();
    public static void Init(Data_Adventurer[] dataAdventurers, Data_AdventurerType[] dataAdventurerTypes)
    {
        foreach (var cfg in dataAdventurers)
        {
            m_AdventurerCfgs.Add(cfg.AdventurerId, cfg);
            if (m_AdventurerCfgsByType.TryGetValue(cfg.Type, out var list)) {
                list.Add(cfg);
            } else {
                m_AdventurerCfgsByType.Add(cfg.Type, new List<Data_Adventurer>{cfg});
            }
        }
        foreach (var dataAdventurerType in dataAdventurerTypes)
        {
            m_AdventurerTypes.Add(dataAdventurerType.Type, dataAdventurerType);
        }
    }

    public static BodyType GetBaseEquipByType(AdventurerType adventurerType, ref Dictionary<EquipSlot, int> currentEquip, bool withWeapon)
    {
        // Picks one random config of the type, clears the caller's dictionary and fills helmet and
        // suit, plus weapon only when withWeapon is set, each from that config's base list, then
        // returns its body type. A type with no configs throws from the indexer.
        var cfgs = m_AdventurerCfgsByType[adventurerType];
        
        var cfg = cfgs.Random();
        currentEquip.Clear();
        if (withWeapon)
        {
            currentEquip.Add(EquipSlot.Weapon, cfg.WeaponBase.Random());
        }
        currentEquip.Add(EquipSlot.Helmet, cfg.HelmetBase.Random());
        currentEquip.Add(EquipSlot.Suit, cfg.SuitBase.Random());
        return cfg.BodyType;
    }

    /// <summary>
    /// Returns null, with a plain log message rather than an error, when the type has no row.
    /// </summary>
    public static Data_AdventurerType GetCombatConfig(AdventurerType adventurerType)
    {
        if (m_AdventurerTypes.TryGetValue(adventurerType, out var cfg))
        {
            return cfg;
        }
        Debug.Log($"没有找到{adventurerType}对应的职业配置");
        return null;
    }

    public static (string eye, string skin) GetEyeAndSkinColor(AdventurerType adventurerType)
    {
        // Draws its own random config, so the eye and skin may come from a different row than a
        // preceding GetBaseEquipByType call.
        var cfgs = m_AdventurerCfgsByType[adventurerType];
        
        var cfg = cfgs.Random();
        return (cfg.Eyes.Random(), cfg.Skins.Random());
    }
    
    /// <summary>
    /// SpeedMan from the normal config times the Buff8 technology effect value.
    /// </summary>
    public static float GetAdventureMaxMoveSpeed()
    {
        var speedNormal = NormalCfgHelper.Data.SpeedMan;
        var bonus = TechnologyCfgHelper.GetCurrentEffectNum(TechnologyBuffEnum.Buff8);
        return speedNormal * bonus;
    }
}
