/*
 * Runs the New Year event window, which has a row of tab buttons and a content area. There is one
 * tab button per UINewYearTabEnum value, and each switches the content area between pass, task,
 * lottery and pack pages. Each page is created on its first visit and is then kept and hidden
 * rather than destroyed. The header shows a countdown chosen by the event state and the held
 * NewYearIngot count; both are refreshed before every show and on game events. A keyed repeating
 * timer plays a Spine action on the second role every few seconds. While a draw runs, tab changes
 * are ignored and the close button is disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dortario.Framework;
using Spine;
using ET;
using UnityEngine;
using UnityEngine.UI;

[UIWindowConfigBinding((int)UIWindowEnum.UINewYearWindow)]
public class UINewYearWindow : UIWindow
{
    #region ui

    [UIViewBinding] private uiUINewYearWindow ui;

    #endregion

    /// <summary>
    /// Tab buttons keyed by tab value, filled once by InitTab; a non-empty dictionary is what stops
    /// InitTab from building them again.
    /// </summary>
    private readonly Dictionary<UINewYearTabEnum, UINewYearTab> tabItemDict = new();
    /// <summary>
    /// Pages keyed by tab value, added by ChangeContent on first visit and kept until OnDestroy.
    /// </summary>
    private readonly Dictionary<UINewYearTabEnum, UIElement> contentItemDict = new();
    private const string TimerKey = "UINewYearWindowRoleSpine";
    /// <summary>
    /// The last tab accepted by ChangeTab; ChangeContent compares against it after its await to
    /// tell whether the page it loaded is still wanted.
    /// </summary>
    private UINewYearTabEnum currentTabEnum;
    /// <summary>
    /// Gate polled by the repeating timer: it is set three seconds after start or after each action
    /// ends, and cleared when an action begins.
    /// </summary>
    private bool canPlay;
    private bool isDrawing;

    protected override async ETTask OnAwake()
    {
        // InitTab ends by calling ChangeTab(Pass), so the pass page is the one opened by default.
        await InitTab();

        InitSpine();

        ui.btnClose.AddListener(ToCloseWindow);
        ui.btnRole1.AddListener(OnClickRole1);
        ui.btnRole2.AddListener(OnClickRole2);
        
        // Registers the header count as the landing point for NewYearIngot fly animations.
        GameEntity.FlyAnim.SetAnimTarget((int)PropsIdEnum.NewYearIngot,ui.CurrencyCount_MyText.transform);
    }

    protected override void OnDestroy()
    {
        // Removing the keyed timer stops its callback from driving ui.SpineRole2 once the window
        // is gone.
        GameEntity.TimerCtrl.RemoveTimerByKey(TimerKey);
        tabItemDict.Values.ToList().ForEach(x => x.Destroy());
        contentItemDict.Values.ToList().ForEach(x => x.Destroy());
        // Emptying tabItemDict lets a later InitTab pass its guard and rebuild the tabs.
        tabItemDict.Clear();
        contentItemDict.Clear();
    }

    protected override ETTask OnBeforeShow(object[] args)
    {
        // Runs on every show, not just the first, so the countdown and ingot count are current
        // each time the window opens.
        RefreshView();
        return base.OnBeforeShow(args);
    }

    private async ETTask InitTab()
    {
        if (tabItemDict.Count > 0) return;

        // Enum.GetValues returns the values ordered by value, which sets the left-to-right order
        // of the tabs under tranPageList.
        foreach (UINewYearTabEnum tabEnum in Enum.GetValues(typeof(UINewYearTabEnum)))
        {
            var item = await GameEntity.UICtrl.CreateElement<UINewYearTab>(ui.tranPageList.transform,
                "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTab.prefab");
            item.InitView(tabEnum,ChangeTab);
            tabItemDict.Add(tabEnum, item);
        }
        
        ChangeTab(UINewYearTabEnum.Pass);
    }

    private void InitSpine()
    {
        // The idle animation runs on track 0 and the action on track 1, so clearing track 1
        // afterwards leaves the idle animation showing.
        SpineExtension.Play(ui.SpineRole2, "start", 0);

        GameEntity.TimerCtrl.Delay(3f, () => { canPlay = true; });

        // Trace: start plays, three seconds later canPlay is true, the next tick clears it and
        // plays action, and on Complete a new three-second delay re-arms it. At most one action
        // runs at a time.
        GameEntity.TimerCtrl.AddTimer(TimerKey, 0, -1, () =>
        {
            if (!canPlay) return;

            canPlay = false;

            SpineExtension.Play(ui.SpineRole2, "action", 1, false)
                .Complete += (_) =>
            {
                ui.SpineRole2.AnimationState.ClearTrack(1);
                GameEntity.TimerCtrl.Delay(3f, () => { canPlay = true; });
            };
        });
    }

    private void RefreshView()
    {
        RefreshCountdown();
        RefreshCurrencyCount();
    }

    private void RefreshCountdown()
    {
        // Open counts down to EndTimestamp and CloseAndShow counts down to CloseTimestamp. None
        // and Close leave the text as it is, and any other value throws.
        switch (GameEntity.NewYear.State)
        {
            case NewYearState.Open:
            {
                var timeText =
                    GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity.NewYear.EndTimestamp);
                ui.txtCountDown.SetTextID("Halloween_19",timeText);
                break;
            }
            case NewYearState.CloseAndShow:
            {
                var timeText =
                    GameEntity.DateTimeServer.GetRemainingTimeString(GameEntity
                        .NewYear.CloseTimestamp);
                ui.txtCountDown.SetTextID("Halloween_20",timeText);
                break;
            }
            case NewYearState.None:
	        case NewYearState.Close:
                {
                    break;
                }
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void RefreshCurrencyCount()
    {
        // Reads the ingot count from the backpack rather than caching it; OnCandiesCountChanged
        // calls this again whenever that prop changes.
        ui.CurrencyCount_MyText
            .SetCurrencyCountText(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.NewYearIngot));
    }
    
    public void ChangeTab(UINewYearTabEnum newTabEnum)
    {
        // Tab changes are ignored while a draw runs, whether they come from a click, a role button
        // or the NewYear_TabChanged event.
        if (isDrawing)
        {
            return;
        }
        
        // In CloseAndShow the task tab is refused with a tip, and the selection and content stay
        // as they were.
        if (GameEntity.NewYear.State == NewYearState.CloseAndShow && newTabEnum == UINewYearTabEnum.Task)
        {
            GameEntity.TipCtrl.Tip(
                "NewYear_3", 
                600f
            );
            return;
        }
        
        // 取消当前选择
        if (tabItemDict.TryGetValue(currentTabEnum, out var lastTab))
        {
            lastTab.SetSelectPage(false);
        }

        // 设置新的选择
        if (tabItemDict.TryGetValue(newTabEnum, out var nextTab))
        {
            nextTab.SetSelectPage(true);
        }

        // The content switch runs without being awaited, and currentTabEnum is set first so a
        // page that finishes loading after a later switch can tell it is no longer wanted.
        currentTabEnum = newTabEnum;
        ChangeContent(newTabEnum).Coroutine();
    }

    private async ETTask ChangeContent(UINewYearTabEnum newTabEnum)
    {
        // 取消当前选择
        foreach (var pair in contentItemDict)
        {
            if (pair.Key != newTabEnum) pair.Value.SetActivatedState(false);
        }

        // 设置新的选择
        if (!contentItemDict.TryGetValue(newTabEnum, out var nextTab))
        {
            switch (newTabEnum)
            {
                case UINewYearTabEnum.Pass:
                    nextTab = await GameEntity.UICtrl.CreateElement<UINewYearPass>(ui.tranContent.transform,
                        "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearPass.prefab");
                    break;
                case UINewYearTabEnum.Task:
                    nextTab = await GameEntity.UICtrl.CreateElement<UINewYearTask>(ui.tranContent.transform,
                        "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearTask.prefab");
                    break;
                case UINewYearTabEnum.Lottery:
                    nextTab = await GameEntity.UICtrl.CreateElement<UINewYearLottery>(ui.tranContent.transform,
                        "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearLottery.prefab");
                    break;
                case UINewYearTabEnum.Pack:
                    nextTab = await GameEntity.UICtrl.CreateElement<UINewYearPack>(ui.tranContent.transform,
                        "Assets/ResBundles/Prefabs/UI/NewYear/UINewYearPack.prefab");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(newTabEnum), newTabEnum, null);
            }

            // Two quick switches to an uncreated tab can both reach this point while creating, so
            // the later copy is dropped in favour of the page already stored.
            if (contentItemDict.TryGetValue(newTabEnum, out var created))
            {
                nextTab.Destroy();
                nextTab = created;
            }
            else
            {
                contentItemDict.Add(newTabEnum, nextTab);
            }

            // Example: Pass to Task (not yet created) to Lottery before Task finishes loading. The
            // Task page is stored but hidden on arrival and is not refreshed.
            if (currentTabEnum != newTabEnum)
            {
                nextTab.SetActivatedState(false);
                return;
            }
        }

        // Cached and newly created pages alike are refreshed on every visit.
        nextTab.SetActivatedState(true);

        switch (newTabEnum)
        {
            case UINewYearTabEnum.Pass:
                (nextTab as UINewYearPass)?.RefreshView();
                break;
            case UINewYearTabEnum.Task:
                (nextTab as UINewYearTask)?.RefreshView();
                break;
            case UINewYearTabEnum.Lottery:
                (nextTab as UINewYearLottery)?.RefreshView();
                break;
            case UINewYearTabEnum.Pack:
                (nextTab as UINewYearPack)?.RefreshView();
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(newTabEnum), newTabEnum, null);
        }
    }

    private void OnClickRole1()
    {
        ChangeTab(UINewYearTabEnum.Pass);
        // The focus event is raised even when ChangeTab returned early because a draw is running.
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_FocusPassBigPrize);
    }
    
    private void OnClickRole2()
    {
        ChangeTab(UINewYearTabEnum.Lottery);
        // As with the first role, the lottery focus event fires whether or not the tab switch was
        // accepted.
        GameEntity.EventCtrl.TriggerEvent(GameEventDefines.NewYear_FocusLotteryBigPrize);
    }

    #region EventFunc

    [EventBinding(GameEventDefines.NewYear_CountdownChange)]
    private void OnNewYearCountDown(BaseEventArgs args)
    {
        RefreshCountdown();
    }

    [EventBinding(GameEventDefines.Event_GamePropsNumChanged)]
    private void OnCandiesCountChanged(BaseEventArgs args)
    {
        // Only three-parameter args whose first value is the NewYearIngot id refresh the count;
        // all other prop changes are ignored.
        if (args is EventArgsThree<int,bool,double> three)
        {
            if (three.param1 == (int)PropsIdEnum.NewYearIngot)
            {
                RefreshCurrencyCount();
            }
        }
    }

    [EventBinding(GameEventDefines.NewYear_TabChanged)]
    private void OnNewYearTabChanged(BaseEventArgs args)
    {
        if (args is EventArgsOne<int> one)
        {
           // A number outside UINewYearTabEnum matches no tab button, hides the open page and then
           // throws in ChangeContent's switch.
           ChangeTab((UINewYearTabEnum)one.param1);
        }
    }

    [EventBinding(GameEventDefines.NewYear_StartDrawing)]
    private void OnNewYearStartDrawing(BaseEventArgs args)
    {
        // Disabling close together with setting isDrawing keeps both the window and the current
        // tab in place until NewYear_EndDrawing.
        ui.btnClose.interactable = false;
        isDrawing = true;
    }
    
    [EventBinding(GameEventDefines.NewYear_EndDrawing)]
    private void OnNewYearEndDrawing(BaseEventArgs args)
    {
        ui.btnClose.interactable = true;
        isDrawing = false;
    }

    #endregion
}
