/*
 * Extension helpers for GameObject and Component: get-or-add for components, a scene check,
 * recursive layer setting, and pointer callbacks routed through a UIEventListener component that
 * is added on first use. Each event helper assigns a single delegate, replacing any earlier one
 * rather than adding to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GameObjectExtension
{
    /// <summary>
    /// Shared scratch list for SetLayerRecursively, so no new list is allocated per call. It is
    /// emptied before and after use, so it holds no Transform references between calls.
    /// </summary>
    private static readonly List<Transform> s_CachedTransforms = new List<Transform>();

    /// <summary>
    /// 获取游戏对象上的指定组件，如果没有找到则添加一个新的组件
    /// </summary>
    /// <typeparam name="T">要获取的组件类型</typeparam>
    /// <param name="gameObject">目标游戏对象</param>
    /// <returns>目标游戏对象上的指定组件，如果没有则添加并返回一个新的组件实例</returns>
    public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
    {
        T component = gameObject.GetComponent<T>();
        // A component is added only when none is found, so at most one new T is added per call.
        if (component == null)
        {
            component = gameObject.AddComponent<T>();
        }

        return component;
    }

    /// <summary>
    /// 在组件所在对象（或其 path 子对象，空为自身）上获取或添加组件
    /// </summary>
    public static T GetOrAddComponent<T>(this Component component, string path = "") where T : Component
    {
        // An empty path targets the component's own object. Otherwise path must name an existing
        // descendant, because Transform.Find returns null when nothing matches.
        var target = string.IsNullOrEmpty(path) ? component.transform : component.transform.Find(path);
        return target.gameObject.GetOrAddComponent<T>();
    }

    /// <summary>
    /// 获取游戏对象上的指定组件，如果没有找到则添加一个新的组件
    /// </summary>
    /// <param name="gameObject">目标游戏对象</param>
    /// <param name="type">要获取的组件类型</param>
    /// <returns>目标游戏对象上的指定组件，如果没有则添加并返回一个新的组件实例</returns>
    public static Component GetOrAddComponent(this GameObject gameObject, Type type)
    {
        Component component = gameObject.GetComponent(type);
        if (component == null)
        {
            component = gameObject.AddComponent(type);
        }

        return component;
    }

    /// <summary>
    /// 判断游戏对象是否在场景中
    /// </summary>
    /// <param name="gameObject">目标游戏对象</param>
    /// <returns>如果游戏对象所在场景的名称不为空，则返回true，否则返回false</returns>
    public static bool InScene(this GameObject gameObject)
    {
        return gameObject.scene.name != null;
    }

    /// <summary>
    /// 递归设置游戏对象及其所有子对象的层
    /// </summary>
    /// <param name="gameObject">目标游戏对象</param>
    /// <param name="layer">要设置的层</param>
    public static void SetLayerRecursively(this GameObject gameObject, int layer)
    {
        s_CachedTransforms.Clear();
        // The true flag includes inactive children, and the results include the object's own
        // transform, so the root's layer is set too.
        gameObject.GetComponentsInChildren<Transform>(true, s_CachedTransforms);

        for (int i = 0; i < s_CachedTransforms.Count; i++)
        {
            s_CachedTransforms[i].gameObject.layer = layer;
        }

        s_CachedTransforms.Clear();
    }

    /// <summary>
    /// 给游戏对象添加一个点击事件监听器
    /// </summary>
    /// <param name="go">目标游戏对象</param>
    /// <param name="cb">点击事件回调函数</param>
    /// <param name="args">传递给回调函数的参数</param>
    public static void OnClick(this GameObject go, Action<object> cb, object args)
    {
        var listener = go.GetOrAddComponent<UIEventListener>();
        // Assignment replaces any earlier click handler, and args is stored next to it on the
        // listener.
        listener.onClick = cb;
        listener.args = args;
    }

    /// <summary>
    /// 给游戏对象添加一个鼠标按下事件监听器
    /// </summary>
    /// <param name="go">目标游戏对象</param>
    /// <param name="cb">鼠标按下事件回调函数</param>
    public static void OnClickDown(this GameObject go, Action<UnityEngine.EventSystems.PointerEventData> cb)
    {
        var listener = go.GetOrAddComponent<UIEventListener>();
        listener.onClickDown = cb;
    }

    /// <summary>
    /// 给游戏对象添加一个鼠标抬起事件监听器
    /// </summary>
    /// <param name="go">目标游戏对象</param>
    /// <param name="cb">鼠标抬起事件回调函数</param>
    public static void OnClickUp(this GameObject go, Action<UnityEngine.EventSystems.PointerEventData> cb)
    {
        var listener = go.GetOrAddComponent<UIEventListener>();
        listener.onClickUp = cb;
    }

    /// <summary>
    /// 给游戏对象添加一个拖拽事件监听器
    /// </summary>
    /// <param name="go">目标游戏对象</param>
    /// <param name="cb">拖拽事件回调函数</param>
    public static void OnDrag(this GameObject go, Action<UnityEngine.EventSystems.PointerEventData> cb)
    {
        var listener = go.GetOrAddComponent<UIEventListener>();
        listener.onDrag = cb;
    }


    /// <summary>
    /// 移除游戏对象上的所有事件监听器
    /// </summary>
    /// <param name="go">目标游戏对象</param>
    public static void RemoveAllEvents(this GameObject go)
    {
        // Adds a listener first if the object has none, then clears it.
        var listener = go.GetOrAddComponent<UIEventListener>();
        listener.RemoveAll();
    }
}
