/*
 * Opens and closes windows for UICtrl. ShowWindowAsync refuses to open a window when a
 * single-instance window is already open or still being created, or when the count limit is
 * reached. Otherwise it creates the window, appends it to its name list, marks it recent and
 * awaits Show. Closing goes through CloseGroupWindow, which hides the window, drops it from its
 * group list and, after a full-screen close, shows the Main group's other windows again.
 */
using System.Collections.Generic;
using ET;
using UnityEngine;

namespace Dortario.Framework
{
    #region 接口
    #endregion

    #region 实施
    public partial class UICtrl
    {
        /// <summary>
        /// Per window name, the number of CreateWindow calls still being awaited. A name is present
        /// only while its count is above zero.
        /// </summary>
        private readonly Dictionary<string, int> creatingWindowCounts = new Dictionary<string, int>();

        public async ETTask ShowWindowAsync<T>(object[] args = null) where T : UIWindow
        {
            // 根据 windowID获取对应的Attribute数据
            UIWindowConfigBindingAttribute attribute = GetUIWindowConfigBindingAttribute<T>();
            LinkedList<UIWindow> list = GetUIWindowsByName(attribute.UIWindowName);
            // TryGetValue leaves creating at 0 when the name is absent.
            creatingWindowCounts.TryGetValue(attribute.UIWindowName, out int creating);
            if (!attribute.isMultiple && creating > 0)
            {
                UnityEngine.Debug.Log($"窗口:【{attribute.UIWindowName}】已打开");
                return;
            }

            // 如果已打开
            // 对打开 数量没有限制了
            if (list != null && !attribute.isMultiple)
            {
                bool bFind = false;
                LinkedListNode<UIWindow> node = list.First;
                while (node != null)
                {
                    if (node.Value.IsOpening)
                    {
                        bFind = true;
                        break;
                    }
                    node = node.Next;
                }
                if (bFind)
                {
                    UnityEngine.Debug.Log($"窗口:【{attribute.UIWindowName}】已打开");
                    return;
                }
                // 存在已经打开的节点
            }
            // >0 才判断
            if (attribute.maxWindowCount > 0)
            {
                // For example, maxWindowCount 3 with 2 windows in the name list and 1 pending
                // gives 3, so this open is refused. The list counts every window added under the
                // name, whether open or not. A limit of 0 or less disables the check.
                if ((list != null ? list.Count : 0) + creating >= attribute.maxWindowCount)
                {
                    UnityEngine.Debug.Log($"窗口:【{attribute.UIWindowName}】打开数量【{list.Count}】超限！");
                    return;
                }
            }
            // The list is registered before creation, so later calls find it even while this
            // creation is still pending.
            if (list == null)
            {
                list = new LinkedList<UIWindow>();
                uiWindows.Add(attribute.UIWindowName, list);
            }

            // The window is added to the list only after creation finishes, so two calls made
            // together are tracked as pending and counted in the checks above.
            creatingWindowCounts[attribute.UIWindowName] = creating + 1;
            UIWindow uiWindow;
            try
            {
                uiWindow = await CreateWindow<T>();
            }
            finally
            {
                // Runs even when CreateWindow throws, so a failed creation does not leave a
                // pending count that blocks later opens.
                int left = creatingWindowCounts[attribute.UIWindowName] - 1;
                if (left > 0) creatingWindowCounts[attribute.UIWindowName] = left;
                else creatingWindowCounts.Remove(attribute.UIWindowName);
            }

            //将创建出来的新窗口放到链表上
            list.AddLast(uiWindow);
            //同步忽略其他Group的层级
            SetRecentWindow(uiWindow);
            //显示Window
            await uiWindow.Show(args);
        }

        /// <summary>
        /// 关闭一个已经实例化的窗口
        /// </summary>
        private void CloseGroupWindow(UIWindow window)
        {
            // A window that is not open is left alone, so closing it a second time does nothing.
            if (window.IsOpening == false)
            {
                return;
            }

            // Hide is started but not awaited, so its animation and after-hide hook finish after
            // this method returns.
            window.Hide();
            UIGroupEnum gp = window.GroupEnum;
            // uiGroups is indexed by the group's enum value; for example, Main uses index 100.
            var list = uiGroups[(int)gp];
            if (list != null && list.Count > 0)
            {
                list.Remove(window);
            }

            //如果卸载的window 时候全屏，则打开详细层次
            if (window.IsFullScreenWindow == true)
            {
                // Calls Show on each non-full-screen window still in the Main group, without
                // awaiting the returned tasks.
                GameFrameworkLinkedList<UIWindow> list2 = GetUIWindowsByGroup(UIGroupEnum.Main);
                if (list2 == null)
                {
                    return;
                }

                var iter = list2.First;
                while (iter != null)
                {
                    if (iter.Value.IsFullScreenWindow == false)
                    {
                        iter.Value.Show();
                    }

                    iter = iter.Next;
                }
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public async ETTask CloseWindowAsync(UIWindow window)
        {
            CloseGroupWindow(window);
            await ETTask.CompletedTask;
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public async ETTask CloseWindowAsync(string name)
        {
            LinkedList<UIWindow> list = GetUIWindowsByName(name);
            if (list != null && list.Count> 0)
            {
                // Closes the newest open instance with this name.
                LinkedListNode<UIWindow> node = list.Last;
                // If no instance is open, the walk ends at null and nothing is closed.
                while (node != null && !node.Value.IsOpening)
                {
                    node = node.Previous;
                }
                if (node != null)
                {
                    CloseGroupWindow(node.Value);
                }
            }     
            await ETTask.CompletedTask;
        }
    }
    #endregion
}
