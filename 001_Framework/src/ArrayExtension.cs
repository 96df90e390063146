/*
 * Adds helper methods to arrays for lookup, bounds checks, removal, formatting, sorting, filter
 * and map, every and some, reduce, and slicing. The methods share no state, and TryGetAt reuses
 * IsLegalIndex for its bounds check. Most methods handle a null array by returning a fallback
 * value (default, -1, false, null or "null") instead of throwing. Reduce, ReduceRight and Slice
 * throw on bad input. Methods that return arrays build a new one, except RemoveAt with an
 * out-of-range index, which returns the input array itself.
 */
using System;

/// <summary>
/// 数组拓展类，提供一系列常用的拓展方法
/// </summary>
public static partial class ArrayExtension
{
    /// <summary>
    /// 查找符合指定条件的第一个元素
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    /// <param name="del">判断条件</param>
    /// <returns>符合条件的第一个元素，如果没有找到则返回默认值</returns>
    public static T Find<T>(this T[] array, Func<T, bool> del) where T : class
    {
        // T is limited to reference types, so default here and below is null. A null result can
        // mean either "not found" or that a null element matched.
        if (array == null)
        {
            return default;
        }

        // The scan is linear from index 0, so when several elements match, the lowest index wins.
        for (int i = 0; i < array.Length; i++)
        {
            if (del(array[i]))
            {
                return array[i];
            }
        }

        return default;
    }

    /// <summary>
    /// 查找符合指定条件的第一个元素的索引
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    /// <param name="del">判断条件</param>
    /// <returns>符合条件的第一个元素的索引，如果没有找到则返回-1</returns>
    public static int FindIndex<T>(this T[] array, Func<T, bool> del)
    {
        if (array == null)
        {
            return -1;
        }

        for (int i = 0; i < array.Length; i++)
        {
            if (del(array[i]))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// 查找指定值的索引
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    /// <param name="val">要查找的值</param>
    /// <returns>指定值的索引，如果没有找到则返回-1</returns>
    public static int FindIndex<T>(this T[] array, T val)
    {
        if (array == null)
        {
            return -1;
        }

        for (int i = 0; i < array.Length; i++)
        {
            // Uses the element's own Equals, so equality follows whatever that type overrides. The
            // first matching index is returned.
            if (array[i].Equals(val))
            {
                return i;
            }
        }

        return -1;
    }

    /// <summary>
    /// 判断指定索引是否超出数组范围
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    /// <param name="index">要判断的索引</param>
    /// <returns>如果索引超出数组范围则返回true，否则返回false</returns>
    public static bool IsOutOfIndex<T>(this T[] array, int index)
    {
        // This is the exact complement of IsLegalIndex, and a null array is out of range for every
        // index. Example: for length 3, -1 and 3 give true, while 0 to 2 give false.
        return array == null || index < 0 || index >= array.Length;
    }

    /// <summary>
    /// 判断指定索引是否在数组范围内
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    /// <param name="index">要判断的索引</param>
    /// <returns>如果索引在数组范围内则返回true，否则返回false</returns>
    public static bool IsLegalIndex<T>(this T[] array, int index)
    {
        return array != null && index >= 0 && index < array.Length;
    }

    /// <summary>
    /// 尝试获取指定索引处的值
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    /// <param name="index">索引</param>
    /// <param name="val">输出值</param>
    /// <returns>如果成功获取到值则返回true，否则返回false</returns>
    public static bool TryGetAt<T>(this T[] array, int index, out T val)
    {
        // On a null array or a bad index, val is set to default and false is returned instead of
        // throwing.
        if (!IsLegalIndex(array, index))
        {
            val = default;
            return false;
        }

        val = array[index];
        return true;
    }

    /// <summary>
    /// 移除指定索引处的元素
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    /// <param name="index">要移除的元素的索引</param>
    /// <returns>移除元素后的新数组</returns>
    public static T[] RemoveAt<T>(this T[] array, int index)
    {
        // Null or empty input gives a new zero-length array, never null.
        if (array == null || array.Length == 0)
        {
            return new T[] { };
        }

        if (index < 0 || index >= array.Length)
        {
            // An out-of-range index returns the same array instance, not a copy.
            return array;
        }

        // Copies every element except the one at index, moving later elements down by one.
        // Example: [a, b, c] with index 1 gives [a, c].
        T[] newArray = new T[array.Length - 1];
        int j = 0;
        for (int i = 0; i < array.Length; i++)
        {
            if (i != index)
            {
                newArray[j++] = array[i];
            }
        }

        return newArray;
    }

    /// <summary>
    /// 将数组转换为一个详细的String
    /// </summary>
    /// <typeparam name="T">数组元素类型</typeparam>
    /// <param name="array">目标数组</param>
    public static string ToDetailString<T>(this T[] array)
    {
        if (array == null)
        {
            return "null";
        }

        if (array.Length == 0)
        {
            return "[]";
        }

        // Each element takes two slots, its text and then a ", " separator, and the pieces are
        // passed to TextUtils.Combine. Example: [1, 2] builds {"1", ", ", "2", ", "}.
        var result = new string[array.Length * 2];
        for (int i = 0; i < array.Length; i++)
        {
            result[i * 2] = array[i].ToString();
            result[i * 2 + 1] = ", ";
        }

        return TextUtils.Combine(result);
    }

    public static void Sort<T>(this T[] array, Comparison<T> comparer)
    {
        // Null and empty arrays return without calling Array.Sort. Otherwise the array is sorted
        // in place with the caller's comparison.
        if (array == null)
        {
            return;
        }

        if (array.Length == 0)
        {
            return;
        }

        Array.Sort(array, comparer);
    }
    /// <summary>
    /// 过滤数组中的元素并返回一个新的数组，该数组包含经过指定谓词过滤后的元素
    /// 未通过过滤的元素将被替换为其类型的默认值
    /// </summary>
    /// <typeparam name="T">数组元素的类型</typeparam>
    /// <param name="array">要过滤的数组</param>
    /// <param name="pridecate">用于过滤每个元素是否保留在新数组中的谓词</param>
    /// <returns>一个新的数组，其中仅包含通过谓词过滤的元素，其他位置被填充为默认值</returns>
    public static T[] Filiter<T>(this T[] array, Predicate<T> pridecate)
    {
        if (array == null)
        {
            return null;
        }

        // The output keeps the input's length and positions, and rejected slots stay default(T).
        // Example: [1, 2, 3] keeping odd numbers gives [1, 0, 3].
        T[] newArr = new T[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            if (pridecate(array[i]))
            {
                newArr[i] = array[i];
            }
        }

        return newArr;
    }

    /// <summary>
    /// 对数组中的每个元素应用指定的函数，并将结果作为新数组返回
    /// </summary>
    /// <typeparam name="T1">原数组元素的类型</typeparam>
    /// <typeparam name="T2">结果数组元素的类型</typeparam>
    /// <param name="array">要映射的数组</param>
    /// <param name="pridecate">对数组中的每个元素应用的函数</param>
    /// <returns>一个新的数组，其中包含对原数组中每个元素应用指定函数后的结果</returns>
    public static T2[] Map<T1, T2>(this T1[] array, Func<T1, T2> pridecate)
    {
        if (array == null)
        {
            return null;
        }

        // The result has one slot per input element, in the same order. The function runs once per
        // element, left to right.
        T2[] result = new T2[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            result[i] = pridecate(array[i]);
        }

        return result;
    }

    /// <summary>
    /// 判断数组中的每个元素是否都满足指定条件
    /// </summary>
    /// <typeparam name="T">数组元素的类型</typeparam>
    /// <param name="array">要检查的数组</param>
    /// <param name="pridecate">用于检查每个元素是否满足条件的谓词</param>
    /// <returns>如果数组中的所有元素都满足指定条件，则返回true；否则返回false</returns>
    public static bool Every<T>(this T[] array, Func<T, bool> pridecate)
    {
        if (array == null)
        {
            return false;
        }

        // An empty array has nothing that can fail, so it returns true, unlike a null array. The
        // scan stops at the first element that fails.
        foreach (var one in array)
        {
            if (!pridecate(one))
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 判断数组中是否有任何元素满足指定条件
    /// </summary>
    /// <typeparam name="T">数组元素的类型</typeparam>
    /// <param name="array">要检查的数组</param>
    /// <param name="predicate">用于检查每个元素是否满足条件的谓词</param>
    /// <returns>如果数组中任意一个元素满足指定条件，则返回true；否则返回false</returns>
    public static bool Some<T>(this T[] array, Func<T, bool> predicate)
    {
        if (array == null)
        {
            return false;
        }

        // Stops at the first match. An empty array returns false.
        foreach (var one in array)
        {
            if (predicate(one))
            {
                return true;
            }
        }

        return false;
    }
    /// <summary>
    /// Left fold seeded with the first element, so func runs Length - 1 times and a one-element
    /// array returns that element unchanged. Example: [1, 2, 3] with (a, b) =&gt; a - b gives (1 -
    /// 2) - 3 = -4.
    /// </summary>
    public static T Reduce<T>(this T[] array, Func<T, T, T> func)
    {
        // Null or empty input throws, because there is no seed value.
        if (array == null || array.Length == 0)
        {
            throw new ArgumentException("数组不能为空");
        }

        T result = array[0];
        for (int i = 1; i < array.Length; i++)
        {
            result = func(result, array[i]);
        }

        return result;
    }
    /// <summary>
    /// Mirror of Reduce: it starts from the last element, walks toward index 0, and always passes
    /// the accumulator as func's first argument. Example: [1, 2, 3] with (a, b) =&gt; a - b gives
    /// (3 - 2) - 1 = 0.
    /// </summary>
    public static T ReduceRight<T>(this T[] array, Func<T, T, T> func)
    {
        if (array == null || array.Length == 0)
        {
            throw new ArgumentException("数组不能为空");
        }

        T result = array[array.Length - 1];
        for (int i = array.Length - 2; i >= 0; i--)
        {
            result = func(result, array[i]);
        }

        return result;
    }
    /// <summary>
    /// 获取指定索引范围内的子数组。
    /// </summary>
    /// <param name="array">原始数组。</param>
    /// <param name="startIndex">起始索引（包括）。</param>
    /// <param name="endIndex">结束索引（不包括）。</param>
    /// <returns>返回指定范围内的子数组。</returns>
    public static T[] Slice<T>(this T[] array, int startIndex, int endIndex)
    {
        // The range is half-open, [startIndex, endIndex), and equal indices give an empty array. A
        // negative start, an end beyond Length, or a start greater than the end throws. Example:
        // on length 5, Slice(1, 3) copies indices 1 and 2.
        if (startIndex < 0 || endIndex > array.Length || startIndex > endIndex)
        {
            throw new ArgumentException("Invalid index range");
        }

        T[] slicedArray = new T[endIndex - startIndex];
        for (int i = startIndex; i < endIndex; i++)
        {
            slicedArray[i - startIndex] = array[i];
        }

        return slicedArray;
    }
}
