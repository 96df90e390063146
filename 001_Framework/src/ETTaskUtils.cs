using System;
using ET;
using UnityEngine;

/// <summary>
/// Awaitable helpers for ETTask code.
/// </summary>
public static class ETTaskUtils
{
    /// <summary>
    /// Completes at once if the condition already holds, else on the first frame on which it holds.
    /// </summary>
    public static async ETTask WaitUntil(Func<bool> condition)
    {
        if (condition())
        {
            return;
        }
        await new WaitUntil(condition);
    }
}
