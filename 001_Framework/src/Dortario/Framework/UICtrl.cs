/*
 * Sets up one child canvas per UIGroupEnum value under the scene's UI canvas, then loads, reuses,
 * hides, destroys and queries screens, keeping each group's loaded instances in a linked list in
 * last-opened order. Opening goes through OpenWindowAsync, which reads and caches the type's
 * binding attribute, reuses a listed instance when one fits, and otherwise creates the instance,
 * loads its prefab under the group node, awaits its Awake and appends it to the group list.
 * Alongside those lists, mainWindows stacks Main and MessageBox screens and mainOwnPops maps each
 * such screen's name to the PopUp screens opened above it, which drives BackToMain and the popup
 * hide and show calls. InitCtrl must run before any open, because GetGroupNode reads the group
 * nodes it creates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using ET;
using System.Reflection;
using System.Linq;

namespace Dortario.Framework
{
    /// <summary>
    /// UI管理器
    /// </summary>
    public partial class UICtrl : BaseCtrl
    {
        /// <summary>
        /// Keys under which InitCtrl registers the repeating auto-release timer and the per-frame
        /// back-key update with TimerCtrl.
        /// </summary>
        private const string AUTO_RELEASE_KEY = "UICtrl.AutoRealse";
        private const string CLICK_BACK_KEY = "UICtrl.ClickBackKey";

        /// <summary>
        /// Finds BaseRoot/UICanvas and BaseRoot/UICamera and keeps both across scene loads; if the
        /// canvas is missing it logs and returns before any group node, EventSystem or timer is set
        /// up.
        /// </summary>
        public override void InitCtrl()
        {
            var UICanvasTran = GameObject.Find("BaseRoot/UICanvas");
            if (UICanvasTran == null)
            {
                Debug.LogError("error cannot find UICanvas!");
                return;
            }
            UICanvas = UICanvasTran.GetComponent<Canvas>();
            UICanvasRectTransform = UICanvasTran.GetComponent<RectTransform>();
            UICanvasScaler = UICanvasTran.GetComponent<CanvasScaler>();
            UICamera = GameObject.Find("BaseRoot/UICamera").GetComponent<Camera>();
            GameObject.DontDestroyOnLoad(UICanvasTran);

            // Each enum name becomes a child GameObject with its own override-sorting Canvas whose
            // sortingOrder is the member's integer value, so a group with a larger underlying
            // value draws above every group with a smaller one.
            var names = Enum.GetNames(typeof(UIGroupEnum));
            var UILayer = LayerMask.NameToLayer("UI");
            for (int i = 0; i < names.Length; i++)
            {
                // The name is parsed back to its enum value, which becomes both the sorting order
                // and the dictionary key.
                UIGroupEnum groupEnum = (UIGroupEnum)Enum.Parse(typeof(UIGroupEnum), names[i]);

                var groupParent = new GameObject(names[i]);
                // SetParent keeps the world position by default, so local position and scale are
                // reset right after to sit the node at the canvas origin.
                groupParent.transform.SetParent(UICanvas.transform);
                groupParent.transform.localPosition = Vector3.zero;
                groupParent.transform.localScale = Vector3.one;
                groupParent.layer = UILayer;
                var canvas = groupParent.AddComponent<Canvas>();
                canvas.overrideSorting = true;
                canvas.sortingOrder = (int)groupEnum;

                //让Canvas额外支持UI特效TangentColor
                if ((canvas.additionalShaderChannels & AdditionalCanvasShaderChannels.Normal) != AdditionalCanvasShaderChannels.Normal)
                {
                    // Each channel is OR-ed in only when its bit is missing, so channels already
                    // set on the canvas are kept.
                    canvas.additionalShaderChannels |= AdditionalCanvasShaderChannels.Normal;
                }
                if ((canvas.additionalShaderChannels & AdditionalCanvasShaderChannels.Tangent) != AdditionalCanvasShaderChannels.Tangent)
                {
                    canvas.additionalShaderChannels |= AdditionalCanvasShaderChannels.Tangent;
                }
                if ((canvas.additionalShaderChannels & AdditionalCanvasShaderChannels.TexCoord1) != AdditionalCanvasShaderChannels.TexCoord1)
                {
                    canvas.additionalShaderChannels |= AdditionalCanvasShaderChannels.TexCoord1;
                }

                // GetGroupNode and IsPointerOverUI look group nodes up through this map, so every
                // later load of that group is parented here.
                _groupParentDic.Add(groupEnum, groupParent.transform);

                // Each nested canvas gets its own GraphicRaycaster, because a raycaster only tests
                // the graphics of its own canvas, and IsPointerOverUI raycasts through exactly
                // this component.
                var raycaster = groupParent.AddComponent<GraphicRaycaster>();
                raycaster.ignoreReversedGraphics = true;
                raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;

                var rectTransform = groupParent.GetComponent<RectTransform>();

                // Anchors stretched from 0,0 to 1,1 together with a zero sizeDelta make the group
                // node fill the whole root canvas.
                rectTransform.anchorMin = new Vector2(0, 0);
                rectTransform.anchorMax = new Vector2(1, 1);
                rectTransform.pivot = new Vector2(0.5f, 0.5f);

                rectTransform.sizeDelta = Vector2.zero;
            }

            // An EventSystem already in the scene is reused; otherwise one is created with a
            // StandaloneInputModule, and either way it is kept across scene loads.
            var eventSystem = GameObject.Find("EventSystem");
            if (!eventSystem)
            {
                eventSystem = new GameObject();
                eventSystem.name = "EventSystem";
                eventSystem.AddComponent<EventSystem>();
                eventSystem.AddComponent<StandaloneInputModule>();
            }
            GameObject.DontDestroyOnLoad(eventSystem);

            // Every 5 seconds, with a repeat count of -1, idle screens in the Main, PopUp and
            // Guide groups are checked and destroyed.
            // Both are game-long: they must outlive the scene loads that clear the scene's timers.
            BaseEntity.TimerCtrl.AddTimer(AUTO_RELEASE_KEY, 5, -1, CheckAutoRealse, "Default", -1, TimerUpdateType.LateUpdate, false);
            // OnClickBackKey runs on every update tick for the rest of the game.
            BaseEntity.TimerCtrl.AddUpdate(CLICK_BACK_KEY, OnClickBackKey, false);
        }

        public Canvas UICanvas { get; private set; }

        public RectTransform UICanvasRectTransform { get; private set; }
        public CanvasScaler UICanvasScaler { get; private set; }
        public Camera UICamera { get; private set; }

        /// <summary>
        /// Binding attribute per window type, keyed by the type's full name and filled only inside
        /// OpenWindowAsync.
        /// </summary>
        private Dictionary<string, UIWindowConfigBindingAttribute> _cfgDic = new Dictionary<string, UIWindowConfigBindingAttribute>();
        /// <summary>
        /// Per-group list of loaded instances, hidden ones included, until they are destroyed; a
        /// reopened instance moves to the tail, so the head holds the least recently opened one.
        /// </summary>
        private Dictionary<UIGroupEnum, GameFrameworkLinkedList<UIWindow>> _windowList = new Dictionary<UIGroupEnum, GameFrameworkLinkedList<UIWindow>>();
        /// <summary>
        /// Group node per UIGroupEnum value, filled by InitCtrl.
        /// </summary>
        private Dictionary<UIGroupEnum, Transform> _groupParentDic = new Dictionary<UIGroupEnum, Transform>();
        /// <summary>
        /// 用于界面打开时屏蔽点击状态
        /// </summary>
        private Dictionary<UIGroupEnum, GameFrameworkLinkedList<UIWindow>> loadingStateDic = new Dictionary<UIGroupEnum, GameFrameworkLinkedList<UIWindow>>();
        private UIGroupEnum[] autoRealseGroups = new UIGroupEnum[] { UIGroupEnum.Main, UIGroupEnum.PopUp, UIGroupEnum.Guide };
        #region 菜单栏
        //用做缓存和UI界面处理的列表
        List<UIWindow> mainWindows = new List<UIWindow>();
        //用于做界面清除
        Dictionary<string, List<UIWindow>> mainOwnPops = new Dictionary<string, List<UIWindow>>();
        #endregion
        /// <summary>
        /// 打开弹框（不关心返回值）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="args">其他参数，可用于向窗口传值（如果窗口有对应初始化的接口）</param>
        public void OpenWindow<T>(object[] args = null) where T : UIWindow
        {
            // Starts the open without awaiting it, so the caller gets no window and no sign that
            // loading failed.
            OpenWindowAsync<T>(args).Coroutine();
        }

        public void OpenWindow(Type type, object[] args = null)
        {
            OpenWindowAsync(type, args).Coroutine();
        }

        public void OpenWindow<T>(Action<T> callback, object[] args = null) where T : UIWindow
        {
            // The callback still runs when the open fails, and then receives null.
            _openWindow(args, callback).Coroutine();
        }

        public void OpenWindow(System.Type type, Action<object> callback, object[] args = null)
        {
            _openWindow(type, args, callback).Coroutine();
        }


        async ETTask _openWindow<T>(object[] args, System.Action<T> callback) where T : UIWindow
        {
            var view = await OpenWindowAsync<T>(args);
            if (callback != null) callback(view);
        }

        async ETTask _openWindow(System.Type type, object[] args, System.Action<object> callback)
        {
            var view = await OpenWindowAsync(type, args);
            if (callback != null) callback(view);
        }

        public async ETTask<T> OpenWindowAsync<T>(object[] args = null) where T : UIWindow
        {
            var t = typeof(T);
            // A null result from the untyped overload casts to a null T.
            return (T)(await OpenWindowAsync(t, args));
        }

        /// <summary>
        /// 打开弹框
        /// </summary>
        /// <param name="type">弹框类型</param>
        /// <param name="args">其他参数，可用于向窗口传值（如果窗口有对应初始化的接口）</param>
        public async ETTask<UIWindow> OpenWindowAsync(System.Type type, object[] args = null)
        {
            UIWindowConfigBindingAttribute attribute = null;
            // The attribute is read by reflection once per type and cached by full name; the
            // window name that lookups compare against is the type's name. Close, get, destroy and
            // HasOpen return nothing for a type never opened through here, because its entry is
            // not cached yet.
            if (!_cfgDic.TryGetValue(type.FullName, out attribute))
            {
                attribute = type.GetCustomAttribute<UIWindowConfigBindingAttribute>();
                if (attribute == null)
                {
                    Debug.LogError("弹窗类：" + type.FullName + " 未使用 UIWindowConfigAttribute！");
                    return null;
                }

                attribute.UIWindowName = type.Name;
                _cfgDic.Add(type.FullName, attribute);
            }

            UIWindow window = null;

            // A multi-instance type first reuses any listed instance that is not showing. If all
            // are showing and the count has reached maxWindowCount, it reuses list[0], the least
            // recently opened one. For example, with maxWindowCount 2 and two open instances a
            // third open reshows list[0] with the new args, while with one open instance a new one
            // is loaded.
            if (attribute.isMultiple)
            {
                var list = GetWindows(attribute);
                for (int i = 0; i < list.Count; i++)
                {
                    if (!list[i].IsOpening)
                    {
                        window = list[i];
                        break;
                    }
                }

                if (window == null)
                {
                    if (list.Count >= attribute.maxWindowCount)
                    {
                        window = list[0];
                    }
                }
            }
            else
            {
                // A single-instance type reuses its listed instance whether it is showing or
                // hidden, so reopening never reloads the prefab.
                window = GetWindow(attribute);
            }

            if (window != null)
            {
                // Removing and re-adding moves the instance to the list tail, which keeps the
                // last-opened order that the multi-instance reuse depends on.
                _windowList[attribute.group].Remove(window);
                _windowList[attribute.group].Add(window);

                var node = GetGroupNode(attribute.group);
                // Moves the node to the last child of its group node so that it draws above the
                // other screens in that group.
                window.SetSiblingIndex(node.childCount - 1);

                window.Show(args).Coroutine();
                // Removing and then re-adding puts a Main or MessageBox screen back on top of
                // mainWindows, and reattaches a PopUp to whichever main screen is on top now.
                RemoveWindowFromStack(window);
                AddWindowToStack(window);
                return window;
            }

            // The instance exists before its prefab loads, so it is recorded as loading until it
            // is listed or dropped.
            window = Activator.CreateInstance(type) as UIWindow;

            if (!loadingStateDic.ContainsKey(attribute.group))
            {
                loadingStateDic.Add(attribute.group, new GameFrameworkLinkedList<UIWindow>());
            }
            loadingStateDic[attribute.group].Add(window);

            GameObject asset = null;
            // A resPath beginning with "Assets/" loads through LoaderCtrl, wrapped in start and
            // end load events that carry the window ID at the start; any other path is treated as
            // a Resources path.
            if (attribute.resPath.StartsWith("Assets/"))
            {
                BaseEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_UIAsyncStartLoad", attribute.windowID));

                asset = await BaseEntity.LoaderCtrl.InstantiateGameObject(attribute.resPath, GetGroupNode(attribute.group));

                BaseEntity.EventCtrl.TriggerEvent("Event_UIAsyncEndLoad");
            }
            else
            {
                var prefab = Resources.Load<GameObject>(attribute.resPath);
                if (prefab != null)
                {
                    asset = GameObject.Instantiate(prefab, Vector3.zero, Quaternion.identity, GetGroupNode(attribute.group));
                }
            }

            // After a failed load nothing is listed and the new instance is dropped, so the next
            // open tries the load again.
            if (asset == null)
            {
                loadingStateDic[attribute.group].Remove(window);
                Debug.LogError("弹窗资源加载失败：" + attribute.resPath);
                return null;
            }

            asset.transform.localPosition = Vector3.zero;
            asset.name = type.Name;
            // Awake is awaited before the duplicate check and before listing, so the instance is
            // never listed half-initialized.
            await window.Awake(asset, attribute);

            // If another load of the same single-instance type finished first, this instance is
            // dropped and the listed one is reused.
            if (!attribute.isMultiple && GetWindow(attribute) != null)
            {
                loadingStateDic[attribute.group].Remove(window);
                window.Destroy();
                // The retry finds the listed instance and takes the reuse branch above instead of
                // loading again.
                return await OpenWindowAsync(type, args);
            }

            // A group's list is created lazily on its first successful load, so queries on a group
            // with no loaded screen see no key.
            if (!_windowList.ContainsKey(attribute.group))
            {
                _windowList.Add(attribute.group, new GameFrameworkLinkedList<UIWindow>());
            }
            _windowList[attribute.group].Add(window);

            loadingStateDic[attribute.group].Remove(window);
            // Show is not awaited; the window is returned as soon as it is listed and stacked.
            window.Show(args).Coroutine();
            AddWindowToStack(window);
            return window;
        }

        private void OnClickBackKey()
        {
            // Only raises Event_Click_BackKey; listeners decide what closes.
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                BaseEntity.EventCtrl.TriggerEvent("Event_Click_BackKey");
            }
        }

        /// <summary>
        /// Walks only the groups in autoRealseGroups. It saves the next node before removing the
        /// current one, so removing the current node does not break the walk.
        /// </summary>
        void CheckAutoRealse()
        {
            var enumerator = _windowList.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (autoRealseGroups.Contains(enumerator.Current.Key))
                {
                    var windows = enumerator.Current.Value;
                    var node = windows.First;
                    while (node != null)
                    {
                        var next = node.Next;
                        if (node.Value.NeedAutoRelease())
                        {
                            Debug.LogWarning("AutoRealse UI:" + node.Value.WindowName);
                            node.Value.Destroy();
                            windows.Remove(node);
                        }
                        node = next;
                    }
                }
            }
        }

        /// <summary>
        /// 尝试隐藏场景中打开的界面
        /// </summary>
        public void TryHideLastWinUI(UIWindow window)
        {
            // Only Main and MessageBox screens trigger it; the top of mainWindows is then hidden
            // along with its popups.
            if (window.GroupEnum == UIGroupEnum.Main || window.GroupEnum == UIGroupEnum.MessageBox)
            {
                TryHideOrShowPopUp(false);
            }
        }

        /// <summary>
        /// 尝试显示场景中界面
        /// </summary>
        public void TryShowLastUI(UIWindow window)
        {
            // The mirror of TryHideLastWinUI; it shows the current top main screen and its popups
            // again.
            if (window.GroupEnum == UIGroupEnum.Main || window.GroupEnum == UIGroupEnum.MessageBox)
            {
                TryHideOrShowPopUp(true);
            }
        }

        void TryHideOrShowPopUp(bool state)
        {
            // Works on the top of mainWindows. Its popups are always toggled, but the home screen
            // itself never is. For example, with the stack [MainWindow, Shop] and Shop owning
            // [Tip], false hides Tip and Shop; with only [MainWindow] owning [A], false hides A
            // alone.
            if (mainWindows.Count > 0)
            {
                var currentWindow = mainWindows[mainWindows.Count - 1];
                if (mainOwnPops.ContainsKey(currentWindow.WindowName))
                {
                    var popList = mainOwnPops[currentWindow.WindowName];
                    if (popList.Count > 0)
                    {
                        for (int i = popList.Count - 1; i >= 0; i--)
                        {
                            popList[i].SetActivatedState(state);
                        }
                    }
                }
                if (!IsMainWindowext(currentWindow.WindowName))
                {
                    currentWindow.SetActivatedState(state);
                }
            }
        }

        void AddWindowToStack(UIWindow window)
        {
            // Main and MessageBox screens are pushed at most once each. A PopUp is filed under the
            // name of the current top main screen, so two instances with the same name share one
            // popup list, and windows of other groups are not tracked.
            if (window.GroupEnum == UIGroupEnum.Main || window.GroupEnum == UIGroupEnum.MessageBox)
            {
                if (!mainWindows.Contains(window))
                {
                    mainWindows.Add(window);
                }
            }
            else if (window.GroupEnum == UIGroupEnum.PopUp)
            {
                if (mainWindows.Count > 0)
                {
                    var result = mainWindows[mainWindows.Count - 1];
                    if (!mainOwnPops.ContainsKey(result.WindowName))
                    {
                        mainOwnPops.Add(result.WindowName, new List<UIWindow>());
                    }
                    mainOwnPops[result.WindowName].Add(window);
                }
                else
                {
                    // The popup stays open and listed; only its link to an owner is skipped.
                    Debug.LogError("不存在Group为Main界面，无法打开Pop界面");
                }
            }
        }

        /// <summary>
        /// 关闭界面
        /// </summary>
        void RemoveWindowFromStack(UIWindow window)
        {
            if (window.GroupEnum == UIGroupEnum.Main || window.GroupEnum == UIGroupEnum.MessageBox)
            {
                // Removes the screen's single entry, searching from the top down; popups filed
                // under its name stay in mainOwnPops.
                for (int i = mainWindows.Count - 1; i >= 0; i--)
                {
                    if (mainWindows[i] == window)
                    {
                        mainWindows.RemoveAt(i);
                        break;
                    }
                }
            }
            else if (window.GroupEnum == UIGroupEnum.PopUp)
            {
                // A popup is removed from every owner list it appears in, and owner lists left
                // empty stay in the map.
                var enumerator = mainOwnPops.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var val = enumerator.Current.Value;
                    for (int i = val.Count - 1; i >= 0; i--)
                    {
                        if (val[i] == window)
                        {
                            val.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 判断是不是首页的mainwindow界面
        /// </summary>
        public bool IsMainWindowext(string currentName)
        {
            // Only a screen named exactly "MainWindow" counts as the home screen.
            string[] mainWinNames = { "MainWindow" };
            return mainWinNames.Contains(currentName);
        }

        /// <summary>
        /// 返回到主界面唯一接口，注意不要随便使用
        /// </summary>
        public void BackToMain()
        {
            // Walks the stack from the top down and closes each screen that is not the home
            // screen, together with its popups. The downward loops are needed because CloseWindow
            // removes the entry at the current index from mainWindows or popList. For example,
            // [MainWindow, Bag, Shop] closes Shop and its popups, then Bag and its popups, and
            // leaves MainWindow and its popups open.
            if (mainWindows.Count > 0)
            {
                for (int i = (mainWindows.Count - 1); i >= 0; i--)
                {
                    var result = mainWindows[i];
                    if (!IsMainWindowext(result.WindowName))
                    {
                        CloseWindow(result);
                        if (mainOwnPops.ContainsKey(result.WindowName))
                        {
                            var popList = mainOwnPops[result.WindowName];
                            if (popList.Count > 0)
                            {
                                for (int k = popList.Count - 1; k >= 0; k--)
                                {
                                    CloseWindow(popList[k]);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        public void CloseWindow<T>() where T : UIWindow
        {

            UIWindowConfigBindingAttribute cfg;
            if (!_cfgDic.TryGetValue(typeof(T).FullName, out cfg))
            {
                return;
            }

            // A multi-instance type has no single instance to close, so it is refused; close a
            // specific instance with CloseWindow(UIWindow).
            if (cfg.isMultiple)
            {
                Debug.LogError("多实例 " + cfg.UIWindowName + " 通过 GetWindow 无法获取到唯一的弹框.\n调用CloseWindow(UIWindow window)，或者修改 Attribute.isMultiple 为false。");
                return;
            }

            var v = GetWindow(cfg) as T;
            if (v != null)
            {
                CloseWindow(v);
            }
        }

        public void CloseWindow(UIWindow window)
        {
            // The window leaves the stack but stays in _windowList hidden, so the next open reuses
            // it without reloading.
            RemoveWindowFromStack(window);
            window.Hide().Coroutine();
        }

        /// <summary>
        /// 获取弹框，界面没打开返回null
        /// </summary>
        /// <typeparam name="T">窗口类型</typeparam>
        public T GetOpenWindow<T>() where T : UIWindow
        {
            UIWindowConfigBindingAttribute cfg;
            if (!_cfgDic.TryGetValue(typeof(T).FullName, out cfg))
            {
                return null;
            }
            // A multi-instance type returns list[0], the least recently opened instance, whether
            // or not it is showing.
            if (cfg.isMultiple)
            {
                var list = GetWindows(cfg);
                if (list.Count > 0)
                {
                    var w = list[0];
                    return w as T;
                }
                return null;
            }

            // The listed instance is returned even while hidden, because GetWindow does not check
            // IsOpening.
            return GetWindow(cfg) as T;
        }

        /// <summary>
        /// 销毁对应主窗体（下次打开需要重新加载）
        /// </summary>
        /// <typeparam name="T"></typeparam>
        public void DestoryWindow<T>() where T : UIWindow
        {
            UIWindowConfigBindingAttribute cfg;
            if (!_cfgDic.TryGetValue(typeof(T).FullName, out cfg))
            {
                return;
            }

            if (cfg.isMultiple)
            {
                Debug.LogError("多实例 " + cfg.UIWindowName + " 通过 GetWindow 无法获取到唯一的弹框.\n调用CloseWindow(UIWindow window)，或者修改 Attribute.isMultiple 为false。");
                return;
            }

            GameFrameworkLinkedList<UIWindow> list;
            // Destroys the first listed instance with this window name and removes it from its
            // group list, so the next open loads the prefab again.
            if (!_windowList.TryGetValue(cfg.group, out list))
            {
                return;
            }

            var node = list.First;
            while (node != null)
            {
                if (node.Value.WindowName == cfg.UIWindowName)
                {
                    node.Value.Destroy();

                    list.Remove(node);

                    break;
                }
                node = node.Next;
            }
        }

        public GameFrameworkLinkedList<UIWindow> GetUIWindowsByGroup(UIGroupEnum group)
        {
            // Returns the controller's own list rather than a copy, so changes made by the caller
            // change what the controller tracks; it returns null for a group that has never loaded
            // a screen.
            if (_windowList.ContainsKey(group))
            {
                return _windowList[group];
            }
            return null;
        }

        public int GetUIWindowCount(UIGroupEnum group)
        {
            if (!_windowList.ContainsKey(group))
            {
                // Counts only instances whose IsOpening is true; hidden but loaded screens are not
                // counted.
                return 0;
            }
            var windows = _windowList[group];

            var node = windows.First;

            int c = 0;

            while (node != null)
            {
                if (node.Value.IsOpening)
                {
                    c++;
                }
                node = node.Next;
            }

            return c;
        }

        public List<UIWindow> GetAllOpenWindows(UIGroupEnum group)
        {
            if (!_windowList.ContainsKey(group))
            {
                // Returns null rather than an empty list for a group that has never loaded a
                // screen; otherwise it returns a new list of the showing instances in list order.
                return null;
            }
            var windows = _windowList[group];

            var list = new List<UIWindow>();

            var node = windows.First;

            while (node != null)
            {
                if (node.Value.IsOpening)
                {
                    list.Add(node.Value);
                }
                node = node.Next;
            }

            return list;
        }

        /// <summary>
        /// 判断指定组下是否有已打开的窗体
        /// </summary>
        /// <param name="checkGroups">需要判断的组</param>
        /// <param name="ignoreWindowName">需要忽略的窗体全名</param>
        /// <returns></returns>
        public bool HasOpenWindow(UIGroupEnum[] checkGroups, string[] ignoreWindowName)
        {
            var count = 0;
            for (int i = 0; i < checkGroups.Length; i++)
            {
                // Groups with no list are skipped.
                var key = checkGroups[i];
                if (_windowList.ContainsKey(key))
                {
                    var windows = _windowList[key];

                    var node = windows.First;

                    while (node != null)
                    {
                        // Names are compared with WindowName, which OpenWindowAsync sets to the
                        // type's short Name.
                        if (!ignoreWindowName.Contains(node.Value.WindowName) && node.Value.IsOpening)
                        {
                            count++;
                        }
                        node = node.Next;
                    }
                }
            }

            return count > 0;
        }

        UIWindow GetWindow(UIWindowConfigBindingAttribute attribute)
        {
            if (attribute.isMultiple)
            {
                Debug.LogError("必须为单实例弹框类型！");
                return null;
            }

            // Returns the first listed instance with the attribute's name, open or hidden, or null
            // when the group has no list.
            if (_windowList.ContainsKey(attribute.group))
            {
                var node = _windowList[attribute.group].First;
                while (node != null)
                {
                    if (node.Value.WindowName == attribute.UIWindowName)
                    {
                        return node.Value;
                    }
                    node = node.Next;
                }
            }

            return null;
        }

        List<UIWindow> GetWindows(UIWindowConfigBindingAttribute attribute)
        {
            if (!attribute.isMultiple)
            {
                Debug.LogError("必须为多实例弹框类型！");
                return null;
            }

            // Builds a new list in group-list order, so index 0 is the least recently opened
            // instance.
            var list = new List<UIWindow>();

            if (_windowList.ContainsKey(attribute.group))
            {
                var node = _windowList[attribute.group].First;
                while (node != null)
                {
                    if (node.Value.WindowName == attribute.UIWindowName)
                    {
                        list.Add(node.Value);
                    }
                    node = node.Next;
                }
            }

            return list;
        }



        public Transform GetGroupNode(UIGroupEnum group)
        {
            // Throws KeyNotFoundException for a group that InitCtrl did not create.
            return _groupParentDic[group];
        }

        /// <summary>
        /// 获取某个分组下最顶层（窗口深度最大）的打开界面
        /// </summary>
        public UIWindow GetTopOpenWindowByGroup(UIGroupEnum group)
        {
            var openedWindows = GetUIWindowsByGroup(group);
            if (openedWindows == null || openedWindows.Count <= 0)
            {
                return null;
            }

            UIWindow topWindow = null;
            var node = openedWindows.First;
            while (node != null)
            {
                if (node.Value.IsOpening)
                {
                    // Chooses the showing window with the highest sibling index. Because the
                    // comparison is >=, ties go to the later list entry; for example, sibling
                    // indices 2, 5, 5 select the second window at index 5.
                    if (topWindow == null || node.Value.GetSiblingIndex() >= topWindow.GetSiblingIndex())
                    {
                        topWindow = node.Value;
                    }
                }
                node = node.Next;
            }
            return topWindow;
        }

        /// <summary>
        /// 判断指定类型的窗口是否已打开且正在显示
        /// </summary>
        /// <returns></returns>
        public bool HasOpen<T>() where T : UIWindow
        {
            // Passes the full name, which is the key _cfgDic uses.
            return HasOpen(typeof(T).FullName);
        }

        /// <summary>
        /// 判断指定窗口是否已打开且正在显示
        /// </summary>
        /// <returns></returns>
        public bool HasOpen(string windowName)
        {
            UIWindowConfigBindingAttribute cfg;
            // The string must be the type's full name; a short name, or a type never opened,
            // returns false.
            if (!_cfgDic.TryGetValue(windowName, out cfg))
            {
                return false;
            }

            var target = GetWindow(cfg);
            // Returns false when no instance is listed, and otherwise reports whether the listed
            // instance is showing.
            return target?.IsOpening == true;
        }

        /// <summary>
        /// 初始化窗体进来的时候对应Element会要打开
        /// </summary>
        private async ETTask<GameObject> InstantiateUI(string prefabPath, Transform parent)
        {
            // Resets the anchored position, local z, scale and rotation, then activates the
            // object, so an element always starts at its parent's origin and visible.
            var obj = await BaseEntity.LoaderCtrl.InstantiateGameObject(prefabPath, parent);
            obj.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            obj.transform.SetLocalPositionZ(0);
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
            obj.SetActive(true);
            return obj;
        }

        public async ETTask<T> CreateElement<T>(Transform parent, string prefabPath, UIBase parentUI = null)
            where T : UIElement, new()
        {
            var obj = await InstantiateUI(prefabPath, parent);
            // The element is not recorded anywhere in UICtrl; the caller owns it and its lifetime.
            var elementCtrl = new T();
            await elementCtrl.Awake(obj, parentUI);
            return elementCtrl;
        }

        public async ETTask<UIElement> CreateElement(Type type, Transform parent, string prefabPath, UIBase parentUI = null)
        {
            // Accepts only strict subtypes of UIElement; any other type is logged and null is
            // returned.
            if (type != typeof(UIElement) && typeof(UIElement).IsAssignableFrom(type))
            {
                var obj = await InstantiateUI(prefabPath, parent);
                var element = Activator.CreateInstance(type) as UIElement;
                await element.Awake(obj, parentUI);
                return element;
            }

            Debug.LogError(string.Format("Type {0} 未继承自UIElement", type));
            return null;
        }

        /// <summary>
        /// 检测是否点击在UI上，等价于 EventSystem.current.IsPointerOverGameObject()
        /// </summary>
        /// <returns></returns>
        public bool CheckClickPointIsOverUI()
        {
            return EventSystem.current.IsPointerOverGameObject();
        }

        public UIAttributeData GetUIAttributeCfgByID(int ID)
        {
            // Returns null for an unregistered ID.
            if (attributeData.ContainsKey(ID))
            {
                return attributeData[ID];
            }

            return null;
        }

        public Dictionary<int, UIAttributeData> attributeData = new Dictionary<int, UIAttributeData>();

        public void AddUIAttribute(UIAttributeData data)
        {
            // A duplicate ID logs a warning and is then overwritten, so the last registered data
            // wins.
            if (attributeData.ContainsKey(data.Id))
            {
                Debug.LogWarning("Warning:Add Same attribute key :" + data.Id);
            }

            attributeData[data.Id] = data;
        }

        /// <summary>
        /// 用于特殊需求,判断点击指定位置和界面是多少
        /// </summary>
        public bool IsPointerOverUI(UIGroupEnum uiGroup, UIBase uibase)
        {
            if (uibase == null)
            {
                return false;
            }

            // Builds a pointer event at the current mouse position and raycasts through the
            // raycaster of the named group only.
            PointerEventData eventData = new PointerEventData(EventSystem.current);
            eventData.position = Input.mousePosition;
            eventData.pressPosition = Input.mousePosition;

            GraphicRaycaster gr = GetGroupNode(uiGroup).GetComponent<GraphicRaycaster>();

            List<RaycastResult> results = new List<RaycastResult>();
            gr.Raycast(eventData, results);

            // A hit counts when it lands on the screen's own transform or on any of its active
            // descendants.
            Transform[] children = uibase.transform.GetComponentsInChildren<Transform>();

            foreach (var raycastResult in results)
            {
                if (children.Contains(raycastResult.gameObject.transform))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
