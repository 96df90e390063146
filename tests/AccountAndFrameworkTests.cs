/*
 * An xUnit suite that drives one running game, shared across all its tests, and checks its
 * behaviour end to end. Each test acts as a player or the host would: it taps UI objects, sets
 * touches and keys, changes the AndroidPlayer settings or stops the server, then steps frames with
 * StartedGame.Wait or GameStart.RunUntil until the expected state shows. Results are read from the
 * open windows, the save, the prop counts and the server's state file. Game state carries from one
 * test to the next, so tests restore what they change (coins, account id, ad timing, test mode,
 * server) in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using ET;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit runs test classes of one collection one after another, never in parallel. That matters
/// here because every test steps the same engine loop and changes the same static game state.
/// </summary>
[Collection("EngineLoop")]
public class AccountAndFrameworkTests
{
    readonly StartedGame game;
    /// <summary>
    /// xUnit hands in the shared fixture. Each test gets a new instance of this class but the same
    /// started game, so a game that failed to start fails every test here at once.
    /// </summary>
    public AccountAndFrameworkTests(StartedGame game) { Assert.True(game.Started); this.game = game; }

    /// <summary>
    /// Turns an ETTask into a plain value. A local async function awaits the task and stores its
    /// result, Coroutine starts it without waiting, and RunUntil steps frames until it has
    /// finished, with a bound of 10. Assert.True then fails the test if the task never completed
    /// within that bound.
    /// </summary>
    static T Await<T>(ETTask<T> task)
    {
        T result = default;
        bool done = false;
        async ETTask Run() { result = await task; done = true; }
        Run().Coroutine();
        GameStart.RunUntil(() => done, 10);
        Assert.True(done);
        return result;
    }

    /// <summary>
    /// Uploads a changed copy of the current save as the cloud save. Its UpdateTime is shifted by
    /// the offset through long, because a negative offset cannot be added to a ulong. For example,
    /// UpdateTime 1000 with offset -1 uploads 999, so the cloud save is one step older than the
    /// local one.
    /// </summary>
    static UserUpdateData Upload(int updateTimeOffset, string name)
    {
        var copy = GameEntity.DataCtrl.UserData.Clone();
        copy.UpdateTime = (ulong)((long)copy.UpdateTime + updateTimeOffset);
        copy.PlayerData.Name = name;
        Assert.True(Await(GameEntity.WebRequest.RequestUpdatePlayerDataReq(copy)).Item1);
        return copy;
    }

    [Fact]
    public void LoginTakesTheNewerSaveAndAnUnreachableServerRetriesThenAsks()
    {
        StartedGame.Home();
        // Kept so that the finally block can put this save back once the cloud save named "Cloud"
        // has replaced it.
        var own = GameEntity.DataCtrl.UserData;
        string name = GameEntity.DataCtrl.PlayerData.GetName();
        Assert.False(string.IsNullOrEmpty(name));
        bool logged = false;
        try
        {
            // The local save is newer than the cloud one: it stays.
            GameEntity.DataCtrl.SaveDataInLocal();
            Upload(-1, "Cloud");
            GameEntity.Login.Login(() => logged = true);
            Assert.True(GameStart.RunUntil(() => logged, 10));
            Assert.Equal(name, GameEntity.DataCtrl.PlayerData.GetName());

            // The cloud save is newer, and the server is down: three tries, then the retry/quit box.
            Upload(+5, "Cloud");
            // The server is stopped before login starts, so every request of this login attempt
            // fails.
            GameStart.Server.Stop();
            try
            {
                logged = false;
                GameEntity.Login.Login(() => logged = true);
                // (its own text: a one-button box, e.g. the speed check's, has a BtnOne too, and that one quits)
                string ask = GameEntity.LanguageCtrl.GetById("UISetting_29");
                // Waits until a UICommonNotification is open and its description begins with the
                // retry text.
                Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UICommonNotification>() is { IsOpening: true } b
                    && b.transform.Find("#/Desc").GetComponent<UnityEngine.UI.Text>().text.StartsWith(ask), 10));
                // A short extra wait, to show that the login callback stays uncalled while the box
                // waits for an answer.
                StartedGame.Wait(0.3f);
                Assert.False(logged);
            }
            finally
            {
                // The server restarts on the same state file, so the "Cloud" save uploaded above
                // is still there when the retry reaches it. This sits in a finally block so that
                // later tests have a server even when an assertion here fails.
                GameStart.Server = GameServer.Server.Start(HwGameConfig.Instance.ServerUrl, Path.Combine(game.SaveFolder, "server-state.json"),
                    Path.Combine(Application.dataPath, "..", "stubs", "GameServer", "server-data.json"));
            }
            var box = GameEntity.UICtrl.GetOpenWindow<UICommonNotification>();
            // BtnOne of this box is the retry. The login then completes, and the newer cloud save
            // must have replaced the local name.
            StartedGame.Tap(box, "BtnOne");
            // The failure message reports whether the app is quitting and which windows are open,
            // because a quit box would also have a BtnOne.
            Assert.True(GameStart.RunUntil(() => logged, 10), $"quitting {Application.isQuitting}, open {string.Join(",", GameStart.OpenWindows())}");
            Assert.Equal("Cloud", GameEntity.DataCtrl.PlayerData.GetName());
        }
        finally
        {
            // Removes the timers keyed AutoSaveData and NEXTDAY_TIMER_KEY. It then restores the
            // save held in own and saves it, which undoes the "Cloud" name for the tests after.
            GameEntity.TimerCtrl.RemoveTimerByKey("AutoSaveData");
            GameEntity.TimerCtrl.RemoveTimerByKey("NEXTDAY_TIMER_KEY");
            GameEntity.DataCtrl.SetDatas(own);
            GameEntity.DataCtrl.SaveData(true);
        }
    }

    [Fact]
    public void PauseSavesToTheServerAutoSavesStayLocalAndTheDayCheckResetsDailyAndWeeklyData()
    {
        var data = GameEntity.DataCtrl;
        // A pause followed by a resume. The assertion below expects the pause to have uploaded the
        // save, with the server's UpdateTime equal to the local one.
        EngineLoop.ApplicationPause(true);
        EngineLoop.ApplicationPause(false);
        StartedGame.Wait(0.3f);
        ulong saved = data.GetPlayerDataInLocal().UpdateTime;
        Assert.Equal(saved, Await(GameEntity.WebRequest.RequestGetPlayerDataReq()).Item2.Data.UpdateTime);

        // Within 120 s of the last upload an ordinary save writes the file only.
        data.SaveData(false);
        // An ordinary save raises the local UpdateTime by exactly one. The server still holds the
        // older value, so no upload took place.
        Assert.Equal(saved + 1, data.GetPlayerDataInLocal().UpdateTime);
        StartedGame.Wait(0.3f);
        Assert.Equal(saved, Await(GameEntity.WebRequest.RequestGetPlayerDataReq()).Item2.Data.UpdateTime);

        // Logged in eight days ago and played on: the game-long check (every 10 s) finds a new day and a new week.
        data.AdData.AddTodayAdRealFinishCount();
        data.DailyTask.AddPointsCount(5);
        var login = data.BaseData.ThisLoginTime;
        // The login time and the week tag move back eight days, and the day tag becomes that day's
        // number in the year. For example, a login on day 100 leaves tag 92. Both therefore differ
        // from today.
        data.BaseData.ThisLoginTime = data.BaseData.NextWeekCheckTag = login.AddDays(-8);
        data.BaseData.NextDayCheckTag = login.AddDays(-8).DayOfYear;
        // An 11-unit wait covers one 10-second check with some margin. Once the check has run, the
        // ad count must read 0 and the weekly points 0.
        Assert.True(GameStart.RunUntil(() => data.AdData.AdsTimeTodayRealFinish == 0, 11));
        Assert.Equal(0, data.DailyTask.GetWeeklyPointsCount());
        // Only the login time is put back; the reset data stays as it is.
        data.BaseData.ThisLoginTime = login;
    }

    /// <summary>
    /// The text of the newest tip: the last open window of the Tip group, and the first Text found
    /// among its children.
    /// </summary>
    static string TipText() =>
        GameEntity.UICtrl.GetAllOpenWindows(UIGroupEnum.Tip).Last().gameObject.GetComponentsInChildren<UnityEngine.UI.Text>()[0].text;

    [Fact]
    public void TabsLockOpenTheirScreenCameraAndMusicAndTheTerrainCameraPansInsideItsLimits()
    {
        StartedGame.Home();
        var bottom = GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().transform;
        var explore = bottom.Find("#Bg/UIMainExploreItem#/Btn");
        // With Explore still locked, a tap must leave the tab on Terrain and show a tip that names
        // level 3. The unlock then runs by hand.
        if (!MainTabCfgHelper.IsTabUnlock(MainTabEnum.Explore))
        {
            StartedGame.Tap(explore);
            StartedGame.Wait(0.2f);
            Assert.Equal(MainTabEnum.Terrain, GameEntity.MainTab.CurrentTab);
            Assert.Contains("level 3", TipText());
            // The Sword bench reaches level 3, as its upgrade reports it: the tab unlocks.
            GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(1, 1, 3);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", 1));
        }
        // PlayingBGM reads -1 when no music plays, and the check after the tab switch is skipped
        // in that case.
        int terrainMusic = GameEntity.AudioCtrl.PlayingBGM;
        StartedGame.Tap(explore);
        StartedGame.Wait(0.2f);
        Assert.Equal(MainTabEnum.Explore, GameEntity.MainTab.CurrentTab);
        Assert.True(GameEntity.UICtrl.HasOpen<UIExploreWindow>());
        Assert.Equal(CameraArgsSource.Battle, GameEntity.CameraCtrl.CurrentCamArgsSource);
        if (terrainMusic != -1) Assert.NotEqual(terrainMusic, GameEntity.AudioCtrl.PlayingBGM);
        StartedGame.Tap(bottom.Find("#Bg/UIMainDoubleItem#/Btn"));
        StartedGame.Wait(0.2f);
        Assert.Equal(MainTabEnum.Terrain, GameEntity.MainTab.CurrentTab);
        Assert.False(GameEntity.UICtrl.HasOpen<UIExploreWindow>());
        Assert.Equal(CameraArgsSource.Terrain, GameEntity.CameraCtrl.CurrentCamArgsSource);
        Assert.Equal(terrainMusic, GameEntity.AudioCtrl.PlayingBGM);

        // A long drag to the left stops at the terrain's right edge; a pinch leaves the fixed zoom.
        void Touches(params Vector2[] at)
        {
            // Every call replaces all touches, each one in the Moved phase, and gives the game 0.1
            // time units to read them. One point means a drag; two points mean a pinch.
            Input.touches = at.Select(p => new Touch { position = p, phase = TouchPhase.Moved }).ToArray();
            StartedGame.Wait(0.1f);
        }
        // With the pop-ups closed, as a player closes them before dragging the terrain.
        StartedGame.Wait(0.3f);
        GameEntity.UICtrl.CloseAllWindow();
        var before = GameEntity.CameraCtrl.GetPosition();
        // The finger goes from x 900 to x -9000, a drag of 9900 px to the left, far more than the
        // camera may move. The two-finger steps then widen the gap between the fingers from 200 px
        // to 800 px, which is a pinch outward.
        Touches(new Vector2(900, 800));
        Touches(new Vector2(-9000, 800));
        Touches(new Vector2(400, 800), new Vector2(600, 800));
        Touches(new Vector2(100, 800), new Vector2(900, 800));
        // Clears all touches so that later frames see no finger down.
        Input.touches = new Touch[0];
        // The camera must stop at ClampX.y, the upper x limit of this terrain, and keep
        // DefaultSize despite the pinch.
        var limits = TerrainCfgHelper.GetCameraArgs(GameEntity.Terrain.CurrentTerrainId);
        Assert.Equal(limits.ClampX.y, GameEntity.CameraCtrl.GetPosition().x);
        Assert.Equal(limits.DefaultSize, GameEntity.CameraCtrl.GetSize());
        // Back where it was, for what later tests tap on the terrain.
        GameEntity.CameraCtrl.SetTargetPos(before, 0);
        StartedGame.Wait(0.1f);
        StartedGame.Home();
    }

    [Fact]
    public void AWindowAnimatesInClosesByItsMaskAndTheBackKeyAndReopensFromItsCache()
    {
        StartedGame.Home();
        GameEntity.UICtrl.OpenWindow<UISettingGroupWindow>();
        StartedGame.Wait(0.3f);
        var win = GameEntity.UICtrl.GetOpenWindow<UISettingGroupWindow>();
        // At the end of the opening animation the window rests at the zero position with full
        // alpha.
        Assert.Equal(Vector2.zero, ((RectTransform)win.transform).anchoredPosition);
        Assert.Equal(1f, win.gameObject.GetComponent<CanvasGroup>().alpha);

        StartedGame.Tap(win.transform.Find("#mask"));
        StartedGame.Wait(0.3f);
        Assert.False(win.IsOpening);
        // Closing only deactivates the window object. The reopen below must return the same
        // instance, taken from the cache.
        Assert.False(win.gameObject.activeSelf);

        GameEntity.UICtrl.OpenWindow<UISettingGroupWindow>();
        StartedGame.Wait(0.3f);
        Assert.Same(win, GameEntity.UICtrl.GetOpenWindow<UISettingGroupWindow>());
        Assert.True(win.gameObject.activeSelf);
        // The back key is held down for 0.05 time units, then released, so that the game sees a
        // press and a release on separate frames.
        Input.SetKey(KeyCode.Escape, true);
        StartedGame.Wait(0.05f);
        Input.SetKey(KeyCode.Escape, false);
        StartedGame.Wait(0.3f);
        Assert.False(win.IsOpening);

        // Two of a window that may be open several times: the newer closed, closing by name closes the one still open.
        GameEntity.UICtrl.AddUIAttribute(new UIAttributeData(TwinWindow.Id, nameof(TwinWindow), "Assets/ResBundles/Prefabs/UI/TwinWindow.prefab",
            true, 0, (int)UIGroupEnum.Main, false, (int)UIAnimType.None, false, -1, false));
        // Two shows of the same window. Each instance adds itself to Made in OnAwake.
        GameEntity.UICtrl.ShowWindowAsync<TwinWindow>().Coroutine();
        GameEntity.UICtrl.ShowWindowAsync<TwinWindow>().Coroutine();
        StartedGame.Wait(0.3f);
        // Made is static and keeps growing over repeated runs, so the two instances are taken from
        // its end.
        var (older, newer) = (TwinWindow.Made[^2], TwinWindow.Made[^1]);
        // The newer window is closed by its instance, then the other one by its type's full name.
        // The older window must end up closed.
        GameEntity.UICtrl.CloseWindowAsync(newer).Coroutine();
        GameEntity.UICtrl.CloseWindowAsync(typeof(TwinWindow).FullName).Coroutine();
        StartedGame.Wait(0.3f);
        Assert.False(older.IsOpening);
    }

    [UIWindowConfigBinding(Id)]
    class TwinWindow : UIWindow
    {
        public const int Id = 9001;
        /// <summary>
        /// Collects every TwinWindow instance when it wakes. The list is never cleared.
        /// </summary>
        public static readonly System.Collections.Generic.List<TwinWindow> Made = new();
        protected override ETTask OnAwake() { Made.Add(this); return ETTask.CompletedTask; }
        protected override void OnDestroy() { }
    }

    [Fact]
    public void EveryTableConfigCtrlLoadsParsesAndItsHelpersAnswerFromTheRows()
    {
        // Finds every public static ConfigCtrl method whose name starts with InitData_. More than
        // 300 are expected. Each method is called with no arguments, must return an array, and
        // that array must hold no null row.
        var loaders = typeof(ConfigCtrl).GetMethods(BindingFlags.Public | BindingFlags.Static).Where(m => m.Name.StartsWith("InitData_")).ToList();
        Assert.True(loaders.Count > 300);
        foreach (var load in loaders)
            Assert.All(((Array)load.Invoke(null, null)).Cast<object>(), Assert.NotNull);

        // Cells as typed: enums by number, a vector list "(-5 5),(-5 5)".
        Assert.Equal(SystemIDEnum.Explore, MainTabCfgHelper.GetTabSystemId(MainTabEnum.Explore));
        // A cell written "(-5 5)" must parse as the vector (-5, 5).
        Assert.Equal(new Vector2(-5, 5), TerrainCfgHelper.GetCameraArgs(1).ClampX);
    }

    enum Light { Off, On }

    [Fact]
    public void AnFsmFromFsmCtrlLeavesEntersAndUpdatesItsStateOnTheFrames()
    {
        var log = new System.Collections.Generic.List<string>();
        int ticks = 0;
        var fsm = GameEntity.FsmCtrl.CreateFSM<Light>("Light");
        fsm.AddState(new FsmState<Light>(Light.Off).OnLeave(() => log.Add("leave off")));
        fsm.AddState(new FsmState<Light>(Light.On).OnEnter(() => log.Add("enter on")).OnUpdate(() => ticks++));
        // Starting in Off and switching to On logs only the leave of Off and the enter of On,
        // since Off has no enter callback.
        fsm.StartFsm(Light.Off);
        fsm.SetState(Light.On);
        StartedGame.Wait(0.2f);
        Assert.Equal(Light.On, fsm.State);
        Assert.Equal(new[] { "leave off", "enter on" }, log);
        // More than one tick within 0.2 time units shows that the update of On runs on every
        // frame.
        Assert.True(ticks > 1);

        // Once the FSM is destroyed, its update must stop: the tick count stays frozen over the
        // next 0.1 time units.
        GameEntity.FsmCtrl.DestroyFsm(fsm);
        int stopped = ticks;
        StartedGame.Wait(0.1f);
        Assert.Equal(stopped, ticks);
    }

    [Fact]
    public void ARewardFliesToItsCounterAShortSpendOpensItsNotEnoughWindowAndTheRedDotFollowsTheCoins()
    {
        StartedGame.Home();
        var bp = GameEntity.BackpackCtrl;
        double diamonds = GameStart.Diamonds(), coins = GameStart.Coins();
        var counter = GameEntity.UICtrl.GetOpenWindow<UITopWindow>().transform
            .Find("imgBg/ui#UIMainCurrencyItem/#/UIMainDiamondItem#/Btn/TotalDiamonds").GetComponent<UnityEngine.UI.Text>();
        // Flies 5 diamonds from the origin. Once they land, the counter must read the new total as
        // plain text; for example, 120 + 5 shows as "125".
        GameEntity.FlyAnim.PlayPropFly(PropsIdEnum.Diamond, Vector3.zero, 5);
        Assert.True(GameStart.RunUntil(() => GameStart.Diamonds() == diamonds + 5, 5));
        StartedGame.Wait(0.1f);
        Assert.Equal((diamonds + 5).ToString(), counter.text);

        // Short by 1 diamond, by 1 shovel: nothing is spent and the matching window opens.
        Assert.False(bp.CostProps(PropsIdEnum.Diamond, diamonds + 6));
        Assert.False(bp.CostProps(PropsIdEnum.Shovel, bp.GetPropsCount(PropsIdEnum.Shovel) + 1));
        Assert.Equal(diamonds + 5, GameStart.Diamonds());
        // (The diamond top-up only while today's top-ups last, which earlier tests may have used: else the shop.)
        bool topUp = GameEntity.DataCtrl.ADReward.TodayIsCanUseDiamondReplenish();
        // The diamond window must be open exactly when top-ups remain today, and the gear window
        // must open in every case.
        Assert.True(GameStart.RunUntil(() => (GameEntity.UICtrl.GetOpenWindow<UIDiamondNotEnoughWindow>() != null) == topUp
                                             && GameEntity.UICtrl.GetOpenWindow<UIGearNotEnoughNewWindow>() != null, 3),
            $"open {string.Join(",", GameStart.OpenWindows())}, top-ups today {topUp}");
        StartedGame.Home();
        Assert.False(GameEntity.UICtrl.HasOpen<UIGearNotEnoughNewWindow>());

        // The upgrade list's dot shows while the coins cover its cheapest upgrade (none once all are bought).
        bool upgradesLeft = TerrainCfgHelper.GetRemainTerrainUpgrades(GameEntity.Terrain.CurrentTerrainId).Count > 0;
        var dot = GameEntity.UICtrl.GetOpenWindow<MainWindow>().transform.Find("Panel/RightBottom/ui#UIMainUpgradeItem/RedDot/m_RedDot");
        // No coins hide the dot. A million coins show it only while upgrades remain. The old
        // balance is put back afterwards.
        bp.SetProp(PropsIdEnum.Coin, 0);
        Assert.False(dot.gameObject.activeSelf);
        bp.AddProps(PropsIdEnum.Coin, 1e6);
        Assert.Equal(upgradesLeft, dot.gameObject.activeSelf);
        bp.SetProp(PropsIdEnum.Coin, coins);
    }

    [Fact]
    public void TheSettingsCodeTurnsTestModeOnAndASwipeDownUpOpensTheGMPanelWhoseCommandsChangeTheSave()
    {
        StartedGame.Home();
        GameEntity.UICtrl.OpenWindow<UISettingWindow>();
        StartedGame.Wait(0.3f);
        var settings = GameEntity.UICtrl.GetOpenWindow<UISettingWindow>().transform;
        try
        {
            // One tap on the button for the digit 1 turns test mode on only when the code itself
            // is 1.
            StartedGame.Tap(settings.Find("BgImg/BtnTestCodeInput1"));
            Assert.Equal(GameEntity.GameTest.TestCode == 1, GameEntity.TestCtrl.IsTest);
            if (!GameEntity.TestCtrl.IsTest)
            {
                // The code shown in the window, typed again from its first digit.
                GameEntity.UICtrl.CloseWindow<UISettingWindow>();
                GameEntity.UICtrl.OpenWindow<UISettingWindow>();
                StartedGame.Wait(0.3f);
                // The code is typed as eight binary digits. For example, code 5 becomes "101",
                // padded to "00000101", which means five taps on button 0, then 1, 0 and 1.
                foreach (char d in Convert.ToString(GameEntity.GameTest.TestCode, 2).PadLeft(8, '0'))
                    StartedGame.Tap(settings.Find("BgImg/BtnTestCodeInput" + d));
            }
            Assert.True(GameEntity.TestCtrl.IsTest);
            GameEntity.UICtrl.CloseWindow<UISettingWindow>();

            // A finger drawn 150 px down, then 200 px up, a step a frame.
            var at = new Vector2(500, 900);
            // Fifteen frames of -10 move the finger from y 900 to 750, and twenty of +10 move it
            // on to 950. The touch is held for one frame at each step and released only after the
            // last one.
            for (int i = 0; i < 35; i++)
            {
                at.y += i < 15 ? -10 : 10;
                Input.SetTouch(at, true);
                HostCommands.Frame();
            }
            Input.SetTouch(at, false);
            StartedGame.Wait(0.3f);
            // The panel is found by name under the UI canvas, not through UICtrl.
            var panel = GameEntity.UICtrl.UICanvas.transform.Find("UISucai").GetComponent<UISucai>();

            // Its buttons' commands on the picked prop (coins) and the typed count: add, then set.
            double coins = GameStart.Coins();
            var field = panel.transform.Find("MainPanel/PropInputField").GetComponent<UnityEngine.UI.InputField>();
            field.text = "7";
            field.onEndEdit.Invoke("7");            // as the host's type ends the edit: the view wires it to Func_slxg
            // Counts the grants of exactly 7 coins before and after the tap. Other coin income
            // then cannot disturb the check, as it would a check on the balance.
            int grants = StartedGame.CoinGrants(7);
            StartedGame.Tap(panel.transform.Find("MainPanel/AddProp"));
            Assert.Equal(grants + 1, StartedGame.CoinGrants(7));      // its 7 coins (the customers pay theirs meanwhile)
            // The set command must make the balance exactly 7. The saved balance is put back on
            // the next line.
            panel.Func_sz();
            Assert.Equal(7, GameStart.Coins());
            GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Coin, coins);
        }
        finally
        {
            // Test mode and the panel's switches (it blocks ad bubbles) go, for the tests after.
            GameEntity.TestCtrl.IsTest = false;
            UISucai.isSucai = false;
            if (GameEntity.UICtrl.UICanvas.transform.Find("UISucai") is Transform t) UnityEngine.Object.Destroy(t.gameObject);
        }
    }

    /// <summary>
    /// Reads the server's state file and joins the Reports of this player's uid into one string,
    /// one entry per line. JToken.ToString writes indented JSON by default, with a space after each
    /// colon, and the Contains checks below depend on that spacing.
    /// </summary>
    string Reports() => string.Join("\n", Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(game.SaveFolder, "server-state.json")))
        ["Users"][GameEntity.Account.AccountInfo.Uid.ToString()]["Reports"]);

    [Fact]
    public void GameTimeOutrunningTheClockAShortAdAndAnImplausibleDiamondGainAreReportedAndTheShortAdGrantsNothing()
    {
        Assert.False(GameEntity.TestCtrl.IsTest);
        // 30 s of game time in no time: reported, and the box that ends play.
        new GameSpeedHelper().OnUpdate(30);
        StartedGame.Wait(0.3f);
        var box = GameEntity.UICtrl.GetOpenWindow<UICommonNotification>();
        Assert.NotNull(box);
        // (The quit it schedules is taken back, for the tests after.)
        foreach (var t in GameEntity.TimerCtrl.m_timers.Where(t => t.m_callBack?.Method.DeclaringType?.DeclaringType == typeof(GameErrorCureHelper)).ToList())
            GameEntity.TimerCtrl.RemoveTimer(t);
        GameEntity.UICtrl.CloseWindow(box);

        // An ad closed after 2 s, under the 5 s minimum.
        AndroidPlayer.RewardShowSeconds = 2;
        bool granted = false;
        try
        {
            // Waits until an ad has loaded, which takes 1 s by default.
            Assert.True(GameStart.RunUntil(() => GameEntity.AdsCtrl.IsReadyReward(), 3));
            GameEntity.AdsCtrl.ShowReward(ETVideoType.doublein, new VideoCallBacks(() => granted = true));
            // 2.5 time units outlast the 2 s play, so the success message has arrived. The
            // callback must still not have granted anything.
            StartedGame.Wait(2.5f);
        }
        finally { AndroidPlayer.RewardShowSeconds = 6; }
        Assert.False(granted);

        // 50 000 diamonds at once, the table's bound for one change.
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 50000);
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, 50000);
        StartedGame.Wait(0.5f);
        string reports = Reports();
        Assert.Contains("\"BehaviorType\": 7", reports);
        Assert.Contains("\"BehaviorType\": 8", reports);
        Assert.Contains("\"PropId\": 2", reports);
    }

    Newtonsoft.Json.Linq.JToken ServerState(string key) =>
        Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Path.Combine(game.SaveFolder, "server-state.json")))[key];

    [Fact]
    public void BindingRewardsOnceAnAccountHoldingAnotherSaveAsksWhichToKeepAndUnbindFreesIt()
    {
        StartedGame.Home();
        // Another device's player, with a save, holds the account "held".
        var other = new GameObject("OtherDevice").AddComponent<WebRequestCtrl>();
        other.InitCtrl();
        var login = Await(other.RequestAsync<LoginReq, LoginRes>("/login/device", new LoginReq { Id = "other-device" })).Item2;
        other.SetHeader("token", login.Data.Token);
        var save = new UserUpdateData { UpdateTime = 3 };
        save.PlayerData = new PlayerData { Name = "Other" };
        Await(other.RequestUpdatePlayerDataReq(save));
        Await(other.RequestGoogleBind("other-device", "held", 2));
        UnityEngine.Object.Destroy(other.gameObject);

        string uid = GameEntity.Account.AccountInfo.Uid.ToString();
        double diamonds = GameStart.Diamonds();
        // Opens the account window and returns it once it has had 0.3 time units to finish
        // opening.
        UIAccountWindow Open()
        {
            GameEntity.UICtrl.OpenWindow<UIAccountWindow>();
            StartedGame.Wait(0.3f);
            return GameEntity.UICtrl.GetOpenWindow<UIAccountWindow>();
        }
        try
        {
            // A free account: bound at once, 10 diamonds the first time.
            AndroidPlayer.AccountId = "own";
            StartedGame.Tap(Open().transform.Find("#bg/btn_bindGoogle"));
            StartedGame.Wait(0.5f);
            // Binding the free account "own" stores the key "2:own" with this player's uid and
            // grants 10 diamonds.
            Assert.Equal(uid, (string)ServerState("Binds")["2:own"]);
            Assert.Equal(diamonds + 10, GameStart.Diamonds());
            // The sign-in's e-mail is reported to the server.
            Assert.Equal(AndroidPlayer.AccountEmail, (string)ServerState("Users")[uid]["Email"]);
            GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
            StartedGame.Tap(Open().transform.Find("#bg/btn_unbindGoogle"));
            StartedGame.Wait(0.5f);
            // After the unbind, the key is gone: the JToken indexer returns null for a missing
            // property.
            Assert.Null(ServerState("Binds")["2:own"]);
            GameEntity.UICtrl.CloseWindow<UIAccountWindow>();

            // The held account: both saves are shown; keeping the current one moves the account to it. No second reward.
            AndroidPlayer.AccountId = "held";
            StartedGame.Tap(Open().transform.Find("#bg/btn_bindGoogle"));
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIArchiveSelectWindow>() != null, 3));
            StartedGame.Wait(0.3f);
            var choice = GameEntity.UICtrl.GetOpenWindow<UIArchiveSelectWindow>().transform;
            Assert.Contains("Other", choice.Find("#bg/#item2#/#AccountArchiveItem#/#Info/txt_name").GetComponent<UnityEngine.UI.Text>().text);
            StartedGame.Tap(choice.Find("#bg/#item1#"));
            StartedGame.Tap(choice.Find("#bg/btn_confirm"));
            StartedGame.Wait(0.5f);
            Assert.Equal(uid, (string)ServerState("Binds")["2:held"]);
            Assert.Equal(diamonds + 10, GameStart.Diamonds());
        }
        finally
        {
            // Puts back the default account id, so that later sign-ins answer with it.
            AndroidPlayer.AccountId = "local-player";
            GameEntity.UICtrl.CloseWindow<UIAccountWindow>();
        }
    }

    [Fact]
    public void ATrackedEventReachesTheAnalyticsWithTheTerrainAndTheAndroidSideAsJson()
    {
        // Reads the private taMgr field by reflection to reach the events recorded by the
        // analytics manager.
        var ta = (ThinkingAnalysticMgr)typeof(EventTrackCtrl).GetField("taMgr", BindingFlags.NonPublic | BindingFlags.Instance)
            .GetValue(GameEntity.EventTrackCtrl);
        GameEntity.EventTrackCtrl.Event_login_day(3, 2);
        var (name, properties, super) = ta.TrackedEvents.Last();
        Assert.Equal("login_day", name);
        // The properties come as one flat array of alternating names and values.
        Assert.Equal(new object[] { "day", "3", "continuous_day", "2" }, properties);
        Assert.Equal(GameEntity.DataCtrl.TerrainData.CurrentScene, super["terrain_id"]);
        // The Android side records the call through its fallback branch as "Event(name, json)",
        // the properties written as a JSON object.
        Assert.EndsWith("Event(login_day, {\"day\":\"3\",\"continuous_day\":\"2\"})", AndroidPlayer.Events.Last());
    }

    [Fact]
    public void TheNativeAttributionMakesAHighValueUserPricedFromTheABTableAndTheNativeABValuesSetTheGroup()
    {
        StartedGame.Home();
        // The native info calls read their answers from these Info entries. The AB value holds one
        // test with the parameter numbertest set to "b".
        AndroidPlayer.Info["GetHwAttributionValue"] = "1";
        AndroidPlayer.Info["GetHwABTestValue"] = "[{\"test_id\":252,\"params\":[{\"test_id\":252,\"variant_code\":\"v2\",\"params_name\":\"numbertest\",\"value\":\"b\",\"variant_name\":\"B\",\"ratio\":50}]}]";
        try
        {
            // What the login's delayed calls run, 10 and 15 s after it.
            GameEntity.ABTest.TryGetAndChangeUserIAPValueType();
            // Runs by reflection the private method that fetches the parameters again; the group
            // must then read B.
            typeof(ABTestCtrl).GetMethod("GetAndSaveABTestParamsAgain", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GameEntity.ABTest, null);
            Assert.Equal(ABTestGroup.B, ABTestCfgHelper.GetABTestGroup("numbertest"));
            // A value that is neither "a" nor "b" is Base, as the fetched parameter itself reads.
            AndroidPlayer.Info["GetHwABTestValue"] = ((string)AndroidPlayer.Info["GetHwABTestValue"]).Replace("\"value\":\"b\"", "\"value\":\"c\"");
            typeof(ABTestCtrl).GetMethod("GetAndSaveABTestParamsAgain", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(GameEntity.ABTest, null);
            Assert.Equal(ABTestGroup.Base, ABTestCfgHelper.GetABTestGroup("numbertest"));
            // A value type changed under an open window waits for the windows to close.
            GameEntity.UICtrl.CloseAllWindow();
            StartedGame.Wait(0.3f);
            // With the windows closed, the high-value type applies: 1.99 and the paytag ending in
            // _b. The finally block returns to Low, and the price after it must be 0.99.
            Assert.Equal(1.99f, StoreCfgHelper.GetBuyPrice(StoreProductEnum.ws_purchase_diamond_1));
            Assert.Equal("ws_purchase_diamond_1_b", StoreCfgHelper.GetProductPaytagByEnum(StoreProductEnum.ws_purchase_diamond_1));
        }
        finally
        {
            AndroidPlayer.Info["GetHwAttributionValue"] = AndroidPlayer.Info["GetHwABTestValue"] = "";
            GameEntity.ABTest.ChangeUserIAPValueType(UserIAPValueType.Low);
        }
        Assert.Equal(0.99f, StoreCfgHelper.GetBuyPrice(StoreProductEnum.ws_purchase_diamond_1));
    }

    [Fact]
    public void ATipShowsItsTextTheBoxRunsTheTappedButtonsCallbackAndThePowerGainShowsAfterItsDelay()
    {
        StartedGame.Home();
        GameEntity.TipCtrl.Tip("Tips_10");
        StartedGame.Wait(0.2f);
        // The tip key Tips_10 must show the text "Copied".
        Assert.Equal("Copied", TipText());

        int chosen = 0;
        GameEntity.TipCtrl.CommonTipBox("Title", "Which?", "One", "Two", () => chosen = 1, () => chosen = 2);
        StartedGame.Wait(0.3f);
        var box = GameEntity.UICtrl.GetOpenWindow<UICommonNotification>();
        Assert.Equal("Which?", box.transform.Find("#/Desc").GetComponent<UnityEngine.UI.Text>().text);
        // Tapping the second button runs the second callback, which sets chosen to 2, and closes
        // the box.
        StartedGame.Tap(box.transform.Find("#/BtnTwo"));
        Assert.Equal(2, chosen);
        Assert.False(box.IsOpening);

        StartedGame.Wait(1);
        Assert.True(GameStart.RunUntil(() => !GameEntity.UICtrl.HasOpen<UIPowerHoistWindow>(), 3));
        // A gain of 50 does not open the window at once. It must open within 2 time units and show
        // a text that starts with "+".
        GameEntity.DelayShow.UpdateHoistTipValue(50);
        Assert.False(GameEntity.UICtrl.HasOpen<UIPowerHoistWindow>());
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIPowerHoistWindow>() != null, 2));
        StartedGame.Wait(0.1f);
        Assert.StartsWith("+", GameEntity.UICtrl.GetOpenWindow<UIPowerHoistWindow>().transform.Find("Spine/#node/txt2").GetComponent<UnityEngine.UI.Text>().text);
        // It closes itself when its animation ends.
        Assert.True(GameStart.RunUntil(() => !GameEntity.UICtrl.HasOpen<UIPowerHoistWindow>(), 3));
    }

    [Fact]
    public void AfterATerrainLoadThePopQueueOpensItsWindowsOneAtATimeInOrder()
    {
        StartedGame.Home();
        // The Sword bench at level 5 opens the club (the privilege offer); the terrain was left two hours ago.
        var terrain = GameEntity.DataCtrl.TerrainData;
        // Raises the bench to level 5 by the missing amount. For example, a bench at level 3 is
        // raised by 2, and one already at 5 or above is left as it is.
        int bench = terrain.GetDeviceLvlById(1, 1);
        if (bench < 5)
        {
            terrain.UpgradeDeviceLvl(1, 1, 5 - bench);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", 1));
            // The unlock window, tapped as the player taps it, flies the new systems' icons to their tabs.
            if (GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIGuideUnlockSystemWindow>(), 2))
            {
                StartedGame.Wait(NormalCfgHelper.Data.GuideSystemShowTime + 0.2f);
                StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UIGuideUnlockSystemWindow>().transform.Find("hideNode/maskBtn"));
                StartedGame.Wait(1.5f);
            }
        }
        // (On a new save the first guide is still running; it holds the pop-ups back until skipped.)
        if (GameEntity.GuideCtrl.IsGuiding) GameEntity.GuideCtrl.JumpCurrentGuide(true);
        GameEntity.UICtrl.CloseAllWindow();
        StartedGame.Wait(0.3f);
        // A leave time two hours back, followed by saving the enter time and computing the income,
        // makes the offline reward due.
        terrain.SetCurTerrainLeaveTime(GameEntity.DateTime.Now.AddHours(-2));
        GameEntity.OfflineIncome.SaveTerrainEnterTime();
        GameEntity.OfflineIncome.CalOfflineIncome();

        // As the terrain load's end does. The pop-ups due now (an earlier test may have left the weekly rank's reward
        // or shown the once-a-session offer) open one at a time, in the queue's order, each when the one before closes.
        var conditions = (System.Collections.Generic.Dictionary<WindowPopTypeEnum, WindowPopInfo>)typeof(WindowPopCtrl)
            .GetField("windowPopConditionDic", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameEntity.WindowPop);
        var due = Enum.GetValues<WindowPopTypeEnum>().Where(t => conditions[t].IsCanPop()).ToList();
        Assert.Contains(WindowPopTypeEnum.Offline, due);
        var windows = new System.Collections.Generic.Dictionary<WindowPopTypeEnum, string[]>
        {
            [WindowPopTypeEnum.WeeklyRank] = new[] { "UIWeeklyRankWindow" },
            [WindowPopTypeEnum.Offline] = new[] { "UIOffLineRevenueWindow" },
            [WindowPopTypeEnum.NewPlayerAndNoble] = new[] { "UINewPlayerPackWindow", "UIPrivilegeWindow" },
            [WindowPopTypeEnum.ReturnReward] = new[] { "UIReturnRewardWindow", "UIReturnRewardPackWindow" },
            [WindowPopTypeEnum.BlackFriday] = new[] { "UIBlackFridayEntrance" },
        };
        // Searches the open windows of every group for one named for the pop type. `?? new()`
        // covers a group with no list.
        UIWindow Open(WindowPopTypeEnum t) => Enum.GetValues<UIGroupEnum>().SelectMany(g => GameEntity.UICtrl.GetAllOpenWindows(g) ?? new())
            .FirstOrDefault(w => windows[t].Contains(w.WindowName));
        GameEntity.WindowPop.InitPopWindow();
        Assert.True(GameEntity.WindowPop.PopWindow(), $"guiding {GameEntity.GuideCtrl.IsGuiding}, open {string.Join(",", GameStart.OpenWindows())}");
        // Due types are checked in enum order. Each one's window must open while no other due
        // window is open, and it is closed before the next one is awaited.
        foreach (var t in due)
        {
            Assert.True(GameStart.RunUntil(() => Open(t) != null, 3), $"{t}: open {string.Join(",", GameStart.OpenWindows())}");
            StartedGame.Wait(0.3f);
            Assert.All(due.Where(other => other != t), other => Assert.Null(Open(other)));
            StartedGame.ClosePopUps();
        }
        StartedGame.Wait(0.3f);
        GameEntity.UICtrl.CloseAllWindow();
    }

    [Fact]
    public void AChestInTheBackpackOpensThroughItsWindowsWithTheRewardsOfItsTable()
    {
        StartedGame.Home();
        var bp = GameEntity.BackpackCtrl;
        double coins = GameStart.Coins(), diamonds = GameStart.Diamonds();
        // Counts the grants of exactly 500 coins so far, the chest's coin reward. Other coin
        // income then cannot be mistaken for it.
        int chestCoinGrants = StartedGame.CoinGrants(500);
        // Puts one prop 1250 into the backpack; the chest windows below open it.
        bp.AddProps(1250, 1);
        // As the main screen's chest button opens it.
        GameEntity.UICtrl.OpenWindow<UIOpenChestSelectWindow>(w => w.InitView());
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIOpenChestSelectWindow>() != null, 3));
        StartedGame.Wait(0.3f);
        StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UIOpenChestSelectWindow>().transform.Find("#bg/tranBtnList/btnOpenOneChest"));
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIOpenChestWindow>() != null, 3), string.Join(",", GameStart.OpenWindows()));
        StartedGame.Wait(0.5f);
        var open = GameEntity.UICtrl.GetOpenWindow<UIOpenChestWindow>();
        // Open reveals them all; close collects them (they fly to their counters).
        StartedGame.Tap(open.transform.Find("Node/BtnOpen"));
        StartedGame.Wait(0.5f);
        StartedGame.Tap(open.transform.Find("Node/BtnClose"));
        StartedGame.Wait(0.3f);
        Assert.False(open.IsOpening);
        Assert.True(GameStart.RunUntil(() => GameStart.Coins() >= coins + 500 && GameStart.Diamonds() >= diamonds + 20, 3));
        // Once each: the open paid them, the fly only shows them (the terrain's customers pay coins meanwhile).
        StartedGame.Wait(3f);
        Assert.Equal(chestCoinGrants + 1, StartedGame.CoinGrants(500));
        Assert.Equal(diamonds + 20, GameStart.Diamonds());
        Assert.Equal(0, bp.GetPropsCount(1250));
        GameEntity.UICtrl.CloseAllWindow();
    }

    public class SavedCounter : IBaseData
    {
        public int count;
        /// <summary>
        /// A store that creates the counter fresh starts it at 1.
        /// </summary>
        public override void OnCreate() => count = 1;
        public override string GetSaveKey() => nameof(SavedCounter);
    }

    [Fact]
    public void TheSaveStoreReadsItsTypesBackThroughPlayerPrefsAndATestArchiveSlotRestoresThem()
    {
        // The game's store (DataCtrl gave it the PlayerPrefs adapter), given a type.
        var store = BaseEntity.DataSaveCtrl;
        // Registers the counter type with the store. The value 7 is saved, and a test archive
        // named "seven" takes a copy of it in the newest slot.
        store.SetSaveDataTypes(new[] { typeof(SavedCounter) });
        store.GetData<SavedCounter>().count = 7;
        store.SaveAllDatas();
        BaseEntity.TestArchiveCtrl.AddArchive("seven");
        int slot = BaseEntity.TestArchiveCtrl.GetAllArchiveIDs().Last();

        store.GetData<SavedCounter>().count = 9;
        store.SaveAllDatas();
        // Registering types again, this time with none, must read 9 back, the last saved value.
        store.SetSaveDataTypes(new Type[0]);
        Assert.Equal(9, store.GetData<SavedCounter>().count);

        // Using the archive slot and registering again must bring back 7 and the slot's name.
        BaseEntity.TestArchiveCtrl.UseArchive(slot);
        store.SetSaveDataTypes(new Type[0]);
        Assert.Equal(7, store.GetData<SavedCounter>().count);
        Assert.Equal("seven", BaseEntity.TestArchiveCtrl.GetArchiveName(slot));
    }

    [Fact]
    public void ARepeatPausesWithItsTimeRateTheServerClockFiresItsDayAndWeekAndRemainingTimesRead()
    {
        int fired = 0;
        // The rate "Repeat" stays from an earlier run of the same game, so it is added only when
        // it is missing.
        if (!BaseEntity.TimeRateCtrl.IsExistTimeRate("Repeat")) BaseEntity.TimeRateCtrl.AddTimeRate("Repeat", TimeDefineType.Default, 1);
        GameEntity.TimerCtrl.AddTimer("Repeat", 0.2f, 3, () => fired++, "Repeat");
        StartedGame.Wait(0.5f);
        // A timer with an interval of 0.2 and a count of 3 fires at 0.2 and at 0.4, which makes 2
        // after 0.5.
        Assert.Equal(2, fired);
        // A rate of 0 stops the timer: it still shows 2 after another 0.5. At rate 1 the third
        // call comes, and the count of 3 allows no fourth.
        BaseEntity.TimeRateCtrl.ChangeTimeRate("Repeat", 0);
        StartedGame.Wait(0.5f);
        Assert.Equal(2, fired);
        BaseEntity.TimeRateCtrl.ChangeTimeRate("Repeat", 1);
        StartedGame.Wait(0.6f);
        Assert.Equal(3, fired);

        // The server clock two seconds before a Monday (UTC): its day and week change follow.
        var clock = GameEntity.DateTimeServer;
        // The search starts at tomorrow, so on a Monday it finds the Monday a week later. The
        // midnight found is always at least a day ahead.
        var monday = DateTime.UtcNow.Date.AddDays(1);
        while (monday.DayOfWeek != DayOfWeek.Monday) monday = monday.AddDays(1);
        var changes = new System.Collections.Generic.List<string>();
        void Day(BaseEventArgs a) => changes.Add("day");
        void Week(BaseEventArgs a) => changes.Add("week");
        GameEntity.EventCtrl.AddListener("DateTimeServer_Day_Change", Day);
        GameEntity.EventCtrl.AddListener("DateTimeServer_Week_Change", Week);
        try
        {
            // The server clock is set two seconds before that Monday's midnight in UTC.
            clock.UpdateServerTime((long)(monday - DateTime.UnixEpoch).TotalSeconds - 2);
            Assert.Equal("2s", clock.GetRemainingTimeString(clock.TimeStamp + 2));
            // 90 000 s make 25 h, which reads "1d 1h".
            Assert.Equal("1d 1h", clock.GetRemainingTimeString(clock.TimeStamp + 90000));
            // Within 6 time units midnight passes, and the day change must come before the week
            // change.
            Assert.True(GameStart.RunUntil(() => changes.Count == 2, 6));
            Assert.Equal(new[] { "day", "week" }, changes);
        }
        finally
        {
            // Puts the server clock back to now and removes both listeners, whatever happened
            // above.
            clock.UpdateServerTime(DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            GameEntity.EventCtrl.RemoveListener("DateTimeServer_Day_Change", Day);
            GameEntity.EventCtrl.RemoveListener("DateTimeServer_Week_Change", Week);
        }
    }

    [Fact]
    public void APooledObjectIsReusedAfterItsReleaseThePoolClearsOnSceneLoadAndEventArgsReturnToTheirPool()
    {
        var pools = BaseEntity.GameObjectPool;
        // A pool of at most 2 objects that gives null when full, cleared on a scene load.
        pools.AddNewPool("Pooled", "Assets/ResBundles/Prefabs/PooledItem.prefab", 2, PoolIsFullGetStrategy.ReturnNull, PoolAutoClearType.DestroyOnLoadNewScene);
        var first = Await(pools.Get("Pooled"));
        Assert.NotSame(first, Await(pools.Get("Pooled")));
        // The third Get finds both objects in use and answers null. A released object is handed
        // out again, as the same instance.
        Assert.Null(Await(pools.Get("Pooled")));
        pools.Release(first);
        Assert.Same(first, Await(pools.Get("Pooled")));
        // What a scene load runs.
        pools.AutoClearOnLoadScene();
        StartedGame.Wait(0.1f);
        // Compared with == rather than Assert.Null, because a destroyed Unity object equals null
        // while the reference itself is still set.
        Assert.True(first == null);

        // Args in use while their event runs are not handed out again; afterwards they are.
        EventArgsOne<int> inner = null;
        void Listener(BaseEventArgs a) => inner = EventArgsPool.Args1("Pooled_Inner", 2);
        GameEntity.EventCtrl.AddListener("Pooled", Listener);
        // Args fetched inside the listener, while outer is still in use, must be a different
        // object. Once the trigger has returned, the next Args1 gives outer again.
        var outer = EventArgsPool.Args1("Pooled", 1);
        GameEntity.EventCtrl.TriggerEvent(outer);
        GameEntity.EventCtrl.RemoveListener("Pooled", Listener);
        Assert.NotSame(outer, inner);
        Assert.Same(outer, EventArgsPool.Args1("Pooled", 3));
    }

    [Fact]
    public void TheBundleCheckFindsNothingToDownloadAndTheDownloadFinishes()
    {
        bool finished = false;
        // Downloads the bundle group "Main". An error callback fails the test, and the finish
        // callback must be called within 2 time units.
        BaseEntity.DownloadCtrl.StartDownLoad(new System.Collections.Generic.Dictionary<string, bool> { ["Main"] = true }, null,
            new DownloadActionGroup { OnDownloadFinish = () => finished = true, OnDownloadError = () => Assert.Fail("cancelled") });
        Assert.True(GameStart.RunUntil(() => finished, 2));
    }
}
