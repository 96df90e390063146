using UnityEngine;
using System;
using System.Collections.Generic;

public static class DictionaryExtension
{
    /// <summary>
    /// Fills trigger conditions from config rows: each row is the check type followed by its parameters.
    /// A type given twice keeps the later row.
    /// </summary>
    public static void AddConditions<T>(this Dictionary<T, int[]> dic, int[][] rows) where T : Enum
    {
        foreach (var row in rows)
        {
            dic[(T)(object)row[0]] = row[1..];
        }
    }

    /// <summary>
    /// An empty dictionary returns (int.MaxValue, int.MinValue), so min &gt; max means there are no
    /// keys.
    /// </summary>
    public static (int min,int max) GetMinAndMaxKey<T>(this Dictionary<int,T> dic)
    {
        int min = int.MaxValue;
        int max = int.MinValue;
        foreach (var item in dic)
        {
            if (item.Key < min)
            {
                min = item.Key;
            }
            if (item.Key > max)
            {
                max = item.Key;
            }
        }
        return (min,max);
    }

    /// <summary>
    /// Gives the same result as GetMinAndMaxKey.
    /// </summary>
    public static (int min,int max) GetDicMinAndMaxIntKey<T>(this Dictionary<int, T> dic)
    {
        int min = Int32.MaxValue;
        int max = Int32.MinValue;
        foreach (var item in dic)
        {
            if (item.Key < min)
            {
                min = item.Key;
            }
            if (item.Key > max)
            {
                max = item.Key;
            }
        }
        return (min,max);
    }
    
}
