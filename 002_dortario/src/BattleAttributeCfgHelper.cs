/*
 * Indexes battle attribute config rows by attribute id and by attribute type, then answers lookups
 * for names, descriptions, effect data and value text. Init must run before any getter. The name,
 * description, pet skill description and effect getters all go through GetAttrCfg, which logs an
 * error and yields null for an unknown id. Each of those getters turns that null into an empty
 * string or Vector3.zero instead of throwing.
 */
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using UnityEngine;

public static class BattleAttributeCfgHelper
{
    /// <summary>
    /// Filled only by Init; Dictionary.Add throws on a repeated AttributeId, so duplicate rows or a
    /// second Init with the same data fail.
    /// </summary>
    private static Dictionary<BattleAttributeEnum, Data_Battle_Attribute> m_AttributeCfgs = new();

    /// <summary>
    /// Groups attribute ids under their AttrType; the HashSet keeps each id once per type.
    /// </summary>
    private static Dictionary<AttributeType, HashSet<BattleAttributeEnum>> m_AttributeTypeSets = new();

    public static void Init(Data_Battle_Attribute[] attributeCfgs)
    {
        foreach (var config in attributeCfgs)
        {
            m_AttributeCfgs.Add(config.AttributeId, config);
            m_AttributeTypeSets
                .GetOrAdd(config.AttrType)
                .Add(config.AttributeId);
        }
    }

    public static Data_Battle_Attribute GetAttrCfg(BattleAttributeEnum battleAttribute)
    {
        if (m_AttributeCfgs.TryGetValue(battleAttribute, out var config))
            return config;

        Debug.LogError($"不存在BattleAttributeEnum为{battleAttribute}的战斗属性表数据");
        return null;
    }

    public static BattleAttributeEnum[] GetBattleAttrsByAttrType(AttributeType type)
    {
        if (m_AttributeTypeSets.TryGetValue(type, out var attributeSets))
        {
            // Returns a fresh array, so callers cannot change the stored set; its order follows
            // HashSet enumeration, not config order.
            return attributeSets.ToArray();
        }

        Debug.LogError($"不存在{type}类型的战斗属性");
        return new BattleAttributeEnum[0];
    }

    public static string GetAttrName(BattleAttributeEnum battleAttribute)
    {
        var config = GetAttrCfg(battleAttribute);
        if (config == null)
            return string.Empty;

        // Name holds a language key, resolved here always with Language.English; Desc and
        // PetSkillDesc below are handled the same way.
        return GameEntity.LanguageCtrl.GetById(config.Name,
            Language.English);
    }

    public static string GetAttrDesc(BattleAttributeEnum battleAttribute)
    {
        var config = GetAttrCfg(battleAttribute);
        if (config == null)
            return string.Empty;

        return GameEntity.LanguageCtrl.GetById(config.Desc,
            Language.English);
    }

    public static string GetAttrPetSkillDesc(BattleAttributeEnum battleAttribute)
    {
        var config = GetAttrCfg(battleAttribute);
        if (config == null)
            return string.Empty;

        return GameEntity.LanguageCtrl.GetById(config.PetSkillDesc,
            Language.English);
    }

    public static string GetAttrEffectPrefabPath(BattleAttributeEnum battleAttribute)
    {
        var config = GetAttrCfg(battleAttribute);
        if (config == null)
            return string.Empty;

        return config.EffectPrefabPath;
    }

    public static Vector3 GetAttrEffectLocalPos(BattleAttributeEnum battleAttribute)
    {
        var config = GetAttrCfg(battleAttribute);
        if (config == null)
            return Vector3.zero;

        return config.EffectLocalPos;
    }

    /// <summary>
    /// 根据属性类型获取属性值字符串
    /// </summary>
    public static string GetValueStr(BattleAttributeEnum battleAttr, double value)
    {
        switch (battleAttr)
        {
            case BattleAttributeEnum.ATK:
            case BattleAttributeEnum.HP:
                return UnitUtils.ConvertCurrencyFormatDynamic(value);
            default:
                // Any attribute other than ATK and HP is shown as a percentage rounded to two
                // decimals, e.g. 12.3456 becomes "12.35%".
                return $"{System.Math.Round(value, 2)}%";
        }
    }
}
