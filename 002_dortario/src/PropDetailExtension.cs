/*
 * Helpers over collections of prop details. CombineSameProps sums counts per prop id and builds
 * one new detail per id, in array and list forms. GetTransferResult returns its input as is when
 * no types are given, and otherwise builds a new list, sorting details by whether their type is in
 * the requested set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 对于道具详情的一些拓展
/// </summary>
public static class PropDetailExtension
{
    /// <summary>
    /// 合并一样的道具
    /// </summary>
    /// <param name="propDetails"></param>
    /// <returns></returns>
    public static BasePropDetail[] CombineSameProps(this BasePropDetail[] propDetails)
    {
        // Counts start at 0 on first sight of an id, so [A:2, B:1, A:3] gives A:5 and B:1; an
        // empty array gives an empty result.
        Dictionary<int, double> propIdCount = new Dictionary<int, double>();
        foreach (var propDetail in propDetails)
        {
            if (!propIdCount.ContainsKey(propDetail.PropID))
            {
                propIdCount.Add(propDetail.PropID, 0);
            }
            propIdCount[propDetail.PropID] += propDetail.PropCount;
        }

        var items = new BasePropDetail[propIdCount.Count];
        int itemIndex = 0;
        foreach (var item in propIdCount)
        {
            // Each merged entry is a new detail built from id and total, not one of the input
            // objects.
            items[itemIndex++] = BasePropDetail.Create(item.Key, item.Value);
        }

        return items;
    }

    /// <summary>
    /// 合并一样的道具
    /// </summary>
    /// <param name="propDetails"></param>
    /// <returns></returns>
    public static List<BasePropDetail> CombineSameProps(this List<BasePropDetail> propDetails)
    {
        // Same merge as the array overload, returning a list.
        Dictionary<int, double> propIdCount = new Dictionary<int, double>();
        foreach (var propDetail in propDetails)
        {
            if (!propIdCount.ContainsKey(propDetail.PropID))
            {
                propIdCount.Add(propDetail.PropID, 0);
            }
            propIdCount[propDetail.PropID] += propDetail.PropCount;
        }

        var items = new List<BasePropDetail>();
        foreach (var item in propIdCount)
        {
            items.Add(BasePropDetail.Create(item.Key, item.Value));
        }

        return items;
    }

    /// <summary>
    /// 得到转换之后的结果
    /// </summary>
    /// <param name="propDetails"></param>
    /// <returns></returns>
    public static BasePropDetail[] GetTransferResult(this BasePropDetail[] propDetails, params GamePropsTypeEnum[] needTransferTypes)
    {
        // Converts to a list, runs the list overload and copies the result back into an array.
        return GetTransferResult(propDetails.ToList(), needTransferTypes).ToArray();
    }

    /// <summary>
    /// 得到转换之后的结果
    /// </summary>
    /// <param name="propDetails"></param>
    /// <returns></returns>
    public static IList<BasePropDetail> GetTransferResult(this IList<BasePropDetail> propDetails, params GamePropsTypeEnum[] needTransferTypes)
    {
        // With no types given, the same collection object is returned, not a copy.
        if (needTransferTypes == null || needTransferTypes.Length == 0)
            return propDetails;

        HashSet<GamePropsTypeEnum> needTransferTypesSet = new HashSet<GamePropsTypeEnum>(needTransferTypes);

        List<BasePropDetail> result = new List<BasePropDetail>();
        foreach (var prop in propDetails)
        {
            GamePropsTypeEnum propType = prop.PropType;
            if (!needTransferTypesSet.Contains(propType))
            {
                result.Add(prop);
                continue;
            }

            Debug.LogError("请补充逻辑");
            result.Add(prop);
        }

        return result;
    }
}
