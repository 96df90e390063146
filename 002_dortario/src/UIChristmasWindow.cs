/*
 * Drives the holiday event window: a row of page tabs above one content area that shows one
 * sub-view per tab. InitView builds a tab item for every UIChristmasPageEnum value, then routes
 * selection through setPage, which moves the tab highlight and hands off to setSubWindow.
 * Sub-views are created on first visit by the Create methods and cached in m_subWindowDic; later
 * visits reactivate and refresh the cached view. Event bindings refresh the countdown and sock
 * count and switch tabs on request, and the drawing start and end events lock tab switching and
 * the close button in between.
 */
using System;
using System.Collections.Generic;
using ET;
using UnityEngine;
using Dortario.Framework;
using System.Linq;

[UIWindowConfigBinding(221)]
public class UIChristmasWindow : UIWindow
{
    /// <summary>
    /// One tab item per enum value, filled by initPageItem and reused by later InitView calls;
    /// destroyed in OnDestroy.
    /// </summary>
    private Dictionary<UIChristmasPageEnum, UIChristmasPageItem> m_pageItemDic = new ();
    /// <summary>
    /// Content views keyed by page. An entry is added only when its async creation finishes, so a
    /// page can already be selected while its view is still missing here.
    /// </summary>
    private Dictionary<UIChristmasPageEnum, UIElement> m_subWindowDic = new ();  
    [UIViewBinding]
    private uiUIChristmasWindow ui;
    /// <summary>
    /// Starts at the enum's default (zero) value, so the first setPage may deselect that value's
    /// tab item.
    /// </summary>
    private UIChristmasPageEnum m_selectPage;
    /// <summary>
    /// True between the drawing start and end events; while set, setPage returns before changing
    /// anything.
    /// </summary>
    private bool isDrawing = false;
    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnSkin1.AddListener(OnClickSkin1);
        ui.btnSkin2.AddListener(OnClickSkin2);
        ui.btnChristmasTree.AddListener(OnClickChristmasTree);
    }

    protected override void OnDestroy()
    {
        // ToList takes a snapshot, so each item is destroyed while iterating a copy rather than
        // the live dictionary.
        m_pageItemDic.Values.ToList().ForEach(x => x.Destroy());
        m_pageItemDic.Clear();
        m_subWindowDic.Values.ToList().ForEach(x => x.Destroy());
        m_subWindowDic.Clear();
    }

    protected override async ETTask OnBeforeShow(params object[] args)
    {
        // Dedicated music while the window is shown; OnAfterHide restores the current tab's BGM.
        GameEntity.AudioCtrl.PlayBGM(20, 1f);
    }

    protected override async ETTask OnAfterHide()
    {
        GameEntity.AudioCtrl.PlayCurrentTabBGM();
    }

    /// <summary>
    /// Runs as a fire-and-forget coroutine, so the caller returns before the tabs exist; the
    /// default page is Pass.
    /// </summary>
    public void InitView(UIChristmasPageEnum page = UIChristmasPageEnum.Pass)
    {
        async ETTask initViewAsync()
        {
            updateCountdown();
            // Awaited so that setPage can find the tab items when it moves the highlight; without
            // it the lookups would miss.
            await initPageItem();
            setPage(page);
            refreshCurrencyCount();
            // Makes the sock count text the landing point for the props fly animation.
            GameEntity.FlyAnim.SetAnimTarget(ConstGlobal.AnimName.FLY_PROPS_ID, ui.CurrencyCount_MyText.transform);
        }
        initViewAsync().Coroutine();
    }

    /// <summary>
    /// Creates only the missing tab items, so repeated InitView calls reuse existing ones, then
    /// re-inits each with setPage as its click callback.
    /// </summary>
    private async ETTask initPageItem()
    {
        var types = Enum.GetValues(typeof(UIChristmasPageEnum));
        foreach(UIChristmasPageEnum pageEnum in types)
        {
            // 如果不存在，则创建
            if(!m_pageItemDic.ContainsKey(pageEnum))
            {
                // The await sits inside the loop, so tab items are created one at a time, in enum
                // order.
                UIChristmasPageItem pageItem = await GameEntity.UICtrl.CreateElement<UIChristmasPageItem>(ui.tranPageList.transform, "Assets/ResBundles/Prefabs/UI/Christmas/UIChristmasPageItem.prefab");
                m_pageItemDic.Add(pageEnum, pageItem);
            }
            // 刷新
            m_pageItemDic[pageEnum].InitView(pageEnum, setPage);
        }
    }

    private void setPage(UIChristmasPageEnum page)
    {
        // Checked before the drawing lock, so the tip still shows while drawing and the Task page
        // stays unselected.
        if(page == UIChristmasPageEnum.Task && GameEntity.Christmas.State == ChristmasState.CloseAndShow)
        {
            GameEntity.TipCtrl.Tip("Christmas_3");
            return;
        }
        if(isDrawing)
        {
            return;
        }
        // 首页设置选择状态
        if(m_pageItemDic.TryGetValue(m_selectPage, out var oldItem))
        {
            // m_selectPage still holds the previous page here; setSubWindow overwrites it, so the
            // highlight swap has to run first.
            oldItem.SetSelectPage(false);
        }
        if(m_pageItemDic.TryGetValue(page, out var newItem))
        {
            newItem.SetSelectPage(true);
        }
        // 下方区域设置
        setSubWindow(page);
        m_selectPage = page;
    }

    private void setSubWindow(UIChristmasPageEnum page)
    {
        if(m_subWindowDic.TryGetValue(m_selectPage, out var oldWindow))
        {
            oldWindow.SetActivatedState(false);
        }
        // Set before any creation starts, so a Create method can compare against the page that is
        // current when its load completes.
        m_selectPage = page;
        // A cached view is shown and refreshed in place, with no reload.
        if(m_subWindowDic.TryGetValue(page, out var newWindow)) // 已经创建
        {
            newWindow.SetActivatedState(true);
            switch(page)
            {
                case UIChristmasPageEnum.Pass: (newWindow as UIChristmasPassElement).InitView(); break;
                case UIChristmasPageEnum.Task: (newWindow as UIChristmasPassTaskElement).InitView().Coroutine(); break;
                case UIChristmasPageEnum.Lottery: (newWindow as UIChristmasLottery).RefreshView(); break;
                case UIChristmasPageEnum.Pack: (newWindow as UIChristmasPackWindow).InitView(); break;
            }
        }
        else
        {
            // Creation is async. If another page is chosen before it completes, the Create method
            // sees a different m_selectPage and hides the new view.
            switch(page)
            {
                case UIChristmasPageEnum.Pass: CreatePassSubWindow().Coroutine(); break;
                case UIChristmasPageEnum.Task: CreateTaskSubWindow().Coroutine(); break;
                case UIChristmasPageEnum.Lottery: CreateLotterySubWindow().Coroutine(); break;
                case UIChristmasPageEnum.Pack: createPackSubWindow().Coroutine(); break;
            }
        }
    }

    /// <summary>
    /// A second instance, for example from repeated clicks before the first load finished, is
    /// destroyed. Unlike the other three Create methods, no refresh call follows here.
    /// </summary>
    private async ETTask CreateLotterySubWindow()
    {
        var lottery = await GameEntity.UICtrl.CreateElement<UIChristmasLottery>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Christmas/UIChristmasLottery.prefab");
        if(m_subWindowDic.ContainsKey(UIChristmasPageEnum.Lottery))
        {
            lottery.Destroy();
        }
        else
        {
            m_subWindowDic.Add(UIChristmasPageEnum.Lottery, lottery);
            if(m_selectPage != UIChristmasPageEnum.Lottery)
            {
                lottery.SetActivatedState(false);
            }
        }
    }

    private async ETTask createPackSubWindow()
    {
        var pack = await GameEntity.UICtrl.CreateElement<UIChristmasPackWindow>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasPack/UIChristmasPackWindow.prefab");
        // When the page already has a view, the new instance is discarded and the cached one is
        // refreshed instead.
        if(m_subWindowDic.TryGetValue(UIChristmasPageEnum.Pack, out var newWindow))
        {
            pack.Destroy();
            pack = newWindow as UIChristmasPackWindow;
        }
        else
        {
            m_subWindowDic.Add(UIChristmasPageEnum.Pack, pack);
            if(m_selectPage != UIChristmasPageEnum.Pack)
            {
                pack.SetActivatedState(false);
            }
        }
        // Runs even when the view was just hidden because the selection moved on.
        pack.InitView();
    }

    private async ETTask CreateTaskSubWindow()
    {
        // Same create, deduplicate and hide logic as the Pack page; InitView here is async and is
        // not awaited.
        var task = await GameEntity.UICtrl.CreateElement<UIChristmasPassTaskElement>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasTask/UIChristmasPassTaskElement.prefab");
        if(m_subWindowDic.TryGetValue(UIChristmasPageEnum.Task, out var newWindow))
        {
            task.Destroy();
            task = newWindow as UIChristmasPassTaskElement;
        }
        else
        {
            m_subWindowDic.Add(UIChristmasPageEnum.Task, task);
            if(m_selectPage != UIChristmasPageEnum.Task)
            {
                task.SetActivatedState(false);
            }
        }
        task.InitView().Coroutine();
    }

    private async ETTask CreatePassSubWindow()
    {
        // Same pattern for the Pass page, with a synchronous InitView.
        var pass = await GameEntity.UICtrl.CreateElement<UIChristmasPassElement>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Christmas/ChristmasPass/UIChristmasPassElement.prefab");
        if(m_subWindowDic.TryGetValue(UIChristmasPageEnum.Pass, out var newWindow))
        {
            pass.Destroy();
            pass = newWindow as UIChristmasPassElement;
        }
        else
        {
            m_subWindowDic.Add(UIChristmasPageEnum.Pass, pass);
            if(m_selectPage != UIChristmasPageEnum.Pass)
            {
                pass.SetActivatedState(false);
            }
        }
        pass.InitView();
    }

    private void updateCountdown()
    {
        // Open counts down to ActivityEndTime and CloseAndShow to ActivityCloseTime; any other
        // state leaves the text unchanged.
        if(GameEntity.Christmas.State == ChristmasState.Open)
        {
            // The remaining-time string is requested with ChineseSimplified passed as the
            // language.
            string countDown = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Christmas.ActivityEndTime, Language.ChineseSimplified);
            ui.txtCountDown.SetTextID("Halloween_19", countDown);
        }
        else if(GameEntity.Christmas.State == ChristmasState.CloseAndShow)
        {
            string countDown = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Christmas.ActivityCloseTime, Language.ChineseSimplified);
            ui.txtCountDown.SetTextID("Halloween_20", countDown);
        }
    }

    private void refreshCurrencyCount()
    {
        // 袜子
        var sockCount = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Sock, true);
        // This is the same text that InitView registers as the fly-animation target.
        ui.CurrencyCount_MyText.SetCurrencyCountText(sockCount);
    }

    private void OnClickSkin1()
    {
        // 圣诞新皮肤
        setPage(UIChristmasPageEnum.Pass);
        // The focus event is triggered even when setPage returned early, for example while
        // drawing.
        GameEntity.EventCtrl.TriggerEvent("Christmas_FocusPassBigPrize");
    }

    private void OnClickSkin2()
    {
        // 抽卡
        setPage(UIChristmasPageEnum.Lottery);
        GameEntity.EventCtrl.TriggerEvent("Christmas_FocusLotteryBigPrize");
    }

    private void OnClickChristmasTree()
    {
        // 圣诞树
        setPage(UIChristmasPageEnum.Lottery);
        // Shares the Lottery page with btnSkin2 but asks for the second prize rather than the big
        // prize.
        GameEntity.EventCtrl.TriggerEvent("Christmas_FocusLotterySecondPrize");
    }

    /// <summary>
    /// Both countdown ticks and activity state changes re-run updateCountdown, which also swaps the
    /// label text.
    /// </summary>
    [EventBinding("Christmas_CountdownChange")]
    [EventBinding("Christmas_ActivityStateChange")]
    private void onChristmasCountDown(BaseEventArgs arg)
    {
        updateCountdown();
    }
    [EventBinding("Christmas_TabChanged")]
    private void OnChristmasTabChanged(BaseEventArgs args)
    {
        // Only int arguments are handled. The cast is unchecked: a value outside the enum still
        // becomes m_selectPage, but no sub-view is shown for it.
        if(args is EventArgsOne<int> arg)
        {
            setPage((UIChristmasPageEnum)arg.param1);
        }
    }

    [EventBinding("Christmas_StartDrawing")]
	private void OnChristmasStartDrawing(BaseEventArgs args)
	{
        // The close button stays disabled until the end-drawing event re-enables it.
        ui.btnClose.interactable = false;
        isDrawing = true;
    }

    [EventBinding("Christmas_EndDrawing")]
	private void OnChristmasEndDrawing(BaseEventArgs args)
    {
        ui.btnClose.interactable = true;
        isDrawing = false;
    }

	/// <summary>
	/// Refreshes on both the sock-specific event and general props changes.
	/// </summary>
	[EventBinding("Christmas_SockCountChanged")]
	[EventBinding("Event_GamePropsNumChanged")]
	private void OnCandiesCountChanged(BaseEventArgs args)
    {
        refreshCurrencyCount();
    }
}
