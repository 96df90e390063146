using System;
using System.Collections.Generic;
using System.Reflection;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    /// <summary>
    /// The window lists that ShowWindowAsync and CloseWindowAsync (UICtrl.ShowClose.cs) work on:
    /// open instances by window name and by group.
    /// </summary>
    public partial class UICtrl
    {
        private readonly Dictionary<string, LinkedList<UIWindow>> uiWindows = new Dictionary<string, LinkedList<UIWindow>>();
        private readonly Dictionary<int, List<UIWindow>> uiGroups = new Dictionary<int, List<UIWindow>>();

        /// <summary>
        /// Opens a bubble (a small pop-up such as a reward tip) and hands it to the callback once shown.
        /// </summary>
        public void OpenBubbleWindow<T>(Action<T> callback) where T : UIWindow
        {
            OpenWindow(callback);
        }

        /// <summary>
        /// Null when no window of this name was ever shown through ShowWindowAsync.
        /// </summary>
        private LinkedList<UIWindow> GetUIWindowsByName(string name)
        {
            return uiWindows.TryGetValue(name, out var list) ? list : null;
        }

        /// <summary>
        /// Read once per type and cached by full name, which becomes the window name, as in
        /// OpenWindowAsync.
        /// </summary>
        private UIWindowConfigBindingAttribute GetUIWindowConfigBindingAttribute<T>() where T : UIWindow
        {
            string name = typeof(T).FullName;
            if (!_cfgDic.TryGetValue(name, out var attribute))
            {
                attribute = typeof(T).GetCustomAttribute<UIWindowConfigBindingAttribute>();
                attribute.UIWindowName = name;
                _cfgDic.Add(name, attribute);
            }
            return attribute;
        }

        /// <summary>
        /// Loads the window's prefab under its group node, wakes the window and adds it to its
        /// group list; it is not shown yet. A failed load is logged and gives null.
        /// </summary>
        private async ETTask<UIWindow> CreateWindow<T>() where T : UIWindow
        {
            var attribute = GetUIWindowConfigBindingAttribute<T>();
            var asset = await BaseEntity.LoaderCtrl.InstantiateGameObject(attribute.resPath, GetGroupNode(attribute.group));
            if (asset == null)
            {
                Debug.LogError("弹窗资源加载失败：" + attribute.resPath);
                return null;
            }
            asset.name = typeof(T).Name;
            UIWindow window = Activator.CreateInstance<T>();
            await window.Awake(asset, attribute);
            int group = (int)attribute.group;
            if (!uiGroups.TryGetValue(group, out var list))
            {
                list = new List<UIWindow>();
                uiGroups.Add(group, list);
            }
            list.Add(window);
            return window;
        }

        /// <summary>
        /// Draws the window above the others of its group.
        /// </summary>
        private void SetRecentWindow(UIWindow window)
        {
            window.SetSiblingIndex(GetGroupNode(window.GroupEnum).childCount - 1);
        }
    }
}
