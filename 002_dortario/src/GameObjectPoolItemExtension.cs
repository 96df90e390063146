/*
 * Checks that a pool item and its GameObject both still exist.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public static class GameObjectPoolItemExtension
{
    public static bool IsValid(this GameObjectPoolItem item)
    {
        return null != item && null != item.gameObject;
    }
}
