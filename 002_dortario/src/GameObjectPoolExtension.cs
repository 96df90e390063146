/*
 * Extension methods that fetch a pooled object by prefab path, creating the pool on first use with
 * the path as both key and source. The async Show overloads return the item to the awaiting
 * caller. ShowSync runs a private overload fire-and-forget and hands the item to a callback
 * instead.
 */
using ET;
using Dortario.Framework;
using UnityEngine;

public static class GameObjectPoolExtension
{
    public static async ETTask<GameObjectPoolItem> Show(this GameObjectPoolCtrl gameObjectPoolCtrl, string path, Transform parentTrans = null)
    {
        if (!gameObjectPoolCtrl.HasPool(path))
        {
            gameObjectPoolCtrl.AddNewPool(path, path);
        }
        return await gameObjectPoolCtrl.Get<GameObjectPoolItem>(path,parentTrans);
    }
    
    public static async ETTask<T> Show<T>(this GameObjectPoolCtrl gameObjectPoolCtrl,string path, Transform parentTrans = null) where T: GameObjectPoolItem
    {
        if (!gameObjectPoolCtrl.HasPool(path))
        {
            gameObjectPoolCtrl.AddNewPool(path, path);
        }
        return await gameObjectPoolCtrl.Get<T>(path, parentTrans);
    }
    
    public static void ShowSync<T>(this GameObjectPoolCtrl gameObjectPoolCtrl, string path,System.Action<T> onShow = null , Transform parentTrans = null) where T: GameObjectPoolItem
    {
        Show(gameObjectPoolCtrl, path,onShow, parentTrans).Coroutine();
    }
    
    private static async ETTask Show<T>(this GameObjectPoolCtrl gameObjectPoolCtrl,string path,System.Action<T> onShow = null ,Transform parentTrans = null) where T: GameObjectPoolItem
    {
        if (!gameObjectPoolCtrl.HasPool(path))
        {
            gameObjectPoolCtrl.AddNewPool(path, path);
        }
        // The terrain id is captured before the await. If the terrain switched while loading, the
        // item is released back to the pool and onShow is not called.
        var temp = GameEntity.Terrain.CurrentTerrainId;
        var item = await gameObjectPoolCtrl.Get<T>(path, parentTrans);
        if (temp != GameEntity.Terrain.CurrentTerrainId)
        {
            GameEntity.GameObjectPool.Release(item);
        }
        else
        {
            onShow?.Invoke(item);
        }
    }
}
