/*
 * Adds list helpers: an index range check, a uniform random pick, and a stable merge sort that
 * reorders the list in place using one shared scratch array.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 给list写个拓展方法，是否越界
/// </summary>
public static class ListExtentsion
{
    public static bool IsOutOfIndex<T>(this List<T> list,int index)
    {
        // A null list counts as out of range, so callers should index only when this returns
        // false.
        if (list==null)
        {
            return true;
        }
        if (index >=list.Count || index <0)
        {
            return true;
        }

        return false;
    }
    
    public static T Random<T>(this List<T> list)
    {
        if (list.Count == 0)
        {
            Debug.LogError($"{list}是一个空列表");
            return default(T);
        }
        if (list.Count == 1)
        {
            return list[0];
        }
        //只能使用这种方式随机，使用经典的shuffer算法会有问题，测试时不知道为什么就是上次出现过的牌，下次还是会随机到
        int randomNum = UnityEngine.Random.Range(0, list.Count);
        return list[randomNum];
    }
    
    public static void MergeSort<T>(this List<T> list, System.Comparison<T> comparison)
    {
        if (list.Count <= 1) return;
        
        // One buffer the size of the list is reused at every level of recursion, so no merge
        // allocates its own.
        T[] tempArray = new T[list.Count];
        MergeSortInternal<T>(list,tempArray,0,list.Count-1,comparison);
    }
    
    private static void MergeSortInternal<T>(List<T> list, T[] tempArray, int left, int right, System.Comparison<T> comparison)
    {
        if (left >= right) return;
        
        // Writing the midpoint this way avoids overflow on large indices; left 2 and right 7 give
        // 4, which sorts 2..4 and 5..7.
        int middle = left + (right - left) / 2;
        MergeSortInternal(list, tempArray, left, middle, comparison); 
        MergeSortInternal(list, tempArray, middle + 1, right, comparison);
        
        MergeInPlace(list, tempArray, left, middle, right, comparison);
    }
    
    private static void MergeInPlace<T>(List<T> list, T[] tempArray, int left, int mid, int right, System.Comparison<T> comparison)
    {
        // 将原始列表内容复制到临时数组
        for (int k = left; k <= right; k++)
        {
            // Only the current range is copied, so stale values in the buffer's other slots cause
            // no harm.
            tempArray[k] = list[k];
        }
    
        // 双指针合并两个已排序的临时数组
        int leftIndex = left, midIndex = mid + 1, k1 = left;
        while (leftIndex <= mid && midIndex <= right)
        {
            // Ties take the left element, which keeps equal items in their original order and
            // makes the sort stable.
            if (comparison(tempArray[leftIndex], tempArray[midIndex]) <= 0) 
            {
                list[k1++] = tempArray[leftIndex++];
            } 
            else 
            {
                list[k1++] = tempArray[midIndex++];
            }
        }
    
        // 若左子序列还有剩余，全部复制到合并结果
        while (leftIndex <= mid) 
        {
            list[k1++] = tempArray[leftIndex++];
        }
    
        // 若右子序列还有剩余，全部复制到合并结果
        while (midIndex <= right) 
        {
            list[k1++] = tempArray[midIndex++];
        }
    }
}
