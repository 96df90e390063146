/*
 * Reads equipment and spine slot configs into lookups at Init and builds asset paths and display
 * data from them. Equipment ids 1 to 99 count as tools, which changes the folder their sprite
 * paths resolve to, and GetSpritePaths pairs each spine slot of an item with the path at the same
 * index. Getters treat id 0 as no equipment and return null or an empty default without logging,
 * while unknown ids log an error.
 */
using System.Collections.Generic;
using Dortario.Framework;
using UnityEngine;

/// <summary>
///     装备相关的可扩展类
/// </summary>
public static class EquipCfgExtend
{
    private const string EquipsPathFormat = "Assets/ResBundles/UITextures/EquipSkins/{0}.png";

    private const string ToolsPathFormat = "Assets/ResBundles/UITextures/Tools/{0}.png";

    /// <summary>
    ///     装备外观贴图路径
    /// </summary>
    public static string SpritePath(this Data_Equip cfg, int index)
    {
        // index must lie inside SpritePaths; the stored value is only the name inserted into the
        // folder format.
        var path = cfg.SpritePaths[index];
        if (IsTool(cfg)) return string.Format(ToolsPathFormat, path);

        return string.Format(EquipsPathFormat, path);
    }

    public static bool IsTool(this Data_Equip cfg)
    {
        var id = cfg.EquipId;
        // Inclusive range check: 1 and 99 are tools, 100 is not.
        if (id is >= 1 and <= 99) return true;
        return false;
    }
}

/// <summary>
///     装备配置表访问类
/// </summary>
public static class EquipCfgHelper
{
    private static readonly Dictionary<int, Data_Equip> m_EquipCfgs = new Dictionary<int, Data_Equip>();

    /// <summary>
    ///     装备插槽代表的精灵贴图
    /// </summary>
    private static readonly Dictionary<EquipSpineSlot, Data_Equip_SpineSlot> m_EquipSpineSlots =
        new Dictionary<EquipSpineSlot, Data_Equip_SpineSlot>();

    public static void Init(Data_Equip[] equipCfgs, Data_Equip_SpineSlot[] slotCfgs)
    {
        // Dictionary.Add throws on a duplicate EquipId or SpineSlot, and a second Init call
        // duplicates every key.
        foreach (var cfg in equipCfgs) m_EquipCfgs.Add(cfg.EquipId, cfg);

        foreach (var slotCfg in slotCfgs) m_EquipSpineSlots.Add(slotCfg.SpineSlot, slotCfg);
    }

    /// <summary>
    ///     获取装备数据
    /// </summary>
    public static Data_Equip GetEquipCfg(int equipId)
    {
        if (equipId == 0)
        {
            return null;
        }
        // A missing id logs an error and returns null through the default that TryGetValue leaves.
        if (!m_EquipCfgs.TryGetValue(equipId, out var ret)) Debug.LogError($"不存在AppearanceId为{equipId}的装备外观数据");
        return ret;
    }
    
    // 是否可以发射子弹
    public static bool CanFireBullet(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        if (cfg == null)
        {
            return false;
        }

        // A BulletId of 0 means the equipment fires no bullets.
        return cfg.BulletId != 0;
    }

    /// <summary>
    ///     获取装备插槽配置
    /// </summary>
    public static Data_Equip_SpineSlot GetEquipSpineSlot(EquipSpineSlot spineSlot)
    {
        if (m_EquipSpineSlots.TryGetValue(spineSlot, out var cfg)) return cfg;
        Debug.LogError("EquipAppearCfgHelper.GetEquipSpineSlot: spineSlot = " + spineSlot);
        return null;
    }

    /// <summary>
    ///     获取装备杆资源路径
    /// </summary>
    public static Dictionary<EquipSpineSlot, string> GetSpritePaths(int equipId)
    {
        var dict = new Dictionary<EquipSpineSlot, string>();
        var equipAppearCfg = GetEquipCfg(equipId);
        if (equipAppearCfg == null) return dict;
        // SpineSlots and SpritePaths are read by the same index, so SpritePaths needs at least as
        // many entries; a repeated slot throws on Add.
        for (var i = 0; i < equipAppearCfg.SpineSlots.Length; i++)
            dict.Add(equipAppearCfg.SpineSlots[i], equipAppearCfg.SpritePath(i));

        return dict;
    }

    public static AdventurerType GetEquipAdventurerType(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        if (cfg == null) return AdventurerType.None;
        return cfg.AdventurerType;
    }

    public static EquipSlot GetEquipSlot(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        if (cfg == null) return EquipSlot.None;
        return cfg.Slot;
    }
    
    /// <summary>
    /// 装备Icon
    /// </summary>
    public static string GetEquipIconPath(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        if (cfg == null)
            return string.Empty;
        return cfg.IconPath;
    }
    /// <summary>
    /// 获取装备名称
    /// </summary>
    public static string GetEquipName(int equipId)
    {
        var cfg = GetEquipCfg(equipId);
        if (cfg == null)
            return string.Empty;
        
        // Name is a language key resolved with ChineseSimplified passed explicitly.
        return GameEntity.LanguageCtrl.GetById(cfg.Name, Language.ChineseSimplified);
    }
}
