using UnityEngine;

/// <summary>
/// Logging shortcuts.
/// </summary>
public static class LogUtils
{
    /// <summary>Logs an error; with <paramref name="withStack"/> the current call stack is appended.</summary>
    public static void Error(string message, bool withStack = false)
    {
        Debug.LogError(withStack ? message + "\n" + System.Environment.StackTrace : message);
    }
}
