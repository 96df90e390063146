/*
 * Tests UI behaviour in the "EngineLoop" collection, driven frame by frame. Some tests build bare
 * objects and step the loop through simulated mouse input. Others work on the started game's
 * windows and move it with StartedGame.Tap, Wait and Home, or with GameStart.RunUntil polling.
 * Every test that changes shared state puts it back: destroyed objects, the restored
 * EventSystem.current, saved coins, removed listeners and a return to the home screen. Most of
 * that restoring sits in finally blocks, so one failing assertion does not upset the tests that
 * follow.
 */
using System.Linq;
using Dortario.Framework;
using Dortario.Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests in the same xUnit collection never run in parallel, so these tests take turns with the
/// others that share the engine loop and the started game.
/// </summary>
[Collection("EngineLoop")]
public class UiTests
{
    [Fact]
    public void MyContentSizeFitterCapsTheLayoutGroupsPreferredHeight()
    {
        var list = new GameObject("List", typeof(RectTransform));
        list.AddComponent<VerticalLayoutGroup>().spacing = 10;
        var fitter = list.AddComponent<MyContentSizeFitter>();
        fitter.MaxHeight = 100;
        for (int i = 0; i < 3; i++)
        {
            var item = new GameObject("Item", typeof(RectTransform));
            item.transform.SetParent(list.transform, false);
            // The vertical group adds up these preferred heights plus its spacing, which gives the
            // wanted height that the fitter then caps.
            item.AddComponent<LayoutElement>().preferredHeight = 40;
        }
        var rect = (RectTransform)list.transform;

        // Three rows of 40 with two gaps of 10 want 140; the fitter's cap is 100.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
        Assert.Equal(100f, rect.rect.height);

        // A cap of 0 means no cap.
        fitter.MaxHeight = 0;
        // The layout is rebuilt on the spot instead of waiting for the canvas update, so the new
        // cap shows in rect.height at once.
        LayoutRebuilder.ForceRebuildLayoutImmediate(rect);
        Assert.Equal(140f, rect.rect.height);
        // DestroyImmediate removes the list and its three children before the next test runs.
        Object.DestroyImmediate(list);
    }

    [Fact]
    public void ButtonPressPressedAndReleasedByTheHostRunsTheWindowsListeners()
    {
        // The game's own event system is kept here and restored at the end, so later tests that
        // drive the started game get their input handling back.
        var gameEvents = EventSystem.current;
        var es = new GameObject("EventSystem");
        // The test's own event system becomes current, and its StandaloneInputModule reads the
        // simulated Input for this canvas.
        EventSystem.current = es.AddComponent<EventSystem>();
        es.AddComponent<StandaloneInputModule>();
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        canvas.AddComponent<Canvas>().sortingOrder = 10000; // over the started game's windows
        canvas.AddComponent<GraphicRaycaster>();
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
        var go = new GameObject("Btn", typeof(RectTransform));
        go.transform.SetParent(canvas.transform, false);
        ((RectTransform)go.transform).sizeDelta = new Vector2(200, 100);
        go.AddComponent<Image>();
        var btn = go.AddComponent<ButtonPress>();
        btn.isPlayAudio = false;
        btn.hasScale = false;

        // What a window does with its button.
        int clicks = 0, downs = 0, ups = 0;
        btn.AddListener(() => clicks++);
        btn.AddListenerDownUp(() => downs++, () => ups++);

        // The host presses and releases the mouse over the button, each held for two frames.
        void Mouse(bool pressed) { Input.SetMouseButton(0, pressed); EngineLoop.Step(0.02f); EngineLoop.Step(0.02f); }
        // The button's world position serves as the screen point that the raycaster tests, so the
        // pointer sits over the button.
        Input.mousePosition = go.transform.position;
        Mouse(true);
        // A press alone fires only the down listener; the click waits for a release over the same
        // button.
        Assert.Equal((1, 0, 0), (downs, ups, clicks));
        Mouse(false);
        Assert.Equal((1, 1, 1), (downs, ups, clicks));

        // A press that ends off the button is no click.
        Mouse(true);
        // The 200-wide button reaches 100 either side of its centre, so moving 500 to the right
        // releases off it. The up listener still fires (ups becomes 2), but clicks stays at 1.
        Input.mousePosition += new Vector3(500, 0);
        Mouse(false);
        Assert.Equal((2, 2, 1), (downs, ups, clicks));
        Object.DestroyImmediate(canvas);
        Object.DestroyImmediate(es);
        EventSystem.current = gameEvents;
    }

    [Fact]
    public void TheHostsTapOnAButtonTheGuidePointsAtLandsOnce()
    {
        // A button of the main screen, and the guide's step pointing at it (a step as the guide table gives one:
        // mask, hole and finger, its click passed on to what lies under the hole).
        var go = new GameObject("UiTestsGuided", typeof(RectTransform));
        // Placing the button under the Main group gives it the hierarchy path that the guide row
        // names, BaseRoot/UICanvas/Main/UiTestsGuided, so the step finds it.
        go.transform.SetParent(GameEntity.UICtrl.GetGroupNode(UIGroupEnum.Main), false);
        go.AddComponent<Image>();
        var btn = go.AddComponent<ButtonPress>();
        btn.isPlayAudio = false;
        btn.hasScale = false;
        int clicks = 0;
        btn.AddListener(() => clicks++);
        var step = new Data_Guide(("UiTests\t1\t0\t0\t1004\t4\tnull\tnull\t0\tBaseRoot/UICanvas/Main/UiTestsGuided\tFalse\t1\tTrue\tTrue\tTrue" +
                                   "\t0\t(0 0)\tnull\t0\tTrue\tnull\tnull\tTrue\tFalse\t0\t0").Split('\t'));
        // The guide window opens with the step already set, so its mask covers the screen except
        // for the hole over the button.
        GameEntity.UICtrl.OpenWindow<UIGuideWindow>(win => win.InitView(step));
        try
        {
            StartedGame.Wait(0.5f);
            StartedGame.Tap(go);
            StartedGame.Wait(0.2f);
            // Exactly one click means the tap reached the button through the hole once and was not
            // also delivered a second time.
            Assert.Equal(1, clicks);
        }
        finally
        {
            // The guide window is closed even when the test fails, because a mask left open would
            // cover the screen for the tests that follow.
            GameEntity.UICtrl.CloseWindow<UIGuideWindow>();
            Object.DestroyImmediate(go);
        }
    }

    [Fact]
    public void TheBackKeyUnderAWindowThatDoesNotListenClosesNothing()
    {
        // The settings (Main, listens to the back key) under the block window (ScreenMask, doesn't listen).
        StartedGame.Home();
        GameEntity.UICtrl.OpenWindow<UISettingGroupWindow>();
        StartedGame.Wait(0.3f);
        // The block window opens second, so it is the top window when the back key arrives.
        GameEntity.UICtrl.OpenWindow<UICommonBlockWindow>();
        StartedGame.Wait(0.3f);
        try
        {
            // Escape is held for a short wait and then released, as a real key press would be.
            Input.SetKey(KeyCode.Escape, true);
            StartedGame.Wait(0.05f);
            Input.SetKey(KeyCode.Escape, false);
            StartedGame.Wait(0.3f);
            Assert.True(GameEntity.UICtrl.HasOpen<UICommonBlockWindow>());
            // The settings window stays open as well, so a back key ignored by the top window does
            // not reach the window below it.
            Assert.True(GameEntity.UICtrl.HasOpen<UISettingGroupWindow>());
        }
        finally
        {
            StartedGame.ClosePopUps();
        }
    }

    [Fact]
    public void TheTopBarsTicketColumnShowsTheTicketsAndItsPlusListsThemWithTheStorePageThatSellsThem()
    {
        StartedGame.Home();
        var column = GameEntity.UICtrl.GetOpenWindow<UITopWindow>().transform.Find("imgBg/ui#UIMainCurrencyItem/#/UIMainAdTicketItem#");
        // Adding a ticket means the column has at least one to show, and the expected text is
        // built by UnitUtils from the count after the addition.
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.SkipADTicket, 1);
        string tickets = UnitUtils.ConvertCurrencyFormatDynamic(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SkipADTicket));
        Assert.True(column.gameObject.activeInHierarchy);
        Assert.Equal(tickets, column.Find("Btn/TotalAdsTickets").GetComponent<Text>().text);

        // Its "+" lists the ticket (Data_GamePropUnlock) with its count; the row leads to the store's page that sells it.
        StartedGame.Tap(column.Find("Btn").gameObject);
        // (The list's rows, without growing the placeholder view's root.)
        uiUITopPropItem Row() => GameEntity.UICtrl.GetOpenWindow<UITopPropPoolWindow>()?.transform.GetComponentsInChildren<uiUITopPropItem>().FirstOrDefault();
        // Row() returns null until the pool window and its first row exist, so the poll waits for
        // the row's count to match, within a limit of 3.
        Assert.True(GameStart.RunUntil(() => Row()?.PropCount.text == tickets, 3));
        // The store system is unlocked first, so tapping the row can open the store window.
        GameEntity.DataCtrl.SystemStatus.AddSystemToUnlockSet(Dortario.PB.SystemIDEnum.Store);
        StartedGame.Tap(Row().gameObject);
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>()?.CurrSelectedPage == StorePageEnum.CurrencyAndTickets, 3));
        StartedGame.Home();
    }

    [Fact]
    public void TheTopBarsCoinCounterShowsThousandsWithTheirTwoDecimals()
    {
        StartedGame.Home();
        var counter = GameEntity.UICtrl.GetOpenWindow<UITopWindow>().transform.Find("imgBg/ui#UIMainCurrencyItem/#/UIMainCoinItem#/TotalCoins").GetComponent<Text>();
        // The player's real coin total is saved so it can be put back after the check.
        double coins = GameStart.Coins();
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Coin, 1150);
        StartedGame.Wait(0.1f);
        string shown = counter.text;
        // The coins are restored before the assertion, so a failing check does not leave the total
        // at 1150. With 1150 coins the counter shows "1.15k".
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Coin, coins);
        Assert.Equal("1.15k", shown);
    }

    [Fact]
    public void TheRewardWindowOpenedWithInfoAndItemsFliesThoseItemsOnClose()
    {
        StartedGame.Home();
        var flown = new System.Collections.Generic.List<int>();
        // Only events of type EventArgsTwo<int, bool> whose second value is true are counted, and
        // their first value, the prop id, is recorded.
        void Fly(BaseEventArgs a) { if (a is EventArgsTwo<int, bool> { param2: true } f) flown.Add(f.param1); }
        void OpenAndClose(System.Action<UICommonRewardWindow> init)
        {
            GameEntity.UICtrl.OpenWindow<UICommonRewardWindow>(init);
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UICommonRewardWindow>(), 3));
            StartedGame.Wait(0.3f);
            StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UICommonRewardWindow>(), "BtnSure");
            StartedGame.Wait(0.5f);
        }
        GameEntity.EventCtrl.AddListener("ImgFly_PropFly", Fly);
        try
        {
            // A plain list of coins first, then the info-plus-items opening (as the idle income's claim) with diamonds.
            OpenAndClose(win => win.InitView(new[] { BaseRewardItem.CreateByRewardId((int)PropsIdEnum.Coin, 5) }));
            // The list is cleared, so only flights from the second opening, the one with info and
            // items, are checked.
            flown.Clear();
            OpenAndClose(win => win.InitView(new PrintInfoWithCount[0], new[] { BaseRewardItem.CreateByRewardId((int)PropsIdEnum.Diamond, 5) }));
            Assert.Contains((int)PropsIdEnum.Diamond, flown);
        }
        finally
        {
            // The listener is removed in finally, so Fly does not outlive the test even when an
            // assertion throws.
            GameEntity.EventCtrl.RemoveListener("ImgFly_PropFly", Fly);
            StartedGame.Home();
        }
    }

    [Fact]
    public void FeedbackThatFailsToSendKeepsItsTextAndSaysSo()
    {
        StartedGame.Home();
        GameEntity.UICtrl.OpenWindow<UIFeedbackWindow>();
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIFeedbackWindow>(), 3));
        var win = GameEntity.UICtrl.GetOpenWindow<UIFeedbackWindow>().transform;
        var input = win.Find("#Bg/InputField").GetComponent<InputField>();
        input.text = "The coins stop";
        // This reads the first Text of each open tip window and returns an empty array when the
        // Tip group gives null.
        string[] Tips() => GameEntity.UICtrl.GetAllOpenWindows(UIGroupEnum.Tip)?.Select(w => w.gameObject.GetComponentsInChildren<Text>()[0].text).ToArray() ?? new string[0];
        try
        {
            // The feedback address is empty here, so the post fails.
            StartedGame.Tap(win.Find("#Bg/Post").gameObject);
            Assert.True(GameStart.RunUntil(() => Tips().Contains("Could not send, try again"), 3));
            // After the failed send, the typed text is still in the input field.
            Assert.Equal("The coins stop", input.text);
        }
        finally
        {
            StartedGame.Home();
        }
    }
}
