/*
 * Drives the Mother's Day event window. On awake it builds one tab per UIMothersDayTabEnum value.
 * Each tab's content panel is loaded only the first time that tab is selected. Before each show it
 * refreshes the MothersDayCarnation prop count, the countdown and the tab red dots. Tab clicks,
 * the two skin areas and outside callers all go through SetTab, which toggles the tab highlight
 * and starts SetContent without waiting for it. tabDict and contentDict own the created elements
 * and are emptied in OnDestroy. Event bindings close the window on the Close state and rerun the
 * matching refresh when props, the countdown or tab progress change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.UIMothersDayWindow)]
public class UIMothersDayWindow : UIWindow
{
    [UIViewBinding] private uiUIMothersDayWindow ui;

    /// <summary>
    /// Filled once by InitTab; RefreshTabRedDot walks its keys, so it only touches tabs already
    /// created.
    /// </summary>
    private readonly Dictionary<UIMothersDayTabEnum, UIMothersDayTab>
        tabDict = new(); //用于记录当前已经实例化的界面元素

    /// <summary>
    /// Entries are added only when a tab is first shown, and SetContent drops any duplicate made by
    /// overlapping loads, so each tab has at most one panel.
    /// </summary>
    private readonly Dictionary<UIMothersDayTabEnum, UIElement>
        contentDict = new(); //用于记录当前已经实例化的界面元素Content

    /// <summary>
    /// Tab currently highlighted; until the first SetTab it holds the enum's default value.
    /// </summary>
    private UIMothersDayTabEnum activeTabEnum;

    /// <summary>
    /// Compared after the await in SetContent so that a slower, earlier load does not show over a
    /// later choice.
    /// </summary>
    private UIMothersDayTabEnum contentTabEnum; //最近一次请求显示的Content

    // 当界面对象被构建时执行
    protected override async ETTask OnAwake()
    {
        // Tabs are awaited before the listeners are attached, so a click cannot reach SetTab
        // before tabDict is filled.
        await InitTab();
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.Skin1Area.AddListener(OnClickSkin1);
        ui.Skin2Area.AddListener(OnClickSkin2);
    }

    protected override void OnDestroy()
    {
        tabDict.Values.ToList().ForEach(x => x.Destroy());
        contentDict.Values.ToList().ForEach(x => x.Destroy());
        tabDict.Clear();
        contentDict.Clear();
    }

    protected override async ETTask OnBeforeShow(object[] args)
    {
        // All four refreshes read live state, so anything that changed while the window was hidden
        // is shown.
        await base.OnBeforeShow(args);
        RefreshPropCount();
        RefreshCountdown();
        RefreshTabRedDot();
        RefreshAnimationTarget();
    }

    private async ETTask InitTab()
    {
        // One tab per enum value, in the order Enum.GetValues returns them; each creation is
        // awaited, so tabs are built one after another.
        foreach (UIMothersDayTabEnum tabEnum in Enum.GetValues(typeof(UIMothersDayTabEnum)))
        {
            UIMothersDayTab tab = await GameEntity.UICtrl.CreateElement<UIMothersDayTab>(ui.TabArea.transform,
                "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTab.prefab");

            // Values without a listed icon get an empty icon name.
            var iconName = tabEnum switch
            {
                UIMothersDayTabEnum.Pass => "Common_60",
                UIMothersDayTabEnum.Task => "Common_35",
                UIMothersDayTabEnum.Lottery => "Halloween_6",
                UIMothersDayTabEnum.Pack => "SprintAct_6",
                _ => ""
            };
            // SetTab is the click callback, so tab clicks pass the same Keep-state check as every
            // other switch.
            tab.InitView(tabEnum, iconName, SetTab);
            tabDict.Add(tabEnum, tab);
        }

        // Pass is the first tab shown, which starts loading its content.
        SetTab(UIMothersDayTabEnum.Pass);
    }

    private void RefreshPropCount()
    {
        ui.PropCount.SetCurrencyCountText(
            GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.MothersDayCarnation, true));
    }

    private void RefreshCountdown()
    {
        // Open counts down to KeepTimestamp and Keep to CloseTimestamp; None, Close and End leave
        // the text as it was, and a value outside the enum throws.
        switch (GameEntity.MothersDay.State)
        {
            case MothersDayState.Open:
                ui.CountDown.SetTextID("Halloween_19", GameEntity.DateTimeServer
                    .GetRemainingTimeString(GameEntity.MothersDay.KeepTimestamp));
                break;
            case MothersDayState.Keep:
                ui.CountDown.SetTextID("Halloween_20", GameEntity.DateTimeServer
                    .GetRemainingTimeString(GameEntity.MothersDay.CloseTimestamp));
                break;
            case MothersDayState.None:
            case MothersDayState.Close:
            case MothersDayState.End:
                break;
            default: throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// 刷新标签红点状态
    /// </summary>
    private void RefreshTabRedDot()
    {
        foreach (var tabEnum in tabDict.Keys)
        {
            // Values without a query show no red dot.
            var isShow = tabEnum switch
            {
                UIMothersDayTabEnum.Pass => GameEntity.MothersDay.IsShowPassRedDot(),
                UIMothersDayTabEnum.Task => GameEntity.MothersDay.IsShowTaskRedDot(),
                UIMothersDayTabEnum.Lottery => GameEntity.MothersDay.IsShowLotteryRedDot(),
                UIMothersDayTabEnum.Pack => GameEntity.MothersDay.IsShowPackRedDot(),
                _ => false
            };
            tabDict[tabEnum].SetRedDotState(isShow);
        }
    }

    /// <summary>
    /// 刷新动画目标
    /// </summary>
    private void RefreshAnimationTarget()
    {
        // Sets the prop count label as the fly-animation target for this id; the same literal
        // filters OnGamePropsNumChanged.
        GameEntity.FlyAnim.SetAnimTarget(1029, ui.PropCount.transform);
    }


    public void SetTab(UIMothersDayTabEnum newTabEnum)
    {
        // In Keep state the Task tab can't be opened: a tip is shown, and the highlight and
        // content stay as they are.
        if (GameEntity.MothersDay.State == MothersDayState.Keep && newTabEnum == UIMothersDayTabEnum.Task)
        {
            GameEntity.TipCtrl.Tip("MothersDay_3");
            return;
        }

        // The old tab is switched off before the new one is switched on, so if both are the same
        // entry it ends highlighted.
        if (tabDict.TryGetValue(activeTabEnum, out var preTab)) preTab.SetTabState(false);
        if (tabDict.TryGetValue(newTabEnum, out var newTab)) newTab.SetTabState(true);
        // Started without awaiting; SetContent reads activeTabEnum before its first await, so it
        // has to start before the assignment below in order to hide the previous tab's content.
        SetContent(newTabEnum).Coroutine();
        activeTabEnum = newTabEnum;
    }

    private async ETTask SetContent(UIMothersDayTabEnum newTabEnum)
    {
        // Recorded first so that an overlapping call can be detected after the await.
        contentTabEnum = newTabEnum;
        // activeTabEnum still names the previous tab here, because SetTab updates it only after
        // this call has started.
        if (contentDict.TryGetValue(activeTabEnum, out var preElement)) preElement.SetActivatedState(false);
        // Existing content is reused; otherwise it is created under ContentArea from its prefab,
        // and an unlisted value throws.
        if (!contentDict.TryGetValue(newTabEnum, out var element))
        {
            element = newTabEnum switch
            {
                UIMothersDayTabEnum.Pass => await GameEntity.UICtrl.CreateElement<UIMothersDayPass>(ui.ContentArea.transform,
                    "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPass.prefab"),
                UIMothersDayTabEnum.Task => await GameEntity.UICtrl.CreateElement<UIMothersDayTask>(ui.ContentArea.transform,
                    "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayTask.prefab"),
                UIMothersDayTabEnum.Lottery => await GameEntity.UICtrl.CreateElement<UIMothersDayLottery>(ui.ContentArea.transform,
                    "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayLottery.prefab"),
                UIMothersDayTabEnum.Pack => await GameEntity.UICtrl.CreateElement<UIMothersDayPack>(ui.ContentArea.transform,
                    "Assets/ResBundles/Prefabs/UI/MothersDay/UIMothersDayPack.prefab"),
                _ => throw new ArgumentOutOfRangeException(nameof(newTabEnum), newTabEnum, null)
            };
            // Another call for the same tab may have finished during the await; the new copy is
            // destroyed and the stored one kept. For example, clicking Pass twice quickly creates
            // two panels, and the second to finish destroys its own.
            if (contentDict.TryGetValue(newTabEnum, out var existing))
            {
                element.Destroy();
                element = existing;
            }
            else contentDict.Add(newTabEnum, element);
            // If the player picked another tab during the load, this panel stays hidden and is not
            // refreshed; e.g. click Lottery, then Pack before Lottery loads, and Lottery ends
            // hidden.
            if (contentTabEnum != newTabEnum)
            {
                element.SetActivatedState(false);
                return;
            }
        }
        element.SetActivatedState(true);
        // Each panel is refreshed every time it is shown, not only when it is created.
        switch (newTabEnum)
        {
            case UIMothersDayTabEnum.Pass: (element as UIMothersDayPass)?.RefreshView(); break;
            case UIMothersDayTabEnum.Task: (element as UIMothersDayTask)?.RefreshView(); break;
            case UIMothersDayTabEnum.Lottery: (element as UIMothersDayLottery)?.RefreshView(); break;
            case UIMothersDayTabEnum.Pack: (element as UIMothersDayPack)?.RefreshView(); break;
            default: throw new ArgumentOutOfRangeException(nameof(newTabEnum), newTabEnum, null);
        }
    }

    /// <summary>
    /// 设置绘画遮罩
    /// </summary>
    public void SetDrawingMask(bool isActive)
    {
        // Toggles the DrawingMask object at the window root.
        ui.DrawingMask.SetActive(isActive);
    }

    private void OnClickSkin1()
    {
        // SetTab never blocks Lottery, so the switch always happens; the focus event fires at
        // once, possibly while the panel is still loading.
        SetTab(UIMothersDayTabEnum.Lottery);
        //触发高亮事件
        GameEntity.EventCtrl.TriggerEvent("MothersDay_FocusLotteryBigPrize");
    }

    private void OnClickSkin2()
    {
        // Same pattern as OnClickSkin1, for the Pass tab and its big-prize focus event.
        SetTab(UIMothersDayTabEnum.Pass);
        GameEntity.EventCtrl.TriggerEvent("MothersDay_FocusPassBigPrize");
    }

    #region 逻辑监听

    [EventBinding("MothersDay_StateChanged")]
    private void OnStateChanged(BaseEventArgs args)
    {
        // Only the Close state closes the window; other state changes are ignored here.
        if (GameEntity.MothersDay.State == MothersDayState.Close)
            GameEntity.UICtrl.CloseWindow<UIMothersDayWindow>();
    }

    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnGamePropsNumChanged(BaseEventArgs args)
    {
        // Refreshes only for three-parameter events whose first value equals the id passed to
        // SetAnimTarget.
        if (args is EventArgsThree<int, bool, double> funcArgsThree && funcArgsThree.param1 == 1029)
            RefreshPropCount();
    }
    
    [EventBinding("MothersDay_CountDownChanged")]
    private void OnCountDownChanged(BaseEventArgs args) => RefreshCountdown();

    /// <summary>
    /// Any change that may affect a red dot rechecks all four tabs, not only the tab concerned.
    /// </summary>
    [EventBinding("MothersDay_PassVipStateChanged")]
    [EventBinding("MothersDay_PassLevelChanged")]
    [EventBinding("MothersDay_PassRewardChanged")]
    [EventBinding("MothersDay_TaskStateChanged")]
    [EventBinding("MothersDay_TaskRewardChanged")]
    [EventBinding("MothersDay_LotteryDrawCountChanged")]
    [EventBinding("MothersDay_LotteryRewardChanged")]
    [EventBinding("MothersDay_BuyPackSuccess")]
    private void OnUpdateRedDot(BaseEventArgs args) => RefreshTabRedDot();

    #endregion
}
