/*
 * Extensions on the UI controller. They convert 3D or UI world positions into canvas-local points
 * and decide whether any window beyond a set of always-present ones is open. They also close or
 * hide windows and group nodes, raycast the pointer against one group, and switch the 3D camera
 * off behind full-screen windows. Most window checks choose between a normal and an activity-scene
 * name list, reading the terrain data on every call. CheckSetCamera3DEnable keeps its last
 * decision in a static flag and touches cameras and canvases only when that decision flips.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class UICtrlExtension
{
    public static Vector3 WorldPos3dToUICameraWorldPos(this UICtrl ctrl, Vector3 worldPosIn3D)
    {
        // Uses the camera controller's main camera as the 3D camera.
        return WorldPos3dToUICameraWorldPos(ctrl, GameEntity.CameraCtrl.mainCamera, worldPosIn3D);
    }

    public static Vector3 WorldPos3dToUICameraWorldPos(this UICtrl ctrl, Camera camera, Vector3 worldPosIn3D)
    {
        // Projects through screen space: the 3D camera gives pixel coordinates and the UI camera
        // maps them back. z is then overwritten with the canvas planeDistance value.
        Vector3 screenPoint = camera.WorldToScreenPoint(worldPosIn3D);
        Vector3 screenToWorldPoint = ctrl.UICamera.ScreenToWorldPoint(screenPoint);
        screenToWorldPoint.z = ctrl.UICanvas.planeDistance;
        return screenToWorldPoint;
    }

    /// <summary>
    /// 3dPos to UIcameraPos (3D to UI)
    /// </summary>
    public static Vector3 WorldPos3dToUICameraLocalPoint(this UICtrl ctrl, Vector3 worldPosIn3D, RectTransform parentTrans = null)
    {
        // Only x and y of this screen point reach the rectangle projection below, because it takes
        // a Vector2.
        Vector3 screenPoint = GameEntity.CameraCtrl.mainCamera.WorldToScreenPoint(worldPosIn3D);
        if (parentTrans == null)
        {
            parentTrans = ctrl.UICanvasRectTransform;
        }

        Vector2 localCastPoint = new Vector3(0,0);
        // On a miss Unity sets the out point to zero. That zero is logged and still returned, with
        // z 0.
        if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(parentTrans, screenPoint, ctrl.UICamera, out localCastPoint))
        {
            Debug.LogWarning($"Origin worldPos [{localCastPoint}] is Out of Screen!");
        }
        return localCastPoint;
    }

    public static Vector3 WorldPosUIToUICameraLocalPoint(this UICtrl ctrl, Vector3 worldPosInUI, RectTransform parentTrans = null)
    {
        if (parentTrans == null)
        {
            parentTrans = ctrl.UICanvasRectTransform;
        }

        // No camera is involved; the UI world point is simply expressed in the parent rect's local
        // space.
        return parentTrans.InverseTransformPoint(worldPosInUI);
    }

    public static Vector3 WorldPosToUILocalPos(this UICtrl ctrl, Vector3 worldPos, bool isUIWorldPos, RectTransform parentTrans = null)
    {
        Vector3 localUIPos;
        if (isUIWorldPos)
        {
            localUIPos = WorldPosUIToUICameraLocalPoint(ctrl, worldPos, parentTrans);
        }
        else
        {
            localUIPos = WorldPos3dToUICameraLocalPoint(ctrl, worldPos, parentTrans);
        }

        return localUIPos;
    }

    /// <summary>
    /// Groups scanned by the HasOpenWindow variants. CloseAllWindow uses checkGroups1 instead,
    /// which leaves out ScreenMask.
    /// </summary>
    private static UIGroupEnum[] checkGroups = new[]
    {
        UIGroupEnum.Main, UIGroupEnum.PopUp, UIGroupEnum.ScreenMask, UIGroupEnum.MessageBox
    };

    /// <summary>
    /// Only windows in Main and PopUp can trigger the camera optimization.
    /// </summary>
    private static UIGroupEnum[] checkGroupsForRenderOptimize = new[]
    {
        UIGroupEnum.Main, UIGroupEnum.PopUp
    };

    /// <summary>
    /// Window names that HasOpenWindow passes as exclusions. Each list has an _Act twin holding the
    /// activity-scene windows, picked through IsInActivityScene.
    /// </summary>
    private static string[] ignoreWindowNames = new[]
    {
        "MainWindow", "UITopWindow", "UIBottomWindow", "UIGuideWindow", "UIAdBubbleWindow",
    };

    private static string[] ignoreWindowNames_Act = new[]
    {
        "UIActMainWindow", "UIActTopWindow", "UIActBottomWindow", "UIGuideWindow", "UIAdBubbleWindow",
    };

    /// <summary>
    /// Re-read on every access, so the list switch follows the terrain data immediately.
    /// </summary>
    static bool IsInActivityScene => GameEntity.DataCtrl.TerrainData.IsInActivityScene;

    // 打开界面但中途会关闭所有界面不关随时开关的（Spine动画）
    private static string[] ignoreWindowNames2 = new[]
    {
        "MainWindow", "UITopWindow", "UIBottomWindow", "UIAdBubbleWindow"
    };


    /// <summary>
    /// The second pair of lists drops UIGuideWindow, so for HasOpenWindow2 the guide window is not
    /// excluded.
    /// </summary>
    private static string[] ignoreWindowNames2_Act = new[]
    {
        "UIActMainWindow", "UIActTopWindow", "UIActBottomWindow", "UIAdBubbleWindow"
    };

    public static bool HasOpenWindow(this UICtrl ctrl)
    {
        return ctrl.HasOpenWindow(checkGroups, IsInActivityScene ? ignoreWindowNames_Act : ignoreWindowNames);
    }

    public static bool HasOpenWindow2(this UICtrl ctrl)
    {
        return ctrl.HasOpenWindow(checkGroups, IsInActivityScene ? ignoreWindowNames2_Act : ignoreWindowNames2);
    }


    // 只打开引导弹窗时关闭的窗口
    private static string[] ignoreWindowNames3 = new[]
    {
        "MainWindow", "UITopWindow", "UIBottomWindow", "UIGuideWindow","LoadingWindow", "UIAdBubbleWindow"
    };

    /// <summary>
    /// The third pair additionally excludes LoadingWindow.
    /// </summary>
    private static string[] ignoreWindowNames3_Act = new[]
    {
        "UIActMainWindow", "UIActTopWindow", "UIActBottomWindow", "UIGuideWindow","LoadingWindow", "UIAdBubbleWindow"
    };

    public static bool HasOpenWindow3(this UICtrl ctrl)
    {
        return ctrl.HasOpenWindow(checkGroups, IsInActivityScene ? ignoreWindowNames3_Act : ignoreWindowNames3);
    }

    /// <summary>
    /// Ignores the name lists and is true when any of the listed result or reward windows is open.
    /// </summary>
    public static bool HasOpenWindow4(this UICtrl ctrl)
    {
        return ctrl.HasOpen<UIShowTacRewardWindow>() || ctrl.HasOpen<UIFlagUpgradeSuccWindow>()
                                                     || ctrl.HasOpen<UIPetBoxOpenWindow>() ||
                                                     ctrl.HasOpen<UIFlagUpgradeSuccWindow>()
                                                     || ctrl.HasOpen<UIUpgradeTacticalsResultWindow>() ||
                                                     ctrl.HasOpen<UIPlayerLevelUpWindow>();
    }

    private static string[] ignoreWindowNames_Explore = new[]
    {
        "UIExploreWindow", "UITopWindow", "UIBottomWindow", "UIGuideWindow", "UIAdBubbleWindow"
    };

    private static string[] ignoreWindowNames_Explore_Act = new[]
    {
        "UIExploreWindow", "UIActTopWindow", "UIActBottomWindow", "UIGuideWindow", "UIAdBubbleWindow"
    };

    private static string[] ignoreWindowNames_Upgrade = new[]
    {
        "MainWindow", "UITopWindow", "UIBottomWindow", "UIGuideWindow", "UIAdBubbleWindow", "UIUpgradeWindow"
    };

    private static string[] ignoreWindowNames_Upgrade_Act = new[]
    {
        "UIActMainWindow", "UIActTopWindow", "UIActBottomWindow", "UIGuideWindow", "UIAdBubbleWindow", "UIUpgradeWindow"
    };

    public static bool HasOpenWindow_Explore(this UICtrl ctrl)
    {
        return ctrl.HasOpenWindow(checkGroups, IsInActivityScene ? ignoreWindowNames_Explore_Act : ignoreWindowNames_Explore);
    }

    public static bool HasOpenWindow_Upgrade(this UICtrl ctrl)
    {
        return ctrl.HasOpenWindow(checkGroups, IsInActivityScene ? ignoreWindowNames_Upgrade_Act : ignoreWindowNames_Upgrade);
    }

    /// <summary>
    /// Windows kept open by the parameterless CloseAllWindow. The activity list swaps the gear,
    /// dungeon and explore windows for the activity directory windows.
    /// </summary>
    private static string[] ignoreWindowNames_CloseAllWindow = new[]
    {
        "MainWindow", "UITopWindow", "UIBottomWindow", "UIGuideWindow", "UIAdBubbleWindow", "UIGearWindow", "UIDungeonEntranceWindow",
        "UIExploreWindow", "UIStoreWindow"
    };

    private static string[] ignoreWindowNames_CloseAllWindow_Act = new[]
    {
        "UIActMainWindow", "UIActTopWindow", "UIActBottomWindow", "UIGuideWindow", "UIAdBubbleWindow", "UIActDeviceDirectoryWindow", "UIManagerDirectoryWindow", "UIStoreWindow"
    };

    /// <summary>
    /// The same as the close lists plus UIUpgradeWindow in both variants.
    /// </summary>
    private static string[] ignoreWindowNames_TabMainWindow = new[]
    {
        "MainWindow", "UITopWindow", "UIBottomWindow", "UIGuideWindow", "UIAdBubbleWindow", "UIUpgradeWindow", "UIGearWindow", "UIDungeonEntranceWindow",
        "UIExploreWindow", "UIStoreWindow"
    };
    
    private static string[] ignoreWindowNames_TabMainWindow_Act = new[]
    {
        "UIActMainWindow", "UIActTopWindow", "UIActBottomWindow", "UIGuideWindow", "UIAdBubbleWindow", "UIUpgradeWindow", "UIActDeviceDirectoryWindow", "UIManagerDirectoryWindow", "UIStoreWindow"
    };

    private static UIGroupEnum[] checkGroups1 = new[]
    {
        UIGroupEnum.Main, UIGroupEnum.PopUp, UIGroupEnum.MessageBox
    };


    public static bool HasOpenWindow_TabMainWindow(this UICtrl ctrl)
    {
        return ctrl.HasOpenWindow(checkGroups, IsInActivityScene ? ignoreWindowNames_TabMainWindow_Act : ignoreWindowNames_TabMainWindow);
    }

    /// <summary>
    /// 关闭除主基地以外的所有界面
    /// </summary>
    public static void CloseAllWindow(this UICtrl ctrl)
    {
        CloseAllWindow(ctrl, IsInActivityScene ? ignoreWindowNames_CloseAllWindow_Act : ignoreWindowNames_CloseAllWindow);
    }

    /// <summary>
    /// 根据配置的列表关闭界面
    /// </summary>
    public static void CloseAllWindow(this UICtrl ctrl, IList<string> ignoreWindowNameList)
    {
        // Only Main, PopUp and MessageBox are visited, so ScreenMask windows are never closed
        // here. A null list closes every window in those groups.
        foreach (var checkGroup in checkGroups1)
        {
            var windows = ctrl.GetAllOpenWindows(checkGroup);
            if (windows != null)
            {
                foreach (var window in windows)
                {
                    if (ignoreWindowNameList == null || !ignoreWindowNameList.Contains(window.WindowName))
                    {
                        ctrl.CloseWindow(window);
                    }
                }
            }
        }
    }


    /// <summary>
    /// 通过Node透明度 让所有界面全部隐藏
    /// </summary>
    public static void HideGroupNode(this UICtrl ctrl, List<UIGroupEnum> ignoreGroupNode)
    {
        // Every enum value is visited, and a CanvasGroup is added to a node lacking one. Nodes are
        // only made transparent and stay active, unlike ShowAllUIInGroup.
        var allGroups = (UIGroupEnum[])Enum.GetValues(typeof(UIGroupEnum));
        foreach (var uiGroupEnum in allGroups)
        {
            if (ignoreGroupNode == null || !ignoreGroupNode.Contains(uiGroupEnum))
            {
                var canvasGroup = GameEntity.UICtrl.GetGroupNode(uiGroupEnum).GetOrAddComponent<CanvasGroup>();
                canvasGroup.alpha = 0;
            }
        }
    }

    /// <summary>
    /// 展示所有Node
    /// </summary>
    public static void ShowGroupNode(this UICtrl ctrl, List<UIGroupEnum> ignoreGroupNode)
    {
        // Restores alpha 1 for the non-ignored groups. Pass the same list given to HideGroupNode
        // to undo it exactly.
        var allGroups = (UIGroupEnum[])Enum.GetValues(typeof(UIGroupEnum));
        foreach (var uiGroupEnum in allGroups)
        {
            if (ignoreGroupNode == null || !ignoreGroupNode.Contains(uiGroupEnum))
            {
                var canvasGroup = GameEntity.UICtrl.GetGroupNode(uiGroupEnum).GetOrAddComponent<CanvasGroup>();
                canvasGroup.alpha = 1;
            }
        }
    }

    /// <summary>
    /// 指定group上是否有事件组件
    /// </summary>
    public static bool IsPointerOverUI(this UICtrl ctrl, UIGroupEnum groupEnum)
    {
        //创建一个点击事件
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current)
        {
            position = InputUtility.PointerPos,
            pressPosition = InputUtility.PointerPos
        };

        List<RaycastResult> results = new List<RaycastResult>();

        // Only this group's GraphicRaycaster is queried, so elements in other groups never count
        // as a hit.
        GraphicRaycaster gRaycaster = ctrl.GetGroupNode(groupEnum).GetComponent<GraphicRaycaster>();

        gRaycaster.Raycast(eventDataCurrentPosition, results);

        return results.Count > 0;
    }

    public static void DelayOpenWindow<T>(this UICtrl ctrl, float delayTime, Action<T> callback = null, object[] args = null) where T : UIWindow
    {
        // A blocking window covers the wait. The timer callback closes it just before opening the
        // target with the given callback and args.
        ctrl.OpenWindow<UICommonBlockWindow>();
        GameEntity.TimerCtrl.Delay(delayTime, () =>
        {
            ctrl.CloseWindow<UICommonBlockWindow>();
            ctrl.OpenWindow(callback, args);
        });
    }


    public static UIWindow GetOpenMainWindow(this UICtrl ctrl)
    {
        // 处于活动场景中，活动中处理
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return ctrl.GetOpenWindow<UIActMainWindow>();
        }
        return ctrl.GetOpenWindow<MainWindow>();
    }

    public static UIWindow GetOpenUITopWindow(this UICtrl ctrl)
    {
        // 处于活动场景中，活动中处理
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return ctrl.GetOpenWindow<UIActTopWindow>();
        }
        return ctrl.GetOpenWindow<UITopWindow>();
    }

    public static UIWindow GetOpenUIBottomWindow(this UICtrl ctrl)
    {
        // 处于活动场景中，活动中处理
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            return ctrl.GetOpenWindow<UIActBottomWindow>();
        }
        return ctrl.GetOpenWindow<UIBottomWindow>();
    }


    public static bool IsPointerOverMainUI(this UICtrl ctrl)
    {
        // 只需要判断UI基础动作
        // 是否是主界面
        if (ctrl.IsPointerOverUI(UIGroupEnum.Main, GetOpenMainWindow(ctrl)))
        {
            return true;
        }
            
        // 是否是顶部界面
        if (ctrl.IsPointerOverUI(UIGroupEnum.Main, ctrl.GetOpenUITopWindow()))
        {
            return true;
        }
            
        // 是否是底部界面
        if(ctrl.IsPointerOverUI(UIGroupEnum.Main, ctrl.GetOpenUIBottomWindow()))
        {
            return true;
        }

        if (ctrl.IsPointerOverUI(UIGroupEnum.Main, ctrl.GetOpenWindow<UIAdBubbleWindow>()))
        {
            return true;
        }
        return false;
    }

    public static void ShowAllUIInGroup(this UICtrl ctrl, UIGroupEnum group, bool isShow)
    {
        var groupNode = ctrl.GetGroupNode(group);
        // Deactivates the node's GameObject instead of changing alpha, so its windows stop
        // updating and receiving input as well as rendering.
        if (groupNode is null) return;
        groupNode.SetActive(isShow);
    }


    /// <summary>
    /// Last applied state. It starts false, so the first call acts only if a full-screen window is
    /// opening.
    /// </summary>
    private static bool isCameraOptimize = false;

    // 检查相机是否需要关闭
    public static void CheckSetCamera3DEnable(this UICtrl ctrl)
    {
        bool needOptimize = false;
        // Walks each group's linked list from First until a full-screen window that is opening is
        // found. The inner break leaves only the while loop, so the flag check below ends the for
        // loop.
        for (int i = 0; i < checkGroupsForRenderOptimize.Length; i++)
        {
            var groups = ctrl.GetUIWindowsByGroup(checkGroupsForRenderOptimize[i]);
            if (groups != null)
            {
                var uiWindow = groups.First;
                while (uiWindow != null)
                {
                    var window = uiWindow.Value;
                    if (window.IsFullScreenWindow)
                    {
                        if (window.IsOpening)
                        {
                            needOptimize = true;
                            break;
                        }
                    }

                    uiWindow = uiWindow.Next;
                }

                if (needOptimize)
                {
                    break;
                }
            }
        }

        // Acting only on a change keeps repeated calls from re-setting components. When
        // optimizing, the 3D camera and the Bottom group's canvas are disabled together.
        if (isCameraOptimize != needOptimize)
        {
            isCameraOptimize = needOptimize;
            GameEntity.CameraCtrl.SetCameraEnable(!isCameraOptimize);

            // 设置UI Rendering
            ctrl.GetGroupNode(UIGroupEnum.Bottom).GetComponent<Canvas>().enabled = !isCameraOptimize;

            // 设置MainWindow的特效Rendering
            if (GameEntity.GuideCtrl.IsGuiding)
            {
                return;
            }

            // The null-conditional skips the call when no MainWindow is returned.
            ctrl.GetOpenWindow<MainWindow>()?.SetRender(!isCameraOptimize);
        }
    }
}
