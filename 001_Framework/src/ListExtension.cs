/*
 * List versions of the array helpers: string formatting, filtering (into a new list or in place),
 * mapping, every and some, left and right reduce, and slicing. Unlike the array Filiter, the list
 * version drops rejected items, so its output can be shorter than the input. Null lists give null,
 * false or "null", while the reduce and slice helpers throw on invalid input.
 */
using System;
using System.Collections.Generic;
using System.Text;

public static class ListExtension
{
    /// <summary>
    /// One StringBuilder shared by every ToArrayString call and cleared at the start of each, so no
    /// builder is allocated per call.
    /// </summary>
    private static StringBuilder sbr = new StringBuilder();

    /// <summary>
    /// 将列表转换为字符串形式的数组
    /// </summary>
    /// <typeparam name="T">列表元素类型</typeparam>
    /// <param name="list">目标列表</param>
    /// <returns>列表的字符串表示形式</returns>
    public static string ToArrayString<T>(this List<T> list)
    {
        if (list == null)
        {
            return "null";
        }

        sbr.Clear();
        sbr.Append("[");
        // The separator goes only between elements. Example: [1, 2, 3] gives "[1, 2, 3]", and an
        // empty list gives "[]".
        for (int i = 0; i < list.Count; i++)
        {
            sbr.Append(list[i].ToString());
            if (i != list.Count - 1)
            {
                sbr.Append(", ");
            }
        }

        sbr.Append("]");

        return sbr.ToString();
    }

    /// <summary>
    /// 根据指定的条件过滤列表元素，并返回一个新的列表，该列表包含满足条件的元素
    /// </summary>
    /// <typeparam name="T">列表元素类型</typeparam>
    /// <param name="list">目标列表</param>
    /// <param name="pridecate">用于匹配列表元素的条件</param>
    /// <returns>一个新的列表，其中包含满足条件的元素</returns>
    public static List<T> Filiter<T>(this List<T> list, Predicate<T> pridecate)
    {
        if (list == null)
        {
            return null;
        }

        // Matches are added in their original order. Rejected items are dropped, not replaced by
        // defaults.
        List<T> newList = new List<T>();
        for (int i = 0; i < list.Count; i++)
        {
            if (pridecate(list[i]))
            {
                newList.Add(list[i]);
            }
        }

        return newList;
    }

    /// <summary>
    /// 原地根据指定的条件过滤列表中的元素，改变原始列表，移除不满足条件的元素
    /// </summary>
    /// <typeparam name="T">列表元素类型</typeparam>
    /// <param name="list">目标列表</param>
    /// <param name="pridecate">用来匹配列表元素的条件</param>
    public static void FiliterInSelf<T>(this List<T> list, Predicate<T> pridecate)
    {
        if (list == null)
        {
            return;
        }

        // Walking backward means RemoveAt only shifts elements already visited, so no element is
        // skipped. Example: [1, 2, 3, 4] keeping even numbers removes index 2, then index 0,
        // leaving [2, 4].
        for (int i = list.Count - 1; i >= 0; i--)
        {
            if (!pridecate(list[i]))
            {
                list.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 将列表中的每个元素应用于指定的函数，并将结果存储在一个新的列表中
    /// </summary>
    /// <typeparam name="T1">原始列表元素类型</typeparam>
    /// <typeparam name="T2">映射后的列表元素类型</typeparam>
    /// <param name="list">目标列表</param>
    /// <param name="pridecate">将应用于列表中每个元素的函数</param>
    /// <returns>一个新的列表，其中包含将指定函数应用于原始列表中每个元素后的结果</returns>
    public static List<T2> Map<T1, T2>(this List<T1> list, Func<T1, T2> pridecate)
    {
        if (list == null)
        {
            return null;
        }

        // One result per element, in the same order.
        List<T2> newList = new List<T2>();
        foreach (var one in list)
        {
            newList.Add(pridecate(one));
        }

        return newList;
    }

    /// <summary>
    /// 检查列表中的每个元素是否都满足指定的条件
    /// </summary>
    /// <typeparam name="T">列表中元素的类型</typeparam>
    /// <param name="list">要检查的列表</param>
    /// <param name="pridecate">用来检查列表中的每个元素是否满足条件的谓词</param>
    /// <returns>如果列表中的每个元素都满足指定的条件，则返回true；否则返回false</returns>
    public static bool Every<T>(this List<T> list, Func<T, bool> pridecate)
    {
        if (list == null)
        {
            return false;
        }

        // An empty list returns true. The scan stops at the first element that fails.
        foreach (var one in list)
        {
            if (!pridecate(one))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 检查列表中是否有任何元素满足指定的条件
    /// </summary>
    /// <typeparam name="T">列表中元素的类型</typeparam>
    /// <param name="list">要检查的列表</param>
    /// <param name="predicate">用来检查列表中任意一个元素是否满足条件的谓词</param>
    /// <returns>如果列表中有任何一个元素满足指定的条件，则返回true；否则返回false</returns>
    public static bool Some<T>(this List<T> list, Func<T, bool> predicate)
    {
        if (list == null)
        {
            return false;
        }

        // An empty list returns false. The scan stops at the first match.
        foreach (var one in list)
        {
            if (predicate(one))
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// 对列表中的元素进行从左到右的关联计算
    /// </summary>
    /// <typeparam name="T">列表中元素的类型</typeparam>
    /// <param name="list">要操作的列表</param>
    /// <param name="func">用于计算的关联函数</param>
    /// <returns>列表中元素的关联计算结果</returns>
    /// <exception cref="ArgumentException">如果列表为空，则抛出异常</exception>
    public static T Reduce<T>(this List<T> list, Func<T, T, T> func)
    {
        if (list == null || list.Count == 0)
        {
            throw new ArgumentException("列表不能为空");
        }

        // Seeded with the first element, so a one-item list returns that item. Example: [1, 2, 3]
        // with (a, b) => a - b gives (1 - 2) - 3 = -4.
        T result = list[0];
        for (int i = 1; i < list.Count; i++)
        {
            result = func(result, list[i]);
        }

        return result;
    }
    /// <summary>
    /// 对列表中的元素进行从右到左的关联计算
    /// </summary>
    /// <typeparam name="T">列表中元素的类型</typeparam>
    /// <param name="list">要操作的列表</param>
    /// <param name="func">用于计算的关联函数</param>
    /// <returns>列表中元素的关联计算结果</returns>
    /// <exception cref="ArgumentException">如果列表为空，则抛出异常</exception>
    public static T ReduceRight<T>(this List<T> list, Func<T, T, T> func)
    {
        if (list == null || list.Count == 0)
        {
            throw new ArgumentException("列表不能为空");
        }

        // Seeded with the last element and walks toward index 0, always passing the accumulator as
        // func's first argument. Example: [1, 2, 3] with (a, b) => a - b gives (3 - 2) - 1 = 0.
        T result = list[list.Count - 1];
        for (int i = list.Count - 2; i >= 0; i--)
        {
            result = func(result, list[i]);
        }

        return result;
    }
    /// <summary>
    /// 获取指定范围内的列表子集
    /// </summary>
    /// <param name="list">原始列表</param>
    /// <param name="startIndex">子列表的起始索引（包括指定索引）</param>
    /// <param name="endIndex">子列表的结束索引（不包括指定索引）</param>
    /// <returns>包含指定范围内元素的新列表</returns>
    public static List<T> Slice<T>(this List<T> list, int startIndex, int endIndex)
    {
        // The range is half-open, [startIndex, endIndex), and equal indices give an empty list.
        // Example: Slice(1, 3) on five items returns items 1 and 2.
        if (startIndex < 0 || endIndex > list.Count || startIndex > endIndex)
        {
            throw new ArgumentException("Invalid index range");
        }

        List<T> slicedList = new List<T>();
        for (int i = startIndex; i < endIndex; i++)
        {
            slicedList.Add(list[i]);
        }

        return slicedList;
    }
}
