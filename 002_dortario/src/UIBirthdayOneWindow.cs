/*
 * Drives the event's main window: one tab button per enum value, one content page visible at a
 * time, and a prop counter, countdown and tab red dots kept current by bound events. OnAwake
 * awaits tab creation before selecting Pass, so tabDict is complete when SetTab first runs. Pages
 * are created on first selection and cached. loadingSet and pendingTabEnum make sure that a page
 * which finishes loading after the user has moved on is stored hidden. The window closes itself
 * when the state becomes Close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ET;
using Dortario.PB;
using Dortario.Framework;

[UIWindowConfigBinding((int)UIWindowEnum.BirthdayOne)]
public class UIBirthdayOneWindow : UIWindow
{
    [UIViewBinding] private uiUIBirthdayOneWindow ui;
    /// <summary>
    /// Holds one tab button per enum value, filled by InitTab; SetTab and RefreshTab look tabs up
    /// here.
    /// </summary>
    private readonly Dictionary<UIBirthdayOneTabEnum, UIBirthdayOneTab> tabDict = new Dictionary<UIBirthdayOneTabEnum, UIBirthdayOneTab>();
    /// <summary>
    /// Holds the pages created so far, keyed by tab. A page is added only after its creation
    /// finishes, and it then stays until OnDestroy.
    /// </summary>
    private readonly Dictionary<UIBirthdayOneTabEnum, UIElement> contentDict = new Dictionary<UIBirthdayOneTabEnum, UIElement>();
    /// <summary>
    /// The tab currently marked active. It holds the enum's default value until the first SetTab
    /// call.
    /// </summary>
    private UIBirthdayOneTabEnum activeTabEnum;
    /// <summary>
    /// The tab most recently requested from SetContent. A load that completes compares its own tab
    /// with this value to decide whether to show its page.
    /// </summary>
    private UIBirthdayOneTabEnum pendingTabEnum;
    /// <summary>
    /// Tabs whose page is still being created, so a repeated request does not start a second
    /// creation.
    /// </summary>
    private readonly HashSet<UIBirthdayOneTabEnum> loadingSet = new HashSet<UIBirthdayOneTabEnum>();
    
    protected override async ETTask OnAwake()
    {
        await InitTab();
        InitSpine();
        ui.CloseButton.AddListener(ToCloseWindow);
        ui.KingSpine_ButtonPress.AddListener(OnClickSkin1);
        ui.PrincessSpine_ButtonPress.AddListener(OnClickSkin2);
        SetTab(UIBirthdayOneTabEnum.Pass);
    }

    protected override void OnDestroy()
    {
        tabDict.Values.ToList().ForEach(x => x.Destroy());
        contentDict.Values.ToList().ForEach(x => x.Destroy());
        tabDict.Clear();
        contentDict.Clear();
    }

    /// <summary>
    /// Runs on every show, not only the first, so the prop count, countdown and red dots reflect
    /// any state that changed while the window was hidden.
    /// </summary>
    protected override ETTask OnBeforeShow(object[] args)
    {
        // 刷新道具数量
        RefreshPropCount();
        // 刷新倒计时
        RefreshCountdown();
        // 刷新标签
        RefreshTab();
        // 动画点
        GameEntity.FlyAnim.SetAnimTarget((int)PropsIdEnum.BirthdayOneCake, ui.PropCount.transform);
        
        return base.OnBeforeShow(args);
    }

    /// <summary>
    /// Creates the tab buttons one after another, awaiting each, in Enum.GetValues order (ascending
    /// underlying value), which is the order they are parented under TabArea. A value missing from
    /// the switch gets an empty icon key.
    /// </summary>
    private async ETTask InitTab()
    {
        // 子界面：Tab
        foreach (UIBirthdayOneTabEnum tabEnum in Enum.GetValues(typeof(UIBirthdayOneTabEnum)))
        {
            var tab = await GameEntity.UICtrl.CreateElement<UIBirthdayOneTab>(ui.TabArea.transform, "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneTab.prefab");
            string pageIconKey = tabEnum switch
            {
                UIBirthdayOneTabEnum.Pass => "Common_60",
                UIBirthdayOneTabEnum.Task => "Common_35",
                UIBirthdayOneTabEnum.Lottery => "Halloween_6",
                UIBirthdayOneTabEnum.Pack => "SprintAct_6",
                _ => ""
            };

            // Each tab gets SetTab as its callback, so a tab click follows the same path as
            // OnAwake and the spine buttons.
            tab.InitView(tabEnum, pageIconKey, SetTab);
            tabDict.Add(tabEnum, tab);
        }
    }

    private void InitSpine()
    {
    }
    
    private void RefreshPropCount()
    {
        ui.PropCount.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.BirthdayOneCake, true), "");
    }

    /// <summary>
    /// Open shows the time left until KeepTimestamp, and Keep shows the time left until
    /// CloseTimestamp. None, Close and End leave the text as it was, and any other value throws.
    /// </summary>
    private void RefreshCountdown()
    {
        switch (GameEntity.BirthdayOne.State)
        {
            case BirthdayOneState.Open:
                ui.CountDown.SetTextID("Halloween_19", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.BirthdayOne.KeepTimestamp));
                break;
            case BirthdayOneState.Keep:
                ui.CountDown.SetTextID("Halloween_20", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.BirthdayOne.CloseTimestamp));
                break;
            case BirthdayOneState.None:
            case BirthdayOneState.Close:
            case BirthdayOneState.End:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void RefreshTab()
    {
        foreach (var tabEnum in tabDict.Keys)
        {
            var redDot = tabEnum switch
            {
                UIBirthdayOneTabEnum.Pass => GameEntity.BirthdayOne.IsShowPassRedDot(),
                UIBirthdayOneTabEnum.Task => GameEntity.BirthdayOne.IsShowTaskRedDot(),
                UIBirthdayOneTabEnum.Lottery => GameEntity.BirthdayOne.IsShowLotteryRedDot(),
                UIBirthdayOneTabEnum.Pack => GameEntity.BirthdayOne.IsShowPackRedDot(),
                _ => false
            };
            
            tabDict[tabEnum].SetRedDotState(redDot);
        }
    }

    /// <summary>
    /// 设置标签
    /// </summary>
    public void SetTab(UIBirthdayOneTabEnum newTabEnum)
    {
        // 生日漂流活动维护中，任务界面无法点击
        if (GameEntity.BirthdayOne.State == BirthdayOneState.Keep && newTabEnum == UIBirthdayOneTabEnum.Task)
        {
            // Returns before touching tabs or pages, so the current tab stays selected and only
            // the tip appears.
            GameEntity.TipCtrl.Tip("BirthdayOne_3", 600, 700);
            return;
        }
        
        // Reselecting the active tab turns it off and then straight back on.
        if (tabDict.TryGetValue(activeTabEnum, out var oldTab))
        {
            oldTab.SetTabState(false);
        }
        if (tabDict.TryGetValue(newTabEnum, out var newTab))
        {
            newTab.SetTabState(true);
        }
        // SetContent is not awaited, but its code up to the first await runs now and reads
        // activeTabEnum to hide the old page. activeTabEnum must therefore be updated only after
        // this call.
        SetContent(newTabEnum).Coroutine();
        activeTabEnum = newTabEnum;
    }
    
    /// <summary>
    /// Example: picking Task before it exists puts Task in loadingSet and awaits its creation.
    /// Picking Lottery meanwhile sets pendingTabEnum to Lottery and loads that page. When Task
    /// finishes, pendingTabEnum is Lottery, so the Task page is stored hidden and the method
    /// returns.
    /// </summary>
    private async ETTask SetContent(UIBirthdayOneTabEnum newTabEnum)
    {
        if (contentDict.TryGetValue(activeTabEnum, out var oldElement))
        {
            oldElement.SetActivatedState(false);
        }
        pendingTabEnum = newTabEnum;
        // If the same tab is chosen again while its page is still loading, the running load shows it.
        if (loadingSet.Contains(newTabEnum))
        {
            return;
        }
        if (!contentDict.TryGetValue(newTabEnum, out var newElement))
        {
            loadingSet.Add(newTabEnum);
            newElement = newTabEnum switch
            {
                UIBirthdayOneTabEnum.Pass => await GameEntity.UICtrl.CreateElement<UIBirthdayOnePass>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOnePass.prefab"),
                UIBirthdayOneTabEnum.Task => await GameEntity.UICtrl.CreateElement<UIBirthdayOneTask>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneTask.prefab"),
                UIBirthdayOneTabEnum.Lottery => await GameEntity.UICtrl.CreateElement<UIBirthdayOneLottery>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOneLottery.prefab"),
                UIBirthdayOneTabEnum.Pack => await GameEntity.UICtrl.CreateElement<UIBirthdayOnePack>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/BirthdayOne/UIBirthdayOnePack.prefab"),
                _ => throw new ArgumentOutOfRangeException(nameof(newTabEnum), newTabEnum, null)
            };
            
            loadingSet.Remove(newTabEnum);
            contentDict.Add(newTabEnum, newElement);
            if (pendingTabEnum != newTabEnum)
            {
                newElement.SetActivatedState(false);
                return;
            }
        }
        newElement.SetActivatedState(true);
        // The as-casts with ?. skip RefreshView when an element is not the type expected for its
        // tab.
        switch (newTabEnum)
        {
            case UIBirthdayOneTabEnum.Pass:
                (newElement as UIBirthdayOnePass)?.RefreshView();
                break;
            case UIBirthdayOneTabEnum.Task:
                (newElement as UIBirthdayOneTask)?.RefreshView();
                break;
            case UIBirthdayOneTabEnum.Lottery:
                (newElement as UIBirthdayOneLottery)?.RefreshView();
                break;
            case UIBirthdayOneTabEnum.Pack:
                (newElement as UIBirthdayOnePack)?.RefreshView();
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(newTabEnum), newTabEnum, null);
        }
    }

    /// <summary>
    /// 设置遮罩
    /// </summary>
    public void SetDrawingMask(bool isActive)
    {
        ui.DrawingMask.SetActive(isActive);
    }
    
    private void OnClickSkin1()
    {
        SetTab(UIBirthdayOneTabEnum.Pass);
        GameEntity.EventCtrl.TriggerEvent("BirthdayOne_FocusPassBigPrize");
    }

    private void OnClickSkin2()
    {
        SetTab(UIBirthdayOneTabEnum.Lottery);
        GameEntity.EventCtrl.TriggerEvent("BirthdayOne_FocusLotteryBigPrize");
    }

    /// <summary>
    /// 状态改变
    /// </summary>
    [EventBinding("BirthdayOne_StateChanged")]
    private void OnStateChanged(BaseEventArgs args)
    {
        // Only Close closes the window; Keep and End leave it open.
        if (GameEntity.BirthdayOne.State == BirthdayOneState.Close)
        {
            GameEntity.UICtrl.CloseWindow<UIBirthdayOneWindow>();
        }
    }

    /// <summary>
    /// 道具改变
    /// </summary>
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnGamePropsNumChanged(BaseEventArgs args)
    {
        // Only changes to the BirthdayOneCake prop refresh the counter. They arrive as
        // EventArgsThree<int, bool, double> with the prop id in param1.
        if (args is EventArgsThree<int, bool, double> arg && arg.param1 == (int)PropsIdEnum.BirthdayOneCake)
        {
            RefreshPropCount();
        }
    }

    /// <summary>
    /// 倒计时改变
    /// </summary>
    [EventBinding("BirthdayOne_CountDownChanged")]
    private void OnCountDownChanged(BaseEventArgs args)
    {
        RefreshCountdown();
    }

    /// <summary>
    /// 更新红点
    /// </summary>
    [EventBinding("BirthdayOne_PassVipStateChanged")] // BattlePass: VIP状态改变
    [EventBinding("BirthdayOne_PassLevelChanged")] // BattlePass: 等级改变
    [EventBinding("BirthdayOne_PassRewardChanged")] // BattlePass: 可领取数量改变
    [EventBinding("BirthdayOne_TaskStateChanged")] // 任务状态改变
    [EventBinding("BirthdayOne_TaskRewardChanged")] // 任务进度改变
    [EventBinding("BirthdayOne_LotteryDrawCountChanged")] // 抽奖：抽奖次数改变
    [EventBinding("BirthdayOne_LotteryRewardChanged")] // 抽奖：档位奖励改变
    [EventBinding("BirthdayOne_BuyPackSuccess")] // 商店：购买成功
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        // Any of these events recomputes every tab's red dot, not just the one affected.
        RefreshTab();
    }
}
