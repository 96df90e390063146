using UnityEngine;
using System;
using System.Collections.Generic;

public static class DictionaryExtension
{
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
