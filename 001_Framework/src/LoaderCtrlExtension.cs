/*
 * Extension methods on LoaderCtrl that load a prefab and instantiate it, tying release of the
 * loaded asset to the life of the instance or of a component. Every instantiate overload funnels
 * into the five-argument async version. The callback overloads start it fire-and-forget and pass
 * its result, which may be null, to the callback. A static dictionary keeps, per component and
 * tag, the handler of the asset last loaded for it, so a reload releases the previous asset first.
 */
using ET;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public static class LoaderCtrlExtension
{
    /// <summary>
    /// Keyed by (component instance id, tag); each value is the handler of the asset currently held
    /// for that pair.
    /// </summary>
    private static Dictionary<(int, string), AssetAutoReleaseHandler>
        m_ComponentUsedResDic = new Dictionary<(int, string), AssetAutoReleaseHandler>();

    public static ETTask<(GameObject, AssetReleaseHandler)> LoadGameObject(this LoaderCtrl ctrl, string path)
    {
        // The returned task is completed by the inner task. This lets callers await a tuple even
        // though the loader hands back the handler through an out parameter, which an async method
        // cannot declare.
        ETTask<(GameObject, AssetReleaseHandler)> tsc = ETTask<(GameObject, AssetReleaseHandler)>.Create(true);

        async ETTask WhenConvert()
        {
            AssetReleaseHandler releasehandler;
            // The out value is assigned when LoadWithHandlerAsync returns its awaitable, before
            // the await completes.
            GameObject res = await ctrl.LoadWithHandlerAsync<GameObject>(path, out releasehandler);
            tsc.SetResult((res, releasehandler));
        }

        WhenConvert().Coroutine();

        return tsc;
    }

    /// <summary>
    /// 实例化指定路径的资源物体，如果发生中途卸载则会自动释放实例化出来的物体
    /// </summary>
    public static async ETTask<GameObject> InstantiateGameObject(this LoaderCtrl ctrl, string path, Transform parent)
    {
        // Places the instance at the origin with no rotation.
        return await InstantiateGameObject(ctrl, path, parent, Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// 实例化指定路径的资源物体，如果发生中途卸载则会自动释放实例化出来的物体
    /// </summary>
    public static async ETTask<GameObject> InstantiateGameObject(this LoaderCtrl ctrl, string path, Transform parent,
        Vector3 position)
    {
        return await InstantiateGameObject(ctrl, path, parent, position, Quaternion.identity);
    }

    /// <summary>
    /// 实例化指定路径的资源物体，如果发生中途卸载则会自动释放实例化出来的物体
    /// </summary>
    public static void InstantiateGameObject(this LoaderCtrl ctrl, string path, Transform parent,
        Action<GameObject> callback)
    {
        async ETTask WhenConvert()
        {
            var go = await InstantiateGameObject(ctrl, path, parent, Vector3.zero, Quaternion.identity);
            // go is null when loading failed or the parent was gone, so callbacks must handle
            // null.
            callback?.Invoke(go);
        }

        WhenConvert().Coroutine();
    }

    /// <summary>
    /// 实例化指定路径的资源物体，如果发生中途卸载则会自动释放实例化出来的物体
    /// </summary>
    public static void InstantiateGameObject(this LoaderCtrl ctrl, string path, Transform parent,
        Vector3 position, Action<GameObject> callback)
    {
        async ETTask WhenConvert()
        {
            var go = await InstantiateGameObject(ctrl, path, parent, position, Quaternion.identity);
            callback?.Invoke(go);
        }

        WhenConvert().Coroutine();
    }

    /// <summary>
    /// 实例化指定路径的资源物体，如果发生中途卸载则会自动释放实例化出来的物体
    /// </summary>
    public static void InstantiateGameObject(this LoaderCtrl ctrl, string path, Transform parent,
        Vector3 position, Quaternion rotation, Action<GameObject> callback)
    {
        async ETTask WhenConvert()
        {
            var go = await InstantiateGameObject(ctrl, path, parent, position, rotation);
            callback?.Invoke(go);
        }

        WhenConvert().Coroutine();
    }

    public static async ETTask<GameObject> InstantiateGameObject(this LoaderCtrl ctrl, string path, Transform parent,
        Vector3 position, Quaternion rotation)
    {
        AssetAutoReleaseHandler handler;
        var res = await ctrl.LoadWithAutoHandlerAsync<GameObject>(path, out handler);
        // A failed load is logged and yields null instead of throwing.
        if (res == null)
        {
            Debug.LogError($"InstantiateGameObject: Error cannot load res:{path}");
            return null;
        }
        var retval = GameObject.Instantiate(res, position, rotation, parent);
        handler.BindComponent(retval.transform);
        //因为BindComponent的写法是当实例化对象destroy时会自动释放资源，但是这之前不能更换父节点（否则之前的绑定无法触发）
        //因此如果父节点释放掉了，手动销毁实例化出来的物体，销毁物体同时会触发一次资源释放
        if (parent == null)
        {
            // Unity's overloaded == makes a destroyed parent equal null too, so this branch also
            // covers a parent destroyed while the load was awaited. The caller gets null in that
            // case.
            GameObject.Destroy(retval);
            handler.Release();
            return null;
        }

        return retval;
    }

    public static async ETTask<GameObject> InstantiateGameObject(this LoaderCtrl ctrl, string path)
    {
        AssetAutoReleaseHandler handler;
        var res = await ctrl.LoadWithAutoHandlerAsync<GameObject>(path, out handler);
        if (res == null)
        {
            Debug.LogError($"InstantiateGameObject: Error cannot load res:{path}");
            return null;
        }
        // Unlike the parented overload, this one has no parent check. The instance goes to the
        // scene root at the origin, and its asset is bound to the instance's transform.
        var retval = GameObject.Instantiate(res, Vector3.zero, Quaternion.identity);
        handler.BindComponent(retval.transform);
        return retval;
    }

    public static async ETTask<T> InnerLoadReferenceResource<T>(this LoaderCtrl ctrl, string resPath,
        Component component, string tag) where T : UnityEngine.Object
    {
        // component must be non-null. Its instance id plus tag names the slot, so one component
        // can hold several resources under different tags.
        var instId = component.GetInstanceID();

        // Releases any asset previously loaded for this slot before loading the new one. If the
        // new load then fails, the slot stays empty and null is returned.
        if (m_ComponentUsedResDic.TryGetValue((instId, tag), out var relasehandler))
        {
            relasehandler.Release();
            m_ComponentUsedResDic.Remove((instId, tag));
        }

        AssetAutoReleaseHandler handler;
        var asset = await ctrl.LoadWithAutoHandlerAsync<T>(resPath, out handler);
        // UnityEngine.Object's bool conversion treats both null and destroyed assets as missing.
        if (!asset)
        {
            Debug.LogError($"InnerLoadReferenceResource() error path：{resPath}");
            return null;
        }

        // The asset is bound to the component and also recorded, so the next call for the same
        // slot can release it early.
        handler.BindComponent(component);
        m_ComponentUsedResDic[(instId, tag)] = handler;
        return asset;
    }
}
