/*
 * Runs the Halloween event window. A row of tab items picks which sub-window is shown in the
 * content area, while a banner shows a countdown, the candy count and a looping statue animation.
 * InitView drives setup in order, awaiting the tab items before selecting a page so the highlight
 * can find them. setPage is the single switch point, called from tabs, banner buttons and the
 * tab-changed event; it hands off to setSubWindow, which reuses a cached sub-window or starts an
 * async creator. The two dictionaries and m_selectPage are the shared state, and events keep the
 * countdown, candy count and drawing lock current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using ET;
using Dortario.Framework;
using Dortario.Package.UI;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

[UIWindowConfigBinding(197)]
public class UIHallowmasWindow : UIWindow
{
    /// <summary>
    /// Holds one tab item per enum value, created once by initPageItem and kept until OnDestroy.
    /// </summary>
    private Dictionary<UIHallowmasPageEnum, UIHallowmasPageItem> m_pageItemDic = new Dictionary<UIHallowmasPageEnum, UIHallowmasPageItem>();
    /// <summary>
    /// Sub-windows are created lazily per page on first visit; later visits only toggle and refresh
    /// them.
    /// </summary>
    private Dictionary<UIHallowmasPageEnum, UIElement> m_subWindowDic = new Dictionary<UIHallowmasPageEnum, UIElement>();

    [UIViewBinding]
    private uiUIHallowmasWindow ui;

    /// <summary>
    /// The previously selected page. It starts at the enum's default value, so the first setPage
    /// looks up that value as the page to deselect and hide.
    /// </summary>
    private UIHallowmasPageEnum m_selectPage;

    /// <summary>
    /// True between the start-drawing and end-drawing events; while true, setPage ignores page
    /// changes and the close button is disabled.
    /// </summary>
    private bool isDrawing = false;

    protected override async ETTask OnAwake()
    {
        this.ui.btnClose.AddListener(ToCloseWindow);
        this.ui.pumpkinButton.AddListener(OnClickPumpkin);
        this.ui.petSkinButton.AddListener(OnClickPetSkin);
    }

    protected override void OnDestroy()
    {
        // Values are copied to a list before each element is destroyed, then the dictionary is
        // cleared so no destroyed element stays reachable.
        m_pageItemDic.Values.ToList().ForEach(x => { x.Destroy(); });
        m_pageItemDic.Clear();
        m_subWindowDic.Values.ToList().ForEach(x => { x.Destroy(); });
        m_subWindowDic.Clear();
    }

    /// <summary>
    /// Starts setup without waiting for it, so the statue loop and fly-animation target are only
    /// set after the tab items finish loading.
    /// </summary>
    public void InitView(UIHallowmasPageEnum page = UIHallowmasPageEnum.Pass)
    {
        async ETTask init()
        {
            updateCountdown();
            // Awaited so that setPage below finds the tab items to highlight.
            await initPageItem();
            setPage(page);
            refreshCurrencyCount();
            playSpine();
            GameEntity.FlyAnim.SetAnimTarget(1011, ui.CurrencyCount_MyText.transform);
        }

        init().Coroutine();
    }

    async ETTask initPageItem()
    {
        // Walks every enum value, so each page value gets a tab.
        var pageEnums = Enum.GetValues(typeof(UIHallowmasPageEnum)) as UIHallowmasPageEnum[];
        if (pageEnums != null)
        {
            foreach (var pageEnum in pageEnums)
            {
                // On repeat calls, creation is skipped but every item is still re-initialised with
                // its page and the setPage callback.
                if (!m_pageItemDic.ContainsKey(pageEnum))
                {
                    var item = await GameEntity.UICtrl.CreateElement<UIHallowmasPageItem>(ui.tranPageList.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasPageItem.prefab");
                    m_pageItemDic.Add(pageEnum, item);
                }

                m_pageItemDic[pageEnum].InitView(pageEnum, setPage);
            }
        }
    }

    void setPage(UIHallowmasPageEnum page)
    {
        // The task page is refused with a tip once the event is in its closed-but-shown state;
        // this check runs even while drawing.
        if (page == UIHallowmasPageEnum.Task && GameEntity.Hallowmas.State == HallowmasState.CloseAndShow)
        {
            GameEntity.TipCtrl.Tip("Halloween_18", 600, 700, 1, true);
            return;
        }

        // Blocks page switches while a lottery draw runs.
        if (isDrawing) return;

        if (m_pageItemDic.TryGetValue(m_selectPage, out var last))
        {
            last.SetSelectPage(false);
        }

        if (m_pageItemDic.TryGetValue(page, out var current))
        {
            current.SetSelectPage(true);
        }

        // Must run before m_selectPage is updated, because setSubWindow reads m_selectPage as the
        // page to hide.
        setSubWindow(page);

        m_selectPage = page;
    }

    void setSubWindow(UIHallowmasPageEnum page)
    {
        if (m_subWindowDic.TryGetValue(m_selectPage, out var last))
        {
            last.SetActivatedState(false);
        }

        // A cached sub-window is shown and refreshed; otherwise a creator below loads it and
        // decides its visibility after loading.
        if (m_subWindowDic.TryGetValue(page, out var current))
        {
            current.SetActivatedState(true);
            switch (page)
            {
                case UIHallowmasPageEnum.Pass:
                    (current as UIHallowmasPassElement).InitView();
                    break;

                case UIHallowmasPageEnum.Task:
                    (current as UIHallowmasPassTaskElement).InitView().Coroutine();
                    break;

                case UIHallowmasPageEnum.Lottery:
                    (current as UIHallowmasLottery).RefreshView();
                    break;

                case UIHallowmasPageEnum.Pack:
                    (current as UIHallowmasPackWindow).InitView();
                    break;
            }
        }
        else
        {
            // Creators run without being awaited. setPage sets m_selectPage right after this
            // returns, and each creator compares against it after loading, so an element whose
            // page is no longer selected gets hidden.
            switch (page)
            {
                case UIHallowmasPageEnum.Pass:
                    CreatePassSubWindow().Coroutine();
                    break;

                case UIHallowmasPageEnum.Task:
                    CreateTaskSubWindow().Coroutine();
                    break;

                case UIHallowmasPageEnum.Lottery:
                    CreateLotterySubWindow().Coroutine();
                    break;

                case UIHallowmasPageEnum.Pack:
                    createPackSubWindow().Coroutine();
                    break;
            }
        }
    }

    /// <summary>
    /// Like the other creators, a second creation of the lottery that finishes after the first is
    /// destroyed so the dictionary holds one instance.
    /// </summary>
    async ETTask CreateLotterySubWindow()
    {
        var item = await GameEntity.UICtrl.CreateElement<UIHallowmasLottery>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/UIHallowmasLottery.prefab");
        if (m_subWindowDic.ContainsKey(UIHallowmasPageEnum.Lottery))
        {
            item.Destroy();
            return;
        }
        m_subWindowDic.Add(UIHallowmasPageEnum.Lottery, item);
        if (m_selectPage != UIHallowmasPageEnum.Lottery)
        {
            item.SetActivatedState(false);
        }
    }

    async ETTask createPackSubWindow()
    {
        var item = await GameEntity.UICtrl.CreateElement<UIHallowmasPackWindow>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasPack/UIHallowmasPackWindow.prefab");
        // If another creation for this page already stored an element, the new one is dropped and
        // the stored one is used for the visibility check and InitView.
        if (m_subWindowDic.TryGetValue(UIHallowmasPageEnum.Pack, out UIElement result))
        {
            item.Destroy();
            item = result as UIHallowmasPackWindow;
        }
        else
        {
            m_subWindowDic.Add(UIHallowmasPageEnum.Pack, item);
        }

        // If the page was switched away during loading, the element stays hidden and skips
        // InitView until setSubWindow shows it again.
        if (m_selectPage != UIHallowmasPageEnum.Pack)
        {
            item.SetActivatedState(false);
            return;
        }

        item.InitView();
    }

    async ETTask CreateTaskSubWindow()
    {
        var item = await GameEntity.UICtrl.CreateElement<UIHallowmasPassTaskElement>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasTask/UIHallowmasPassTaskElement.prefab");

        if (m_subWindowDic.TryGetValue(UIHallowmasPageEnum.Task, out UIElement result))
        {
            item.Destroy();
            item = result as UIHallowmasPassTaskElement;
        }
        else
        {
            m_subWindowDic.Add(UIHallowmasPageEnum.Task, item);
        }

        if (m_selectPage != UIHallowmasPageEnum.Task)
        {
            item.SetActivatedState(false);
            return;
        }

        item.InitView().Coroutine();
    }

    async ETTask CreatePassSubWindow()
    {
        var item = await GameEntity.UICtrl.CreateElement<UIHallowmasPassElement>(ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Hallowmas/HallowmasPass/UIHallowmasPassElement.prefab");
        if (m_subWindowDic.TryGetValue(UIHallowmasPageEnum.Pass, out UIElement result))
        {
            item.Destroy();
            item = result as UIHallowmasPassElement;
        }
        else
        {
            m_subWindowDic.Add(UIHallowmasPageEnum.Pass, item);
        }

        if (m_selectPage != UIHallowmasPageEnum.Pass)
        {
            item.SetActivatedState(false);
            return;
        }

        item.InitView();
    }

    /// <summary>
    /// Loops the statue: idle plays on loop for 3 to 5 whole seconds (integer Random.Range excludes
    /// the upper bound), then "action" plays once and its completion restarts the loop. The terrain
    /// id is captured first, and if it changed during the wait the loop ends.
    /// </summary>
    private async ETTask loopStatueSpine()
    {
        var terrainId = GameEntity.Terrain.CurrentTerrainId;
        ui.spineStatue.Play("idle", 0, true);
        await new UnityEngine.WaitForSeconds((float)UnityEngine.Random.Range(3, 6));
        if (terrainId == GameEntity.Terrain.CurrentTerrainId)
        {
            if (this != null)
            {
                ui.spineStatue.Play("action", 0, false).OnComplete(t =>
                {
                    this.loopStatueSpine().Coroutine();
                });
            }
        }
    }

    void updateCountdown()
    {
        // In the open state this shows the time left until the activity ends; in the
        // closed-but-shown state it shows the time left until the close time. Any other state
        // leaves the text as it was.
        if (GameEntity.Hallowmas.State == HallowmasState.Open)
        {
            var result = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Hallowmas.ActivityEndTime, Language.ChineseSimplified);
            this.ui.txtCountDown.SetTextID("Halloween_19", result);
        }
        else if (GameEntity.Hallowmas.State == HallowmasState.CloseAndShow)
        {
            var result = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Hallowmas.ActivityCloseTime, Language.ChineseSimplified);
            this.ui.txtCountDown.SetTextID("Halloween_20", result);
        }
    }

    void refreshCurrencyCount()
    {
        // Reads the candy count from the backpack; it is also refreshed by the prop-count events
        // below.
        var count = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Candies, true);
        this.ui.CurrencyCount_MyText.SetCurrencyCountText(count);
    }

    private void playSpine()
    {
        this.loopStatueSpine().Coroutine();
    }

    private void onStatueActionComplete(Spine.TrackEntry t)
    {
        this.loopStatueSpine().Coroutine();
    }

    /// <summary>
    /// The focus event fires even when setPage refused the switch.
    /// </summary>
    void OnClickPumpkin()
    {
        setPage(UIHallowmasPageEnum.Lottery);
        GameEntity.EventCtrl.TriggerEvent("Hallowmas_FocusBigPrize");
    }

    void OnClickPetSkin()
    {
        setPage(UIHallowmasPageEnum.Pass);
        GameEntity.EventCtrl.TriggerEvent("Hallowmas_FocusPetReward");
    }

    //倒计时变化
    [EventBinding("Hallowmas_CountdownChange")]
    [EventBinding("Hallowmas_ActivityStateChange")]
    private void onHallowmasCountDown(BaseEventArgs arg)
    {
        // Both countdown ticks and state changes go through updateCountdown, so a state change
        // also swaps which deadline and text are shown.
        updateCountdown();
    }

    //修改tab
    [EventBinding("Hallowmas_TabChanged")]
    private void OnHallowmasTabChanged(BaseEventArgs args)
    {
        // Only int payloads are handled. The int is cast straight to the page enum, and any other
        // argument type is ignored.
        if (args is EventArgsOne<int> arg)
        {
            setPage((UIHallowmasPageEnum)arg.param1);
        }
    }

    //开始抽奖
    [EventBinding("Hallowmas_StartDrawing")]
    private void OnHallowmasStartDrawing(BaseEventArgs args)
    {
        // Locks closing and tab switching until the end-drawing event.
        ui.btnClose.interactable = false;
        isDrawing = true;
    }

    //结束抽奖
    [EventBinding("Hallowmas_EndDrawing")]
    private void OnHallowmasEndDrawing(BaseEventArgs args)
    {
        ui.btnClose.interactable = true;
        isDrawing = false;
    }

    [EventBinding("Hallowmas_CandiesCountChanged")]
    [EventBinding("Event_GamePropsNumChanged")]
    private void OnCandiesCountChanged(BaseEventArgs args)
    {
        refreshCurrencyCount();
    }
}
