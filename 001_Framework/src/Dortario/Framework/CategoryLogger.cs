/*
 * Writes Unity console messages tagged with the first argument's ToString, in rich-text colour:
 * lime for logs, yellow for warnings and red for errors.
 */
using UnityEngine;

namespace Dortario.Framework
{
    public static class CategoryLogger
    {
        public static void Log(object asset, string desc)
        {
            // The tag object must not be null, because ToString is called on it.
            Debug.Log($"<color=lime>[{asset.ToString()}]</color>:{desc}");
        }

        public static void LogWarning(object asset, string desc)
        {
            Debug.LogWarning($"<color=yellow>[{asset.ToString()}]</color>:{desc}");
        }

        public static void LogError(object asset, string desc)
        {
            Debug.LogError($"<color=red>[{asset.ToString()}]</color>:{desc}");
        }
    }
}
