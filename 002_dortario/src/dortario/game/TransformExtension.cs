/*
 * Wraps GetComponentInParent in the Try pattern, returning whether a component was found.
 */
using DG.Tweening;
using Dortario.Game;
using UnityEngine;
using UnityEngine.UI;

namespace Dortario.Game
{
    public static class TransformExtension
    {
        public static bool TryGetComponentInParent<T>(this Transform transform, out T component)
        {
            // GetComponentInParent checks this transform's object first and then its ancestors.
            var componentInParent = transform.GetComponentInParent<T>();
            if (componentInParent != null)
            {
                component = componentInParent;
                return true;
            }

            // On a miss the out value is default for T, which is null for reference types.
            component = default;
            return false;
        }
    }
}
