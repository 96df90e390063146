/*
 * Decides which windows open automatically and in what order. Each startup pop-up type is
 * registered once with a WindowPopInfo that holds its condition and limit. InitPopWindow fills a
 * queue with the types whose condition currently holds, in enum order, and each PopWindow call
 * takes one type off it, rechecks it and opens its window. A second queue holds windows added at
 * runtime. These open one at a time, and the next one opens only when TryPopTempWin is told that
 * the window last opened from this queue has closed.
 */
using Dortario.Framework;
using System;
using System.Collections.Generic;
using ET;
using UnityEngine;

public class WindowPopCtrl : BaseCtrl
{
    //窗口配置字典
    private Dictionary<WindowPopTypeEnum, WindowPopInfo> windowPopConditionDic = new(3);
    //窗口弹出队列
    private Queue<WindowPopTypeEnum> popQueue = new Queue<WindowPopTypeEnum>(3);
    //临时窗口队列
    private Queue<TempPopInfo> tempPopQueue = new Queue<TempPopInfo>();
    //当前打开的窗口的名字
    private string curPopWindowName = string.Empty;

    /// <summary>
    /// 添加自动弹出窗口条件
    /// </summary>
    /// <param name="winTypeEnum"></param>
    /// <param name="info"></param>
    public void AddWindowPopCondition(WindowPopTypeEnum winTypeEnum, WindowPopInfo info)
    {
        // Only the first registration for a type is kept; later calls with the same type are
        // ignored rather than replacing it.
        if (!windowPopConditionDic.ContainsKey(winTypeEnum))
        {
            windowPopConditionDic.Add(winTypeEnum, info);
        }
    }

    /// <summary>
    /// 初始化弹出窗口队列(状态走完就尝试初始化)
    /// </summary>
    public void InitPopWindow()
    {
        popQueue.Clear();
        // Enum.GetValues yields the values in ascending value order, which sets the pop order; the
        // queue is rebuilt from scratch on each call.
        foreach (WindowPopTypeEnum winTypeEnum in Enum.GetValues(typeof(WindowPopTypeEnum)))
        {
            WindowPopInfo info = windowPopConditionDic[winTypeEnum];
            // The condition is checked here and again when the type is dequeued, because state can
            // change between queueing and popping.
            if (info != null && info.IsCanPop())
            {
                popQueue.Enqueue(winTypeEnum);
            }
        }
    }
    
    /// <summary>
    /// 自动弹出下一个窗口
    /// </summary>
    public bool PopWindow()
    {
        //如果处于引导期间，不弹出窗口
        if (GameEntity.GuideCtrl.IsGuiding)
        {
            return false;
        }
        //窗口都已经关闭，开始弹窗
        if (GameEntity.UICtrl.HasOpenWindow3())
        {
            return false;
        }
        //弹出窗口队列为空，不弹出窗口
        if (popQueue.Count <= 0)
        {
            return false;
        }

        // The type leaves the queue even when the recheck fails, so it is not tried again until
        // InitPopWindow runs.
        WindowPopTypeEnum winTypeEnum = popQueue.Dequeue();
        return CheckShowPopWindowByWinTypeEnum(winTypeEnum);
    }

    /// <summary>
    /// 检测是否能弹出窗口
    /// </summary>
    /// <param name="winTypeEnum"></param>
    private bool CheckShowPopWindowByWinTypeEnum(WindowPopTypeEnum winTypeEnum)
    {
        if (windowPopConditionDic.ContainsKey(winTypeEnum))
        {
            WindowPopInfo info = windowPopConditionDic[winTypeEnum];
            if (info == null)
            {
                return false;
            }

            //如果可以弹窗，就会尝试打开窗口，并且会增加次数，没弹出来的不会增加次数
            if (info.IsCanPop())
            {
                ShowPopWindow(winTypeEnum);
                info.AddPopCount();
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 弹出窗口
    /// </summary>
    /// <param name="winTypeEnum"></param>
    private void ShowPopWindow(WindowPopTypeEnum winTypeEnum)
    {
        switch (winTypeEnum)
        {
            case WindowPopTypeEnum.WeeklyRank:
                OpenWeeklyRankWindow();
                break;
            case WindowPopTypeEnum.Offline:
                OpenOfflineWindow();
                break;
            case WindowPopTypeEnum.NewPlayerAndNoble:
                OpenNewPlayerAndNobleWindow();
                break;
            case WindowPopTypeEnum.ReturnReward:
                OpenReturnRewardPackWindow();
                break;
            case WindowPopTypeEnum.BlackFriday:
                OpenBlackFridayEntranceWindow();
                break;
            default:
                Debug.LogError($"ShowPopWindow: {winTypeEnum} not implemented");
                break;
        }
    }

    /// <summary>
    /// 打开周周乐排行榜
    /// </summary>
    private void OpenWeeklyRankWindow()
    {
        GameEntity.UICtrl.OpenWindow<UIWeeklyRankWindow>();
        // The window opens first. The reward claim is skipped once collected, so repeated pops do
        // not claim twice.
        if (GameEntity.DataCtrl.WeeklyRank.IsGetReward)
        {
            return;
        }

        GameEntity.WeeklyRank.GetRankReward();
    }

    /// <summary>
    /// 打开离线收益窗口
    /// </summary>
    private void OpenOfflineWindow()
    {
        // In the activity scene the window shows coin and supervisor level-up prop income;
        // otherwise it uses the offline type with 0.
        if (GameEntity.DataCtrl.TerrainData.IsInActivityScene)
        {
            GameEntity.UICtrl.OpenWindow<UIOffLineRevenueWindow>((win) =>
            {
                win.InitView(OfflineWindowType.SkipCoin, GameEntity.OfflineIncome.OfflineCoinIncome,
                    GameEntity.OfflineIncome.OfflineSupervisorLevelUpPropIncome);
            });
        }
        else
        {
            GameEntity.UICtrl.OpenWindow<UIOffLineRevenueWindow>((win) => { win.InitView(OfflineWindowType.Offline, 0); });
        }
    }

    /// <summary>
    /// 打开新手礼包&贵族福利界面
    /// </summary>
    private void OpenNewPlayerAndNobleWindow()
    {
        // The new-player pack takes priority. The privilege window is considered only when that
        // pack did not show, and only for players without the weekly card subscription.
        if (GameEntity.Store.TryShowNewPlayerPackWindow())
        {
            return;
        }

        if (!GameEntity.DataCtrl.StoreData.IsSubscriptionWeeklyCard)
        {
            GameEntity.UICtrl.OpenWindow<UIPrivilegeWindow>();
        }
    }

    /// <summary>
    /// 打开回归礼包界面
    /// </summary>
    private void OpenReturnRewardPackWindow()
    {
        // On the first login of the day the return reward window opens instead of the pack window.
        if (GameEntity.DataCtrl.BaseData.IsDayFirstLogin)
        {
            GameEntity.UICtrl.OpenWindow<UIReturnRewardWindow>((win) => { win.InitView(); });
            return;
        }

        GameEntity.UICtrl.OpenWindow<UIReturnRewardPackWindow>((win) => { win.InitView(); });
    }

    /// <summary>
    /// 打开黑五入口界面
    /// </summary>
    private void OpenBlackFridayEntranceWindow()
    {
        GameEntity.UICtrl.OpenWindow<UIBlackFridayEntrance>();
    }

    /// <summary>
    /// 添加临时弹出的窗口
    /// </summary>
    /// <param name="howToUseArgs">如何使用窗口参数</param>
    /// <param name="args">窗口参数</param>
    public void AddTempWinPop<T>(Action<UIWindow> howToUseArgs, params object[] args) where T : UIWindow
    {
        // The window type, its open arguments and the callback are captured now; nothing opens
        // until PopTempWin runs.
        TempPopInfo info = new TempPopInfo() {type = typeof(T), args = args, action = howToUseArgs};
        tempPopQueue.Enqueue(info);
    }

    /// <summary>
    /// 尝试打开临时窗口
    /// </summary>
    /// <param name="windowId">关闭的窗口ID</param>
    public bool TryPopTempWin(int windowId)
    {
        // An empty queue clears the tracked name, so later closes match nothing.
        if (tempPopQueue.Count <= 0)
        {
            curPopWindowName = null;
            return false;
        }

        UIAttributeData attData = GameEntity.UICtrl.GetUIAttributeCfgByID(windowId);
        if (attData == null)
        {
            return false;
        }
        // Only the close of the window this queue last opened moves the queue on; closes of
        // unrelated windows are ignored.
        if (attData.windowName != curPopWindowName)
        {
            return false;
        }

        PopTempWin();
        return true;
    }

    /// <summary>
    /// 弹出临时窗口
    /// </summary>
    public void PopTempWin()
    {
        if (tempPopQueue.Count <= 0)
        {
            return;
        }
        TempPopInfo tempPopInfo = tempPopQueue.Dequeue();
        // Recorded as the class name, which TryPopTempWin compares with the closed window's
        // configured windowName.
        curPopWindowName = tempPopInfo.type.Name;

        async ETTask OpenTempWinAsync()
        {
            UIWindow window = await GameEntity.UICtrl.OpenWindowAsync(tempPopInfo.type, tempPopInfo.args);
            tempPopInfo.action?.Invoke(window);
        }

        // Coroutine starts the task without awaiting it, so PopTempWin returns before the window
        // has opened and the callback runs later.
        OpenTempWinAsync().Coroutine();
    }
}
