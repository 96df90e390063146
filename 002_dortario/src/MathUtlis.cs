/*
 * Computes a weight's share of the sum of a weight array; for example, weight 3 with {3, 7} gives
 * 0.3. If the sum is 0, the float division returns infinity, or NaN when the weight is also 0.
 */
using System.Linq;
using Sirenix.Utilities;

public static class MathUtlis
{
    /// <summary>
    /// 获取一个概率,在权重集合,占的比率(0.3f,30%...)
    /// </summary>
    /// <param name="weightArray">总权重集合</param>
    /// <param name="weight">概率权重</param>
    /// <returns></returns>
    public static float GetProbabilityByWeight(int[] weightArray, int weight)
    {
        var total = weightArray.Sum();
        return ((float)weight * 1) / total;
    }
}
