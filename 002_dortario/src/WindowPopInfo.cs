/*
 * Holds one auto pop-up's condition and use limit. IsCanPop fails once the pop count reaches the
 * limit, with -1 meaning unlimited, or when no condition is given; otherwise it returns the
 * condition's result.
 */
using System;
using UnityEngine;


public class WindowPopInfo
{
    private Func<bool> func;
    private int popCount;
    private int alreadyPopCount;

    public WindowPopInfo(Func<bool> func, int popCount)
    {
        this.func = func;
        this.popCount = popCount;
        this.alreadyPopCount = 0;
    }
    /// <summary>
    /// 是否可以弹出
    /// </summary>
    /// <returns></returns>
    public bool IsCanPop()
    {
        if (popCount != -1 && alreadyPopCount >= popCount)
        {
            return false;
        }

        if (func == null)
        {
            return false;
        }
        return func.Invoke();
    }
    /// <summary>
    /// 添加弹出次数
    /// </summary>
    public void AddPopCount()
    {
        alreadyPopCount += 1;
    }
}
