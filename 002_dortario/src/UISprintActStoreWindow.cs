/*
 * Shows the sprint activity store as two tabs, each paired with a recycling scroll view that lists
 * exchange items or gift items for the activity chosen in InitView. OnAwake builds the tabs and
 * registers the scroll callbacks. InitView must follow it, because it indexes the tab list, loads
 * config, sorts both display lists once and selects tab 0. Scroll cells are mapped to item
 * controllers by GameObject in one dictionary shared by both lists. A one-second timer and
 * state-change events close the window once the activity leaves Open, and prop events refresh the
 * currency counters and red dots.
 */
using ET;
using Dortario.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class UISprintActStoreWindow : UIWindow
{
    private List<UISprintActStoreTabItem> tabsCache = new List<UISprintActStoreTabItem>();
    /// <summary>
    /// Keyed by the pooled cell GameObject, so a recycled cell reuses its controller. Both scroll
    /// views share this map, and OnDestroy tears down every entry.
    /// </summary>
    private Dictionary<GameObject, UISprintActStoreItem> entranceItems = new Dictionary<GameObject, UISprintActStoreItem>();
    /// <summary>
    /// Must match both the number of tabNode children and the two scroll views that SelectTab
    /// toggles.
    /// </summary>
    private int tabNum = 2;
    private const string TK_SPRINTACT_WINDOW = "TK_SPRINTACT_WINDOW";
    #region 活动数据
    private SprintAct actInfo;
    private Data_SprintAct cfg;
    private ActivityIdEnum actEnum;
    #endregion
    #region 卷轴
    private List<Data_SprintAct_Convert> dispList0;
    private List<Data_SprintAct_Gift> dispList1;
    private CircularScrollView.UICircularScrollView mainSV0, mainSV1;
    #endregion

    /// <summary>
    /// Holds the fly-animation target that was in place before InitView redirected it; it is put
    /// back when the window hides.
    /// </summary>
    private Transform cachedFlyPos;

    protected override async ETTask OnAwake()
    {
        mainSV0 = ui.ScrollRect0.GetComponent<CircularScrollView.UICircularScrollView>();
        mainSV1 = ui.ScrollRect1.GetComponent<CircularScrollView.UICircularScrollView>();
        // Tabs are created here, before InitView, so that InitTabs can index tabsCache[0] and
        // tabsCache[1].
        await CreateTabsItem();

        //绑定基础操作
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnInfo.AddListener(OnClickInfo);
        mainSV0.Init(CircularCallBackL);
        mainSV1.Init(CircularCallBackR);
    }

    protected override void OnDestroy()
    {
        if (entranceItems != null)
        {
            foreach (var item in entranceItems.Values)
            {
                item?.Destroy();
            }
            entranceItems.Clear();
        }
        foreach (var childItem in tabsCache)
        {
            childItem.Destroy();
        }

        // Removes the countdown only if it is still registered, since CountdownRefresher may
        // already have removed it.
        if (GameEntity.TimerCtrl.ExistTimer(TK_SPRINTACT_WINDOW))
        {
            GameEntity.TimerCtrl.RemoveTimerByKey(TK_SPRINTACT_WINDOW);
        }
    }

    protected override async ETTask OnAfterHide()
    {
        // Restores the fly target saved in InitView before the base hide logic runs.
        ModifyFlyPos(false);
        await base.OnAfterHide();
    }

    public void InitView(ActivityIdEnum actEnum)
    {
        // When the activity is missing, the window keeps whatever state it had, and no tabs or
        // timer are set up.
        if (!GameEntity.SprintActCtrl.TryGetSprintAct(actEnum, out SprintAct actInfo))
        {
            Debug.LogError("SprintAct is not found in Dictionary.");
            return;
        }
        GameEntity.SprintActCtrl.buyActCache = actEnum;
        this.actEnum = actEnum;
        this.actInfo = actInfo;
        cfg = SprintActCfgHelper.GetSprintActCfg(actInfo.ServerSprintActId);

        // Both lists are sorted once here, with comparers built from the current activity data.
        // Later events refresh red dots and counters but never reorder these lists.
        dispList0 = SprintActCfgHelper
            .GetConvertCfgs(actInfo.ServerSprintActId)
            .OrderBy(x => x, new Data_SprintAct_ConvertComparer(actInfo))
            .ToList();
        dispList1 = SprintActCfgHelper
            .GetGiftCfgs(actInfo.ServerSprintActId)
            .OrderBy(x => x, new Data_SprintAct_GiftComparer(actInfo))
            .ToList();

        InitTabs(actEnum);

        ui.bannerImg.SetSpritePath(cfg.BigBanner);
        ui.CoinsTarget.SetPropSprite(cfg.PropId);
        ui.sprintName.SetTextID(cfg.Name);

        ModifyFlyPos(true);
        RefreshTopNode();
        RefreshTabRedDot();
        // Runs after both display lists exist, because selecting a tab invokes its selectCB, which
        // calls ShowList with the list's count.
        SelectTab(0);
        StartCountDownTimer();
    }

    private void InitTabs(ActivityIdEnum actEnum)
    {
        // Only SprintAct_Active assigns labels, types and callbacks. Tab 0 maps to the exchange
        // list and scroll view 0, and tab 1 maps to the gift list and scroll view 1.
        switch (actEnum)
        {
            case ActivityIdEnum.SprintAct_Active:
                {
                    tabsCache[0].SetTab(GameEntity.LanguageCtrl.GetById(cfg.StoreTab1Name), SprintActTabType.convert);
                    tabsCache[1].SetTab(GameEntity.LanguageCtrl.GetById(cfg.StoreTab2Name), SprintActTabType.gift);

                    tabsCache[0].clickCB = () => SelectTab(0);
                    tabsCache[1].clickCB = () => SelectTab(1);

                    tabsCache[0].selectCB = () => mainSV0.ShowList(dispList0.Count);
                    tabsCache[1].selectCB = () => mainSV1.ShowList(dispList1.Count);
                }
                break;
        }
    }

    /// <summary>
    /// Called by scroll view 0 for each cell it shows. Creating a controller awaits Awake, so the
    /// refresh runs as a fire-and-forget task.
    /// </summary>
    private void CircularCallBackL(GameObject go, int index)
    {
        async ETTask RefreshAsync()
        {
            UISprintActStoreItem item;
            if (!entranceItems.ContainsKey(go))
            {
                item = new UISprintActStoreItem();
                entranceItems.Add(go, item);
                await item.Awake(go, this);
            }
            else
            {
                item = entranceItems[go];
            }
            // The scroll view's index is shifted down by one, so index 1 reads dispList0[0].
            RefreshStoreItemL(item, index - 1);
        }

        RefreshAsync().Coroutine();
    }

    // 根据获得的阶段UI物体进行初始化
    private void RefreshStoreItemL(UISprintActStoreItem item, int index)
    {
        item.SetItem(actInfo, dispList0[index]);
    }

    private void CircularCallBackR(GameObject go, int index)
    {
        async ETTask RefreshAsync()
        {
            UISprintActStoreItem item;
            if (!entranceItems.ContainsKey(go))
            {
                item = new UISprintActStoreItem();
                entranceItems.Add(go, item);
                await item.Awake(go, this);
            }
            else
            {
                item = entranceItems[go];
            }
            // Uses the same shift as the left list: index 1 reads dispList1[0].
            RefreshStoreItemR(item, index - 1);
        }

        RefreshAsync().Coroutine();
    }

    // 根据获得的阶段UI物体进行初始化
    private void RefreshStoreItemR(UISprintActStoreItem item, int index)
    {
        item.SetItem(actInfo, dispList1[index]);
    }

    private void RefreshTopNode()
    {
        // Coins use the activity's configured prop id; diamonds use the fixed Diamond id.
        ui.TotalCoins.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(cfg.PropId));
        ui.TotalDiamonds.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Diamond));
    }

    /// <summary>
    /// 生成各Tab对象
    /// </summary>
    private async ETTask CreateTabsItem()
    {
        if (tabsCache == null)
        {
            tabsCache = new List<UISprintActStoreTabItem>();
        }
        if (tabsCache.Count > 0)
        {
            tabsCache.ForEach(a => a.Destroy());
        }
        // Each new tab is bound to the child of tabNode at the same position, so child i becomes
        // tab i.
        for (int i = 0; i < tabNum; i++)
        {
            tabsCache.Add(new UISprintActStoreTabItem());
        }
        for (int i = 0; i < tabNum; i++)
        {
            await tabsCache[i].Awake(ui.tabNode.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 设置当前激活页签
    /// </summary>
    public void SelectTab(int index)
    {
        if (tabsCache == null)
        {
            return;
        }
        // Indexes past the last tab are ignored. A negative index is not ignored: it deselects
        // every tab and hides both scroll views.
        if (index >= tabsCache.Count)
        {
            return;
        }
        for (int i = 0; i < tabsCache.Count; i++)
        {
            tabsCache[i].SetTabSelect(i == index);
        }

        // Only two scroll views exist, so only indexes 0 and 1 show a list.
        ui.ScrollRect0.SetActive(index == 0);
        ui.ScrollRect1.SetActive(index == 1);
        RefreshTabRedDot();
    }

    private void StartCountDownTimer()
    {
        if (!GameEntity.TimerCtrl.ExistTimer(TK_SPRINTACT_WINDOW))
        {
            // Ticks every 1 second under a fixed key. The existence check stops a repeated
            // InitView from registering a second timer, and the timer is removed by
            // CountdownRefresher or OnDestroy.
            GameEntity.TimerCtrl.AddTimer(TK_SPRINTACT_WINDOW, 1f, -1, CountdownRefresher);
        }
    }

    private void CountdownRefresher()
    {
        // Any state other than Open stops the timer and closes the window. In Open, the banner
        // shows the time left until the season ends.
        switch (actInfo.State)
        {
            case SprintActState.CountDown:
            case SprintActState.Close:
            case SprintActState.WaitOpen:
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_SPRINTACT_WINDOW);
                    ToCloseWindow();
                }
                break;

            case SprintActState.Open:
                long timeDiff = actInfo.SeasonEndTime - GameEntity.DateTimeServer.TimeStamp;
                // Negative differences are clamped to 0. For example, with an end time of 1000 a
                // server time of 990 shows 10, while 1005 gives 0, which stops the timer and
                // leaves the last shown text in place.
                timeDiff = timeDiff > 0 ? timeDiff : 0;
                if (timeDiff > 0)
                {
                    ui.countDownText.SetTextID("SprintAct_9", TimeFormatUtils.ToString(timeDiff));
                }
                if (timeDiff <= 0)
                {
                    GameEntity.TimerCtrl.RemoveTimerByKey(TK_SPRINTACT_WINDOW);
                }
                break;
        }
    }

    /// <summary>
    /// 把获得金币的飞行目标修改为当前窗口
    /// <para>关闭窗口前需调用此方法改回原状态</para>
    /// </summary>
    private void ModifyFlyPos(bool useThisWindow)
    {
        // The target registered under 901 is saved first, then pointed at this window's coin icon
        // so that fly animations land here.
        if (useThisWindow)
        {
            cachedFlyPos = GameEntity.FlyAnim.GetAnimTarget(901);
            GameEntity.FlyAnim.SetAnimTarget(901, ui.CoinsTarget.transform);
        }
        else
        {
            GameEntity.FlyAnim.SetAnimTarget(901, cachedFlyPos);
        }
    }

    private void RefreshTabRedDot()
    {
        // Each tab applies its own rule, and the selected tab always clears its dot.
        for (int i = 0; i < tabsCache.Count; i++)
        {
            tabsCache[i].RefreshRedDot(actInfo);
        }
    }

    private void OnClickInfo()
    {
        // The three config values are passed as format arguments to the localized description
        // text.
        string descText = GameEntity.LanguageCtrl.GetById(cfg.Desc, cfg.StarUpGetNum, cfg.CostDimaondGetNum, cfg.WatchADGetNum);

        GameEntity.UICtrl.OpenWindow<UICommonNoticeWindow>(a =>
        {
            a.InitView(SprintActCfgHelper.Consts.InfoTitle, descText);
        });
    }

    [EventBinding("SprintAct_State_Change")]
    private void OnStateChange(BaseEventArgs args)
    {
        // Any change away from Open closes the window, matching the timer's state checks.
        if (actInfo.State != SprintActState.Open)
        {
            ToCloseWindow();
        }
    }


    [EventBinding("Event_GamePropsNumChanged")]
    private void OnNeedRefreshTopNode(BaseEventArgs args)
    {
        if (args is EventArgsThree<int, bool, double> eventArgs)
        {
            // The counters refresh for the activity prop and for prop id 2; changes to any other
            // prop are ignored.
            if (eventArgs.param1 == cfg.PropId || eventArgs.param1 == 2)
            {
                RefreshTopNode();
            }
        }
    }

    [EventBinding("Event_GamePropsNumChanged")]
    private void OnRefreshRedDotByPropChange(BaseEventArgs args)
    {
        // Red dots depend only on the activity prop here, so other prop changes skip this refresh
        // even when the handler above runs for the same event.
        if (args is EventArgsThree<int, bool, double> eventArgs && eventArgs.param1 == cfg.PropId)
        {
            RefreshTabRedDot();
        }
    }

    [EventBinding("SprintAct_GiftBuy_Success")]
    private void OnRefreshRedDot(BaseEventArgs args)
    {
        // Recomputes every tab's dot after a gift purchase event.
        RefreshTabRedDot();
    }
}
