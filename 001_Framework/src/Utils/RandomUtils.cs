using System;
using System.Collections.Generic;

/// <summary>
/// Random numbers and weighted picks. Integer ranges exclude their upper bound.
/// </summary>
public static class RandomUtils
{
    private static readonly Random random = new Random();

    /// <summary>Index i with chance weights[i] / sum; -1 when nothing has weight.</summary>
    public static int GetRandomIndexOfWeights(int[] weights)
    {
        long total = 0;
        foreach (var w in weights) total += Math.Max(w, 0);
        if (total <= 0) return -1;
        long roll = (long)(random.NextDouble() * total);
        for (int i = 0; i < weights.Length; i++)
        {
            roll -= Math.Max(weights[i], 0);
            if (roll < 0) return i;
        }
        return weights.Length - 1;
    }

    /// <summary>Up to <paramref name="count"/> different values, drawn by weight without putting them back.</summary>
    public static List<int> ArrayProbabilityValue(int[] values, int[] weights, int count)
    {
        var leftValues = new List<int>(values);
        var leftWeights = new List<int>(weights);
        var result = new List<int>();
        while (result.Count < count)
        {
            int idx = GetRandomIndexOfWeights(leftWeights.ToArray());
            if (idx < 0) break;
            result.Add(leftValues[idx]);
            leftValues.RemoveAt(idx);
            leftWeights.RemoveAt(idx);
        }
        return result;
    }

    /// <summary>[min, max).</summary>
    public static int GetRandom(int min, int max) => GetRandomInt(min, max);

    /// <summary>[min, max).</summary>
    public static float GetRandom(float min, float max) => (float)GetRandomDouble(min, max);

    public static int GetRandomInt() => random.Next();

    /// <summary>[0, max).</summary>
    public static int GetRandomInt(int max) => random.Next(max);

    /// <summary>[min, max); min when max &lt;= min.</summary>
    public static int GetRandomInt(int min, int max) => max <= min ? min : random.Next(min, max);

    /// <summary>[0, 1).</summary>
    public static double GetRandomDouble() => random.NextDouble();

    public static double GetRandomDouble(double min, double max) => min + random.NextDouble() * (max - min);

    /// <summary>True with the given chance (0..1).</summary>
    public static bool GetRandomBool(float probability = 0.5f) => random.NextDouble() < probability;

    public static T GetRandomInArray<T>(IReadOnlyList<T> array) => GetRandomInList(array);

    public static T GetRandomInList<T>(this IReadOnlyList<T> list)
    {
        if (list == null || list.Count == 0) return default;
        return list[random.Next(list.Count)];
    }

    /// <summary>Up to <paramref name="count"/> items from different positions of the list.</summary>
    public static T[] GetRandomInList<T>(IReadOnlyList<T> list, int count)
    {
        var left = new List<T>(list);
        var result = new List<T>();
        while (result.Count < count && left.Count > 0)
        {
            int i = random.Next(left.Count);
            result.Add(left[i]);
            left.RemoveAt(i);
        }
        return result.ToArray();
    }

    public static DateTime GetRandomTimeBetween(DateTime earliest, DateTime latest)
    {
        return earliest.AddTicks((long)(random.NextDouble() * (latest - earliest).Ticks));
    }
}
