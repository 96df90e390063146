/*
 * Hosts the festival window: a tab strip with one page item per UIThanksgivingPageEnum value, and
 * a content area whose sub views are created the first time their page is chosen. setPage is the
 * single switching path, used by tab clicks, the two shortcut buttons and the tab change event. It
 * refuses the task page while the activity is in CloseAndShow, and refuses every switch while a
 * drawing runs. Unselected sub views are hidden rather than destroyed, and all page items and sub
 * views are destroyed with the window. The header countdown and wheat count are refreshed by
 * events.
 */
using ET;
using Dortario.Framework;
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UIThanksgiving)]
public class UIThanksgivingWindow : UIWindow
{
    [UIViewBinding]
    uiUIThanksgivingWindow ui;
    
    /// <summary>
    /// The page last accepted by setPage; it holds the enum's default value until InitView selects
    /// a page.
    /// </summary>
    private UIThanksgivingPageEnum m_selectPage;

    /// <summary>
    /// One tab item per page value, filled by initPageItem.
    /// </summary>
    Dictionary<UIThanksgivingPageEnum, UIThanksgivingPageItem> m_pageItemDic =
        new Dictionary<UIThanksgivingPageEnum, UIThanksgivingPageItem>();
    
    /// <summary>
    /// Holds at most one sub view per page, because each creator discards a second instance.
    /// </summary>
    Dictionary<UIThanksgivingPageEnum, UIElement> m_subWindowDic =    
        new Dictionary<UIThanksgivingPageEnum, UIElement>();
    protected override async ETTask OnAwake()
    {
        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnThor.AddListener(OnClickThor);
        ui.btnDemeter.AddListener(OnClickDemeter);
    }

    protected override void OnDestroy()
    {
        // Values are copied to a list before each is destroyed, then both dictionaries are
        // cleared.
        m_pageItemDic.Values.ToList().ForEach(x => { x.Destroy(); });
        m_pageItemDic.Clear();
        
        m_subWindowDic.Values.ToList().ForEach(x => { x.Destroy(); });
        m_subWindowDic.Clear();
    }

    public void InitView(UIThanksgivingPageEnum page=UIThanksgivingPageEnum.Pass)
    {
        // Fire-and-forget, so this returns before the page items exist.
        InitViewAsync(page).Coroutine();
    }

    async ETTask InitViewAsync(UIThanksgivingPageEnum page)
    {
        updateCountdown();
        // Page items are awaited before setPage so the selected tab can be highlighted.
        await initPageItem();
        setPage(page);
        refreshCurrencyCount();
        // Registers the currency text as the fly target for wheat animations.
        GameEntity.FlyAnim.SetAnimTarget((int)PropsIdEnum.Wheat, ui.CurrencyCount_MyText.transform);
    }

    async ETTask initPageItem()
    {
        // Items are created once per page value, but every call rebinds each item with setPage as
        // its click handler.
        var enumValues = Enum.GetValues(typeof(UIThanksgivingPageEnum));
        foreach (UIThanksgivingPageEnum pageEnum  in enumValues)
        {
            if (!m_pageItemDic.ContainsKey(pageEnum))
            {
                var item = await GameEntity.UICtrl.CreateElement<UIThanksgivingPageItem>(
                    ui.tranPageList.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/UIThanksgivingPageItem.prefab");
                m_pageItemDic.Add(pageEnum,item);
            }
            m_pageItemDic[pageEnum].InitView(pageEnum,setPage);
        }
    }
    
    void setPage(UIThanksgivingPageEnum page)
    {
        // While the activity is closed but still shown, the task page is refused with a tip and
        // the current page stays selected.
        if(page == UIThanksgivingPageEnum.Task && GameEntity.Thanksgiving.State == ThanksgivingState.CloseAndShow)
        {
            GameEntity.TipCtrl.Tip("Thanksgiving_3", 600, 700);
            return;
        }
        // Page switches are ignored during a drawing.
        if (isDrawing)
        {
            return;
        }

        if (m_pageItemDic.TryGetValue(m_selectPage, out var m_pageItem))
        {
            m_pageItem.SetSelectPage(false);
        }
        if (m_pageItemDic.TryGetValue(page, out var t_pageItem))
        {
            t_pageItem.SetSelectPage(true);
        }
        // setSubWindow runs before m_selectPage changes because it uses the old value to hide the
        // previous sub view.
        setSubWindow(page);
        m_selectPage = page;
    }

    void setSubWindow(UIThanksgivingPageEnum page)
    {
        if (m_subWindowDic.TryGetValue(m_selectPage, out var sub))
        {
            sub.SetActivatedState(false);
        }

        // An existing sub view is shown and refreshed in place; the task view's list rebuild runs
        // detached.
        if (m_subWindowDic.TryGetValue(page, out var subWindow))
        {
            subWindow.SetActivatedState(true);
            switch (page)
            {
                case UIThanksgivingPageEnum.Pass:
                    (subWindow as UIThanksgivingPassElement).InitView();
                    break;
                case UIThanksgivingPageEnum.Task:
                    (subWindow as UIThanksgivingPassTaskElement).InitView().Coroutine();
                    break;
                case UIThanksgivingPageEnum.Lottery:
                    (subWindow as UIThanksgivingLottery).RefreshView();
                    break;
                case UIThanksgivingPageEnum.Pack:
                    (subWindow as UIThanksgivingPackWindow).InitView();
                    break;
            }
        }
        else
        {
            // Creation starts without waiting; each creator hides its view if another page was
            // selected by the time loading ends.
            switch (page)
            {
                case UIThanksgivingPageEnum.Pass:
                    CreatePassSubWindow().Coroutine();
                    break;
                case UIThanksgivingPageEnum.Task:
                    CreateTaskSubWindow().Coroutine();
                    break;
                case UIThanksgivingPageEnum.Lottery:
                    CreateLotterySubWindow().Coroutine();
                    break;
                case UIThanksgivingPageEnum.Pack:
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
        UIThanksgivingLottery item = await GameEntity.UICtrl.CreateElement<UIThanksgivingLottery>(
            ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/UIThanksgivingLottery.prefab");
        // If a lottery view was stored while this one loaded, this instance is dropped.
        if (m_subWindowDic.ContainsKey(UIThanksgivingPageEnum.Lottery))
        {
            item.Destroy();
            return;
        }
        m_subWindowDic.Add(UIThanksgivingPageEnum.Lottery,item);
        if (m_selectPage != UIThanksgivingPageEnum.Lottery)
        {
            item.SetActivatedState(false);
        }
    }
    
    async ETTask createPackSubWindow()
    {
        UIThanksgivingPackWindow item = await GameEntity.UICtrl.CreateElement<UIThanksgivingPackWindow>(
            ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingPack/UIThanksgivingPackWindow.prefab");
        // If a pack view already exists, the new one is destroyed and the stored one goes through
        // the hide or init step below.
        if (m_subWindowDic.TryGetValue(UIThanksgivingPageEnum.Pack, out var cur))
        {
            item.Destroy();
            item = (cur as UIThanksgivingPackWindow);
        }
        else
        {
            m_subWindowDic.Add(UIThanksgivingPageEnum.Pack,item);
        }
        // Only the selected page's view is initialised. If the user picked Pack and then Pass
        // before loading finished, the pack view ends hidden.
        if (m_selectPage != UIThanksgivingPageEnum.Pack)
        {
            item.SetActivatedState(false);
            return;
        }
        item.InitView();
    }

    async ETTask CreateTaskSubWindow()
    {
        UIThanksgivingPassTaskElement item = await GameEntity.UICtrl.CreateElement<UIThanksgivingPassTaskElement>(
            ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingTask/UIThanksgivingPassTaskElement.prefab");
        // Follows the same reuse rule as the pack creator.
        if (m_subWindowDic.TryGetValue(UIThanksgivingPageEnum.Task, out var cur))
        {
            item.Destroy();
            item = (cur as UIThanksgivingPassTaskElement);
        }
        else
        {
            m_subWindowDic.Add(UIThanksgivingPageEnum.Task,item);
        }
        if (m_selectPage != UIThanksgivingPageEnum.Task)
        {
            item.SetActivatedState(false);
            return;
        }
        // The task view's list build is left detached so the creator finishes right away.
        item.InitView().Coroutine();
    }
    
    async ETTask CreatePassSubWindow()
    {
        UIThanksgivingPassElement item = await GameEntity.UICtrl.CreateElement<UIThanksgivingPassElement>(
            ui.tranContent.transform, "Assets/ResBundles/Prefabs/UI/Thanksgiving/ThanksgivingPass/UIThanksgivingPassElement.prefab");
        // Follows the same reuse rule as the pack creator.
        if (m_subWindowDic.TryGetValue(UIThanksgivingPageEnum.Pass, out var cur))
        {
            item.Destroy();
            item = (cur as UIThanksgivingPassElement);
        }
        else
        {
            m_subWindowDic.Add(UIThanksgivingPageEnum.Pass,item);
        }
        if (m_selectPage != UIThanksgivingPageEnum.Pass)
        {
            item.SetActivatedState(false);
            return;
        }
        item.InitView();
    }

    void updateCountdown()
    {
        // Open counts down to ActivityEndTime and CloseAndShow to ActivityCloseTime; any other
        // state leaves the text as it was.
        if (GameEntity.Thanksgiving.State == ThanksgivingState.Open)
        {
            var remainingTimeStr = GameEntity.DateTimeServer.
                GetRemainingTimeString(GameEntity.Thanksgiving.ActivityEndTime, Dortario.Framework.Language.Default);
            ui.txtCountDown.SetTextID("Halloween_19", remainingTimeStr);
        }
        else if (GameEntity.Thanksgiving.State == ThanksgivingState.CloseAndShow)
        {
            var countdown = GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.Thanksgiving.ActivityCloseTime,Dortario.Framework.Language.Default);
            ui.txtCountDown.SetTextID("Halloween_20",countdown);
        }
    }

    void refreshCurrencyCount()
    {
        // Shows the wheat held in the backpack.
        ui.CurrencyCount_MyText.SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Wheat), "");
    }
    
    void OnClickThor()
    {
        setPage(UIThanksgivingPageEnum.Lottery);
        // The focus event fires even when setPage refused the switch, for example during a
        // drawing.
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_FocusBigPrize");
    }
    
    void OnClickDemeter()
    {
        setPage(UIThanksgivingPageEnum.Pass);
        // As with the lottery shortcut, the event fires whether or not the page switch was
        // accepted.
        GameEntity.EventCtrl.TriggerEvent("Thanksgiving_FocusPetReward");
    }

    [EventBinding(GameEventDefines.Thanksgiving_CountdownChange)]
    [EventBinding(GameEventDefines.Thanksgiving_ActivityStateChange)]
    void onThanksgivingCountDown(BaseEventArgs arg)
    {
        updateCountdown();
    }

    [EventBinding(GameEventDefines.Thanksgiving_TabChanged)]
    void OnThanksgivingTabChanged(BaseEventArgs args)
    {
        // Only an int payload is handled, and it is cast straight to the page enum.
        if (args is EventArgsOne<int> temp)
        {
            setPage((UIThanksgivingPageEnum)temp.param1);
        }  
    }
    /// <summary>
    /// Set by the drawing start event and cleared by the end event; while true, the close button is
    /// disabled and setPage refuses all switches.
    /// </summary>
    private bool isDrawing = false;
    
    [EventBinding(GameEventDefines.Thanksgiving_StartDrawing)]
    void OnThanksgivingStartDrawing(BaseEventArgs args)
    {
        ui.btnClose.interactable = false;
        isDrawing = true;
    }
    
    [EventBinding(GameEventDefines.Thanksgiving_EndDrawing)]
    void OnThanksgivingEndDrawing(BaseEventArgs args)
    {
        ui.btnClose.interactable = true;
        isDrawing = false;
    }

    [EventBinding(GameEventDefines.Thanksgiving_WheatCountChanged)]
    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    void OnCandiesCountChanged(BaseEventArgs args)
    {
        // Both the wheat event and the generic prop count event re-read the wheat count.
        refreshCurrencyCount();
    }
}
