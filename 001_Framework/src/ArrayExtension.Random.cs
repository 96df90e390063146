/*
 * Returns a uniformly random element of an array through UnityEngine.Random.
 */
using UnityEngine;

public static partial class ArrayExtension
{
    public static T Random<T>(this T[] array)
    {
        if (array.Length == 0)
        {
            return default(T);
        }
        if (array.Length == 1)
        {
            return array[0];
        }
        //只能使用这种方式随机，使用经典的shuffer算法会有问题，测试时不知道为什么就是上次出现过的牌，下次还是会随机到
        int randomNum = UnityEngine.Random.Range(0, array.Length);
        return array[randomNum];
    }
}
