/*
 * Runs the Easter event window with four tabs: pass, task, spin and pack. Each tab has a button
 * object, and each has a content element that is created the first time the tab is shown and
 * cached. OnAwake wires the banner buttons, awakes the tabs, starts on Pass, fills the mallet
 * count and countdown, and shows the first content. A tab switch hides the old content, toggles
 * the tab buttons and starts ShowContent without waiting for it. Bound events keep the mallet
 * count, countdown and red dots current, and close the window when the event state becomes Close.
 * OnDestroy destroys every tab and every cached content.
 */
using System;
using System.Collections.Generic;
using ET;
using Dortario.Framework;
using Sirenix.Utilities;
using UnityEngine;

[UIWindowConfigBinding(256)]
public class UIEasterPassWindow : UIWindow
{
    /// <summary>
    /// Keys for both tabDict and contentsDict, and the value kept in currentTabType.
    /// </summary>
    public enum TabType
    {
        Pass,
        Task,
        Spin,
        Pack
    }
    
    [UIViewBinding]
    private uiUIEasterPassWindow ui;

    /// <summary>
    /// Tab button wrappers by type, filled once in InitTabs and read for activation and red dots.
    /// </summary>
    private Dictionary<TabType, UIEasterTab> tabDict;
    
    private UIEasterTab passTab;
    private UIEasterTab taskTab;
    private UIEasterTab spinTab;
    private UIEasterTab packTab;
    
    /// <summary>
    /// Tab whose content should be visible. ShowContent reads it again after awaiting creation to
    /// see whether the user switched away.
    /// </summary>
    private TabType currentTabType;

    /// <summary>
    /// Content created for each tab. Only ShowContent adds to it, and it adds one entry per type,
    /// so each content element is created at most once.
    /// </summary>
    private Dictionary<TabType, UIElement> contentsDict;

    /// <summary>
    /// Types whose content creation is still awaiting. It stops a second ShowContent from creating
    /// the same content twice.
    /// </summary>
    private readonly HashSet<TabType> creatingTabs = new HashSet<TabType>();

    protected override async ETTask OnAwake()
    {
        contentsDict ??= new Dictionary<TabType, UIElement>();
        tabDict ??= new Dictionary<TabType, UIEasterTab>();
        ui.CloseButton.AddListener(OnCloseBtn);
        ui.Judy.AddListener(OnJudyClick);
        ui.Nick.AddListener(OnNickClick);
        // InitTabs must finish before ShowContent, because the tab objects and the dictionary are
        // set up there.
        await InitTabs();
        currentTabType = TabType.Pass;
        RefreshMalletCount();
        RefreshCountDown();
        await ShowContent();
    }

    protected override void OnDestroy()
    {
        // Destroys tab wrappers and cached contents and clears both dictionaries. A tab still
        // being created is not in contentsDict yet, so it is not destroyed here.
        tabDict.Values.ForEach(e => e.Destroy());
        tabDict.Clear();
        contentsDict.Values.ForEach(e => e.Destroy());
        contentsDict.Clear();
    }

    /// <summary>
    /// Refreshes each time the window is shown, because counts, countdown and red dots can change
    /// while it is hidden. It also sets the mallet text as the target for flying props of id 1028,
    /// the same id OnGamePropsNumChanged checks.
    /// </summary>
    protected override ETTask OnBeforeShow(params object[] args)
    {
        RefreshMalletCount();
        RefreshCountDown();
        RefreshTab();
        GameEntity.FlyAnim.SetAnimTarget(1028,ui.PropCount.transform);
        return base.OnBeforeShow(args);
    }
    
    /// <summary>
    /// The four Awake calls run one after another. Dictionary.Add throws on a key already present,
    /// so this may run only once per window.
    /// </summary>
    private async ETTask InitTabs()
    {
        passTab ??= new UIEasterTab();
        taskTab ??= new UIEasterTab();
        spinTab ??= new UIEasterTab();
        packTab ??= new UIEasterTab();
        
        await passTab.Awake(ui.UIEasterTab_Pass.gameObject);
        await taskTab.Awake(ui.UIEasterTab_Task.gameObject);
        await spinTab.Awake(ui.UIEasterTab_Spin.gameObject);
        await packTab.Awake(ui.UIEasterTab_Pack.gameObject);
        
        tabDict.Add(TabType.Pass, passTab);
        tabDict.Add(TabType.Task, taskTab);
        tabDict.Add(TabType.Spin, spinTab);
        tabDict.Add(TabType.Pack, packTab);

        foreach (var tab in tabDict)
        {
            // Each button is registered with its own key, so OnTabClick learns which tab was
            // pressed.
            tab.Value.RegisterButton(OnTabClick, tab.Key);
        }
        
        passTab.SetActive(true);
        taskTab.SetActive(false);
        spinTab.SetActive(false);
        packTab.SetActive(false);
        
        RefreshTab();
    }

    private void RefreshMalletCount()
    {
        var hasCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.EasterMallet);
        ui.PropCount.SetCurrencyCountText(hasCount);
    }
    
    private void RefreshCountDown()
    {
        // While Open the text counts down to KeepTimestamp, and while Keep it counts down to
        // CloseTimestamp. Close, End and None leave the text unchanged, and an undefined enum
        // value throws.
        switch (GameEntity.Easter.State)
        {
            case EasterState.Open:
                ui.CountDown.SetTextID("Halloween_19", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Easter.KeepTimestamp));
                break;
            case EasterState.Keep:
                ui.CountDown.SetTextID("Halloween_20", GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Easter.CloseTimestamp));
                break;
            case EasterState.Close:
            case EasterState.End:
            case EasterState.None:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }
    
    /// <summary>
    /// Switches to Pass and then raises the focus event. The event fires even when Pass was already
    /// selected and the switch did nothing.
    /// </summary>
    private void OnJudyClick()
    {
        SetTab(TabType.Pass);
        GameEntity.EventCtrl.TriggerEvent("Easter_FocusPassBigPrize");
    }

    private void OnNickClick()
    {
        SetTab(TabType.Spin);
        GameEntity.EventCtrl.TriggerEvent("Easter_FocusSpinBigPrize");
    }
    
    /// <summary>
    /// Clicking the selected tab does nothing, so its content is not refreshed again.
    /// </summary>
    private void OnTabClick(TabType type)
    {
        if(currentTabType == type) return;
        // Must run before currentTabType changes, because HideContent looks up the content of the
        // current type.
        HideContent();
        currentTabType = type;
        switch (currentTabType)
        {
            case TabType.Pass:
                passTab.SetActive(true);
                taskTab.SetActive(false);
                spinTab.SetActive(false);
                packTab.SetActive(false);
                break;
            case TabType.Task:
                passTab.SetActive(false);
                taskTab.SetActive(true);
                spinTab.SetActive(false);
                packTab.SetActive(false);
                break;
            case TabType.Spin:
                passTab.SetActive(false);
                taskTab.SetActive(false);
                spinTab.SetActive(true);
                packTab.SetActive(false);
                break;
            case TabType.Pack:
                passTab.SetActive(false);
                taskTab.SetActive(false);
                spinTab.SetActive(false);
                packTab.SetActive(true);
                break;
        }
        // Fire and forget. A rapid second click can start another ShowContent while the first is
        // still awaiting creation. ShowContent skips a tab whose creation is already in progress.
        ShowContent().Coroutine();
    }

    /// <summary>
    /// A tab whose content has not been created yet has nothing to hide.
    /// </summary>
    private void HideContent()
    {
        if (contentsDict.TryGetValue(currentTabType, out var content))
        {
            content.SetActivatedState(false);
        }
    }
    
    private async ETTask ShowContent()
    {
        // The type is captured here because currentTabType may change while creation is awaited.
        var showType = currentTabType;
        if (!contentsDict.TryGetValue(showType, out var current))
        {
            // If this type is already being created, this call returns. When the first creation
            // finishes, it shows the content if its tab is still selected.
            if (!creatingTabs.Add(showType)) return;
            switch (showType)
            {
                case TabType.Pass:
                    current = await GameEntity.UICtrl.CreateElement<UIEasterPassContent>(ui.ContentArea.transform,
                        "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Pass/UIEasterPassContent.prefab");
                    contentsDict.Add(TabType.Pass, current);
                    break;
                case TabType.Task:
                    current = await GameEntity.UICtrl.CreateElement<UIEasterTaskContent>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Task/UIEasterTaskContent.prefab");
                    contentsDict.Add(TabType.Task, current);
                    break;
                case TabType.Spin:
                    current = await GameEntity.UICtrl.CreateElement<UIEasterSpinContent>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Spin/UIEasterSpinContent.prefab");
                    (current as UIEasterSpinContent).SetHammerParent(ui.Main);
                    contentsDict.Add(TabType.Spin, current);
                    break;
                case TabType.Pack:
                    current = await GameEntity.UICtrl.CreateElement<UIEasterPackContent>(ui.ContentArea.transform, "Assets/ResBundles/Prefabs/UI/Easter/PassWindow/Pack/UIEasterPackContent.prefab");
                    contentsDict.Add(TabType.Pack, current);
                    break;
            }
            // Cleared before the tab check so a later ShowContent finds the cached content. If the
            // user clicks Task and then Spin while Task is loading, the Task content is cached but
            // hidden.
            creatingTabs.Remove(showType);
            if (currentTabType != showType)
            {
                current?.SetActivatedState(false);
                return;
            }
        }
        // Cached content is shown and refreshed on every call, not only after creation.
        current?.SetActivatedState(true);
        switch (currentTabType)
        {
            case TabType.Pass:
                await (current as UIEasterPassContent).Refresh();
                break;
            case TabType.Task:
                await (current as UIEasterTaskContent).Refresh();
                break;
            case TabType.Spin:
                await (current as UIEasterSpinContent).Refresh();
                break;
            case TabType.Pack:
                await (current as UIEasterPackContent).Refresh();
                break;
        }
    }
    
    
    
    
    
    
    /// <summary>
    /// While the event is in Keep state the Task tab is refused with a tip and nothing changes.
    /// Otherwise the old and new tab objects are toggled here before OnTabClick. OnTabClick returns
    /// early when the tab is unchanged.
    /// </summary>
    public void SetTab(TabType newTabEnum)
    {
        if (GameEntity.Easter.State == EasterState.Keep && newTabEnum == TabType.Task)
        {
            GameEntity.TipCtrl.Tip("Easter_3");
            return;
        }
        if (tabDict.TryGetValue(currentTabType, out var currentTab))
        {
            currentTab.SetActive(false);
        }
        
        if (tabDict.TryGetValue(newTabEnum, out var newTab))
        {
            newTab.SetActive(true);
        }

        OnTabClick(newTabEnum);
    }
    
    /// <summary>
    /// Recomputes the red dot of every tab from the Easter module. It is called on show, after
    /// InitTabs, and on each bound progress event.
    /// </summary>
    private void RefreshTab()
    {
        foreach (var tab in tabDict.Keys)
        {
            bool isRed;
            switch (tab)
            {
                case TabType.Pass:
                    isRed = GameEntity.Easter.IsShowPassRedDot();
                    break;
                case TabType.Task:
                    isRed = GameEntity.Easter.IsShowTaskRedDot();
                    break;
                case TabType.Spin:
                    isRed = GameEntity.Easter.IsShowLotteryRedDot();
                    break;
                case TabType.Pack:
                    isRed = GameEntity.Easter.IsShowPackRedDot();
                    break;
                default:
                    isRed = false;
                    break;
            }
            tabDict[tab].SetRedDotState(isRed);
        }
    }
    
    /// <summary>
    /// Shows or hides the full-window DrawingMask image, which sits outside Main.
    /// </summary>
    public void SetDrawingMask(bool isActive)
    {
        ui.DrawingMask.SetActive(isActive);
    }
    
    
    private void OnCloseBtn()
    {
        GameEntity.UICtrl.CloseWindow(this);
    }
    
    #region 事件

    /// <summary>
    /// Only the Close state closes the window; End and None leave it open.
    /// </summary>
    [EventBinding("Easter_StateChanged")]
    private void OnStateChanged(BaseEventArgs args)
    {
        if (GameEntity.Easter.State == EasterState.Close)
        {
            GameEntity.UICtrl.CloseWindow<UIEasterPassWindow>();
        }
    }
    
    [EventBinding("Event_GamePropsNumChanged")]
    void OnGamePropsNumChanged(BaseEventArgs args)
    {
        // Other argument types give null and are ignored, and only prop id 1028 updates the mallet
        // count.
        EventArgsThree<int, bool, double> eventArgsThree = args as EventArgsThree<int, bool, double>;
        if (eventArgsThree != null && eventArgsThree.param1 == 1028) RefreshMalletCount();
    }

    [EventBinding("Easter_CountDownChanged")]
    private void OnCountDownChanged(BaseEventArgs args)
    {
        RefreshCountDown();
    }

    /// <summary>
    /// One handler serves every pass, task, lottery and pack event, and it recomputes the red dots
    /// of all tabs.
    /// </summary>
    [EventBinding("Easter_PassVipStateChanged")]
    [EventBinding("Easter_PassLevelChanged")]
    [EventBinding("Easter_PassRewardChanged")]
    [EventBinding("Easter_TaskStateChanged")]
    [EventBinding("Easter_TaskRewardChanged")]
    [EventBinding("Easter_LotteryDrawCountChanged")]
    [EventBinding("Easter_LotteryRewardChanged")]
    [EventBinding("Easter_BuyPackSuccess")]
    private void OnUpdateRedDot(BaseEventArgs args)
    {
        RefreshTab();
    }
    
    #endregion
}
