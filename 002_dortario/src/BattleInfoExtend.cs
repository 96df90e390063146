/*
 * Derives views of a BattleInfo, using BattleAttributeCfgHelper to map attribute categories to
 * their attributes: one copies chosen categories into a fresh info, the other ranks positive
 * attack/defence attributes.
 */
using System;

public static class BattleInfoExtend
{
    public static BattleInfo SelectInfoByAttributeType(this BattleInfo info, AttributeType selectType)
    {
        BattleInfo res = new BattleInfo();
        foreach (AttributeType type in Enum.GetValues(typeof(AttributeType)))
        {
            // AttributeType is tested as bit flags; each value sharing a bit with selectType
            // contributes, and a value of 0 never matches.
            if ((type & selectType) != 0)
            {
                foreach (BattleAttributeEnum attribute in BattleAttributeCfgHelper.GetBattleAttrsByAttrType(type))
                {
                    double value = info.GetValueByAttribute(attribute);
                    res.SetValueByAttribute(attribute, value);
                }
            }
        }
        return res;
    }

    /// <summary>
    /// The attack/defence attributes the info holds (value above 0), highest value first.
    /// </summary>
    public static BattleAttributeEnum[] GetBestBattleAttributeEnums(this BattleInfo info)
    {
        var attrs = Array.FindAll(BattleAttributeCfgHelper.GetBattleAttrsByAttrType(AttributeType.Attribute),
            attr => info.GetValueByAttribute(attr) > 0);
        // Comparing b against a gives descending order; Array.Sort is unstable, so ties may come
        // out in any order.
        Array.Sort(attrs, (a, b) => info.GetValueByAttribute(b).CompareTo(info.GetValueByAttribute(a)));
        return attrs;
    }
}
