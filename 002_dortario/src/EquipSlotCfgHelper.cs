/*
 * Loads equipment slot configs into a static table keyed by EquipSlot and returns a slot's config,
 * localized name or icon path, with empty strings for an unconfigured slot.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

public static class EquipSlotCfgHelper
{
    private static Dictionary<EquipSlot, Data_EquipSlot> m_EquipSlotCfgs = new Dictionary<EquipSlot, Data_EquipSlot>();

    public static void Init(Data_EquipSlot[] equipSlotCfgs)
    {
        foreach (var cfg in equipSlotCfgs)
        {
            m_EquipSlotCfgs.Add(cfg.Slot, cfg);
        }
    }

    public static Data_EquipSlot GetSlotCfg(EquipSlot slot)
    {
        // A missing slot is logged and cfg stays null, which the getters below turn into
        // string.Empty.
        if (!m_EquipSlotCfgs.TryGetValue(slot, out var cfg))
            Debug.LogError($"没有EquipSlot为{slot}的装备部位数据");
        return cfg;
    }
    public static string GetSlotName(EquipSlot slot)
    {
        var cfg = GetSlotCfg(slot);
        if (cfg == null) return string.Empty;
        return GameEntity.LanguageCtrl.GetById(cfg.Name);
    }
    public static string GetSlotIconPath(EquipSlot slot)
    {
        var cfg = GetSlotCfg(slot);
        if (cfg == null) return string.Empty;
        return cfg.IconPath;
    }
}
