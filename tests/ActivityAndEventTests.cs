using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using ET;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

/// <summary>Activity terrains, the activity pass and the seasonal events, on the started game. An event is switched
/// on as a try does: its window goes into the server stand-in's calendar, the game fetches the calendar again and
/// the event's controller starts as at the start.</summary>
[Collection("EngineLoop")]
public class ActivityAndEventTests
{
    public ActivityAndEventTests(StartedGame game) => Assert.True(game.Started);

    static void Await<T>(ETTask<T> task)
    {
        async ETTask Run() => await task;
        Await(Run());
    }

    static void Await(ETTask task)
    {
        bool done = false;
        async ETTask Run() { await task; done = true; }
        Run().Coroutine();
        Assert.True(GameStart.RunUntil(() => done, 10));
    }

    /// <summary>Puts activities into the server's calendar for the action, fetching it before and after.</summary>
    static void WithCalendar(string activitiesJson, Action action)
    {
        var data = typeof(GameServer.Server).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameStart.Server);
        var list = (IList)data.GetType().GetField("Activities").GetValue(data);
        int count = list.Count;
        try
        {
            JsonConvert.PopulateObject("{\"activities\":" + activitiesJson + "}", data);
            Await(GameEntity.Activity.GetAllActivityInfo());
            action();
        }
        finally
        {
            while (list.Count > count) list.RemoveAt(count);
        }
    }

    static string Open(int id) =>
        $"{{\"id\":{id},\"start\":\"{DateTime.UtcNow.AddDays(-1):O}\",\"end\":\"{DateTime.UtcNow.AddDays(9):O}\",\"showEndAt\":\"{DateTime.UtcNow.AddDays(12):O}\"}}";

    static void Unlock(SystemIDEnum id) => GameEntity.DataCtrl.SystemStatus.AddSystemToUnlockSet(id);

    [Fact]
    public void J8_ACollectionAppearsAtACounterInPlayAndItsTapAddsPassExp()
    {
        // the terrain tab, without the windows (the start's offline income, story pages, the block window left after a return from the activity terrain) that would hold a tap on the terrain back
        StartedGame.Home();
        if (GameEntity.Story.IsPlayingStory) GameEntity.Story.EndStory(GameEntity.Terrain.CurrentTerrainId);
        // the sword bench built (its box hires the staff) and at its top level, where its tasks lead
        var device = GameEntity.Device.Devices[0];
        TerrainJobsTests.BuildDevice(device);
        device.UpgradeToMax();
        WithCalendar("[" + Open(6).TrimEnd('}') + ",\"ext\":{\"passportId\":1}}]", () =>
        {
            Unlock(SystemIDEnum.ActivityPass);
            GameEntity.ActivityPass.InitCtrl();
            // end rewards that an earlier season change left would stop the collections (IsGenerable)
            GameEntity.DataCtrl.ActivityPass.SetActivityEndRewardMap(null);
            GameEntity.DataCtrl.ActivityPass.ClearCollection();
            GameEntity.DataCtrl.ActivityPass.ResetTodayCollectionCount();
            // the supervisors' upgrade props at their limit, made as the supervisors make them on the counters after the first (a counter holds a prop or a collection)
            GameEntity.Supervisor.ClearUpgradeProp();
            foreach (var counter in GameEntity.Device.Counters.Where(c => c.counterId != 0).Take((int)SupervisorConfigHelper.UpgradePropLimit))
                Await(StoreAndSupervisorTests.CreateUpgradeProp(counter, 1.0));
            Assert.True(GameEntity.ActivityPass.IsGenerable, $"exp {GameEntity.DataCtrl.ActivityPass.AllExp}, state {GameEntity.ActivityPass.State}");
            // customers order at the counter and the sword bench drops a collection at the free counter
            bool appeared = GameStart.RunUntil(() => GameEntity.ActivityPass.CollectionDict.Count > 0, 120);
            string counters = string.Join("; ", GameEntity.Device.Counters.Select(c => $"{c.counterId}: prop {GameEntity.DataCtrl.Supervisor.ContainsUpgradeProp(c.counterId)}"));
            GameEntity.Supervisor.ClearUpgradeProp();
            Assert.True(appeared, counters);
            var collection = GameEntity.ActivityPass.CollectionDict.Values.First();
            StartedGame.Wait(1);
            StartedGame.ClosePopUps();
            int exp = GameEntity.DataCtrl.ActivityPass.AllExp;
            StartedGame.TapUncovered(collection);
            Assert.False(GameEntity.ActivityPass.CollectionDict.ContainsValue(collection), $"at {collection.transform.position}, open {string.Join(",", GameStart.OpenWindows())}");
            Assert.True(GameEntity.DataCtrl.ActivityPass.AllExp > exp);
        });
    }

    [Fact]
    public void J8_ActivityPassLevelRewardClaimsOnceAndVipIsUnpaid()
    {
        var pass = GameEntity.DataCtrl.ActivityPass;
        Assert.Equal(1, pass.CurPassId);
        GameEntity.ActivityPass.AddPassExp(15);
        Assert.True(pass.CurrentLevel >= 2);
        double diamonds = GameStart.Diamonds();
        bool claimed = pass.IsNormalGetReward(1);
        GameEntity.ActivityPass.GetPassRewardByLevel(1, Vector3.zero);
        GameEntity.ActivityPass.GetPassRewardByLevel(1, Vector3.zero);
        StartedGame.Wait(3);
        Assert.True(pass.IsNormalGetReward(1));
        Assert.Equal(diamonds + (claimed ? 0 : 10), GameStart.Diamonds());

        GameEntity.Store.Buy(StoreProductEnum.ws_activitypass_pass);
        StartedGame.Wait(1);
        Assert.False(pass.IsVip);
    }

    [Fact]
    public void J8_ActivityPassEndRewardsClaimOnceAndTheCloseMetAgainOffersNoMore()
    {
        StartedGame.Home();
        Unlock(SystemIDEnum.ActivityPass);
        // level 2 or more, whose level rewards are unclaimed (the level test claims level 1 only)
        if (GameEntity.DataCtrl.ActivityPass.CurrentLevel < 2) GameEntity.ActivityPass.AddPassExp(15);
        // season 1's pass closed yesterday, in its cool-down: the server's entry before the shipped one
        string closed = $"[{{\"id\":6,\"season\":1,\"start\":\"2024-12-01T00:00:00Z\",\"end\":\"{DateTime.UtcNow.AddDays(-1):O}\",\"cdEndAt\":\"{DateTime.UtcNow.AddDays(9):O}\",\"ext\":{{\"passportId\":1}}}}]";
        var entry = GameEntity.UICtrl.GetOpenWindow<MainWindow>().transform.Find("Panel/RightBottom/ui#UIMainActivePassItem");
        try
        {
            WithCalendar(closed, () =>
            {
                GameEntity.ActivityPass.InitCtrl();
                Assert.True(GameEntity.ActivityPass.HaveRewardCanGet);
                StartedGame.Tap(entry.Find("Btn"));
                StartedGame.Wait(1);
                Assert.False(GameEntity.ActivityPass.HaveRewardCanGet);
            });
            // the pass open under the shipped calendar, then its close met again, as the next start meets it
            Await(GameEntity.Activity.GetAllActivityInfo());
            GameEntity.ActivityPass.InitCtrl();
            WithCalendar(closed, () =>
            {
                GameEntity.ActivityPass.InitCtrl();
                Assert.False(GameEntity.ActivityPass.HaveRewardCanGet);
                Assert.False(entry.gameObject.activeSelf);
            });
        }
        finally
        {
            Await(GameEntity.Activity.GetAllActivityInfo());
            GameEntity.ActivityPass.InitCtrl();
            StartedGame.ClosePopUps();
        }
    }

    [Fact]
    public void K1_HallowmasCandyDrawGrantsByTheTableAndTenDrawsWantTenCandies() => OnHallowmasPage(UIHallowmasPageEnum.Lottery, window =>
    {
        // one candy: candies an earlier test got (the ad pack) are spent first
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Candies, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Candies, true));
        GameEntity.BackpackCtrl.AddProps((int)PropsIdEnum.Candies, 1);
        int draws = GameEntity.DataCtrl.Hallowmas.TotalDrawTimes;
        double coins = GameStart.Coins(), diamonds = GameStart.Diamonds();
        StartedGame.Tap(window, "DrawOnce");
        StartedGame.Wait(6);
        Assert.Equal(draws + 1, GameEntity.DataCtrl.Hallowmas.TotalDrawTimes);
        Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Candies, true));
        // one of the table's prizes: 5 or 50 diamonds, or 100 coins (coins also come in from sales meanwhile)
        Assert.Contains(GameStart.Diamonds() - diamonds, new[] { 0d, 5d, 50d });
        Assert.True(GameStart.Diamonds() > diamonds || GameStart.Coins() >= coins + 100);

        StartedGame.Tap(window, "DrawTenTimes");
        StartedGame.Wait(0.5f);
        Assert.NotNull(GameEntity.UICtrl.GetOpenWindow<UICommonNotification>());
        Assert.Equal(draws + 1, GameEntity.DataCtrl.Hallowmas.TotalDrawTimes);
    });

    /// <summary>The Hallowmas window opened on a page for the action, and closed after it with the boxes it opened.</summary>
    static void OnHallowmasPage(UIHallowmasPageEnum page, Action<UIHallowmasWindow> action)
    {
        Unlock(SystemIDEnum.Hallowmas);
        UIHallowmasWindow window = null;
        GameEntity.UICtrl.OpenWindow<UIHallowmasWindow>(win => { window = win; win.InitView(page); });
        try
        {
            StartedGame.Wait(1);
            action(window);
        }
        finally
        {
            GameEntity.UICtrl.CloseWindow<UICommonNotification>();
            GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
            GameEntity.UICtrl.CloseWindow<UIHallowmasWindow>();
        }
    }

    [Fact]
    public void K3_BlackFridayFreeTicketClaimsOnce()
    {
        WithCalendar("[" + Open(8) + "]", () =>
        {
            GameEntity.BlackFriday.InitCtrl();
            Assert.Equal(BlackFridayState.Open, GameEntity.BlackFriday.CurrentState);
            double diamonds = GameStart.Diamonds();
            GameEntity.BlackFriday.GetFreeTicket();
            StartedGame.Wait(2);
            Assert.Equal(diamonds + 20, GameStart.Diamonds());
            Assert.False(GameEntity.BlackFriday.CanGetFreeTicket());
            GameEntity.BlackFriday.GetFreeTicket();
            StartedGame.Wait(2);
            Assert.Equal(diamonds + 20, GameStart.Diamonds());
            GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        });
    }

    [Fact]
    public void J1_ActivityTerrainEntersAndGoesBackAndItsMilestoneScoreRaisesThePhase()
    {
        Unlock(SystemIDEnum.ActivityTerrain);
        int terrain = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
        Assert.Equal(101, terrain);
        try
        {
            GameEntity.GameSceneCtrl.EnterTerrain(terrain);
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIActMainWindow>(), 20));
            Assert.True(GameEntity.DataCtrl.TerrainData.IsInActivityScene);
            int phase = GameEntity.ActivityTerrain.GetCurPhase();
            double score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore;
            GameEntity.ActivityTerrain.AddMilestoneScore(ActTerrMilestoneCfgHelper.GetTargetScoreByPhase(phase) - score);
            Assert.Equal(phase + 1, GameEntity.ActivityTerrain.GetCurPhase());
            Assert.True(GameStart.RunUntil(() => !GameEntity.UICtrl.HasOpen<UICommonBlockWindow>(), 20));
        }
        finally
        {
            GameEntity.GameSceneCtrl.BackToCurMainTerrain();
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<MainWindow>(), 20));
        }
        Assert.False(GameEntity.DataCtrl.TerrainData.IsInActivityScene);
    }

    [Fact]
    public void J1_CustomersPayInTheActivityTerrainAndTheirPaymentsRaiseTheMilestoneScore()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            // devices 1001 and 1002, built as their build buttons do: 1001 draws the customers, the courier carries
            // 1002's harvest to them, and each pays its price into the milestone score at the dragon
            foreach (var id in new[] { 1001, 1002 })
            {
                var device = GameEntity.Device.GetDeviceById(id);
                if (device.Lvl > 0) continue;
                GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(101, id, 1);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", id));
                device.Build();
            }
            var autonomy = GameEntity.Device.GetDeviceById(1002).GetModule<AutonomyModule>();
            double score = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore, price = GameEntity.Device.GetDeviceById(1002).Profit;
            // the bar's Harvest button, each time its round is done
            for (int i = 0; i < 40 && GameEntity.DataCtrl.ActivityTerrain.MilestoneScore == score; i++)
            {
                GameStart.RunUntil(() => autonomy.CanProduce && autonomy.IsProduceCompleted, 10);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnClickHarvest", 1002));
                StartedGame.Wait(2);
            }
            double paid = GameEntity.DataCtrl.ActivityTerrain.MilestoneScore - score;
            Assert.True(paid > 0);
            // a payment is the harvested product's price, 1002's profit a harvest (a product left waiting adds one more)
            Assert.Equal(0, paid % price);
        });
    }

    [Fact]
    public void J6_GrowthPackIsUnpaidAndWithoutItTheRewardsAreRefused()
    {
        Assert.False(GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack);
        double diamonds = GameStart.Diamonds();
        GameEntity.Store.Buy(StoreProductEnum.ws_growthpack_1);
        StartedGame.Wait(1);
        GameEntity.ActGrowthPack.GetAllAvailableGrowthPackRewards();
        Assert.False(GameEntity.DataCtrl.ActivityTerrain.IsBuyGrowthPack);
        Assert.Equal(diamonds, GameStart.Diamonds());
    }

    [Fact]
    public void J9_TheStarStoreExchangesSprintCoinsUpToItsCost()
    {
        Assert.True(GameEntity.SprintActCtrl.TryGetSprintAct(ActivityIdEnum.SprintAct_Active, out var act));
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.SprintActToken1, 10 - GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SprintActToken1));
        double diamonds = GameStart.Diamonds();
        Assert.True(GameEntity.SprintActCtrl.TryConvertSprintActProp(act, 1));
        Assert.Equal(diamonds + 50, GameStart.Diamonds());
        Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SprintActToken1));
        Assert.False(GameEntity.SprintActCtrl.TryConvertSprintActProp(act, 1));
        Assert.Equal(diamonds + 50, GameStart.Diamonds());
    }

    [Fact]
    public void K2_ThanksgivingTenDrawsSpendTenWheatAndTheTotalRewardClaimsOnce()
    {
        Unlock(SystemIDEnum.Thanksgiving);
        UIThanksgivingWindow window = null;
        GameEntity.UICtrl.OpenWindow<UIThanksgivingWindow>(win => { window = win; win.InitView(UIThanksgivingPageEnum.Lottery); });
        try
        {
            StartedGame.Wait(1);
            var data = GameEntity.DataCtrl.Thanksgiving;
            GameEntity.BackpackCtrl.AddProps((int)PropsIdEnum.Wheat, 10 - GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Wheat, true));
            int draws = data.TotalDrawTimes;
            StartedGame.Tap(window, "DrawTenTimes");
            StartedGame.Wait(8);
            Assert.Equal(draws + 10, data.TotalDrawTimes);
            Assert.True(GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Wheat, true) < 10);
            bool claimed = data.GetTotalRewardState(1);
            double diamonds = GameStart.Diamonds();
            if (!claimed) StartedGame.Tap(window, "CanReceiveBackground");
            StartedGame.Wait(2);
            Assert.True(data.GetTotalRewardState(1));
            Assert.Equal(diamonds + (claimed ? 0 : 10), GameStart.Diamonds());
        }
        finally
        {
            GameEntity.UICtrl.CloseWindow<UIThanksgivingWindow>();
        }

        // at a start while the event is open, the main screen's entry counts down to its end in the player's language
        var ctrl = GameEntity.Thanksgiving;
        var countdown = GameEntity.UICtrl.GetOpenWindow<MainWindow>().transform.Find("Panel/LeftTop/ui#UIMainThanksgivingItem/#/imgCountDownBg/txtCountDown").GetComponent<MyText>();
        try
        {
            WithCalendar("[" + Open(7) + "]", () =>
            {
                typeof(ThanksgivingCtrl).GetField("m_isInit", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ctrl, false);
                ctrl.InitCtrl();
                Assert.Equal(ThanksgivingState.Open, ctrl.State);
                Assert.Equal(GameEntity.DateTimeServer.GetRemainingTimeString(ctrl.ActivityEndTime), countdown.text);
                // and so does the event window's countdown, for a German player too
                var language = GameEntity.LanguageCtrl.CurrentLanguage;
                GameEntity.LanguageCtrl.CurrentLanguage = Language.German;
                try
                {
                    GameEntity.UICtrl.OpenWindow<UIThanksgivingWindow>(win => window = win);
                    StartedGame.Wait(1);
                    var text = window.transform.GetComponentsInChildren<MyText>(true).First(t => t.name == "txtCountDown").text;
                    Assert.Contains(GameEntity.DateTimeServer.GetRemainingTimeString(ctrl.ActivityEndTime), text);
                }
                finally
                {
                    GameEntity.UICtrl.CloseWindow<UIThanksgivingWindow>();
                    GameEntity.LanguageCtrl.CurrentLanguage = language;
                }
            });
        }
        finally
        {
            Await(GameEntity.Activity.GetAllActivityInfo());
            typeof(ThanksgivingCtrl).GetProperty("State").SetValue(ctrl, ThanksgivingState.None);
        }
    }

    [Fact]
    public void K2_ThanksgivingWheelStopsOnTheCellTheReopenedLotteryShows()
    {
        Unlock(SystemIDEnum.Thanksgiving);
        UIThanksgivingWindow window = null;
        void Open() => GameEntity.UICtrl.OpenWindow<UIThanksgivingWindow>(win => { window = win; win.InitView(UIThanksgivingPageEnum.Lottery); });
        Transform Wheel() => window.transform.GetComponentsInChildren<Transform>().First(t => t.name == "ImgInternal");
        Open();
        try
        {
            StartedGame.Wait(1);
            GameEntity.BackpackCtrl.AddProps((int)PropsIdEnum.Wheat, 1);
            StartedGame.Tap(window, "DrawOnce");
            StartedGame.Wait(7);
            float stopped = Wheel().localEulerAngles.z;
            // opened again, the lottery sets its wheel on the drawn prize's cell, where the spin stopped
            StartedGame.Tap(window, "btnClose");
            StartedGame.Wait(1);
            Open();
            StartedGame.Wait(1);
            Assert.InRange(Mathf.Abs(Mathf.DeltaAngle(stopped, Wheel().localEulerAngles.z)), 0f, 1.5f);
        }
        finally
        {
            GameEntity.UICtrl.CloseWindow<UIThanksgivingWindow>();
        }
    }

    [Fact]
    public void K5_NewYearPassLevelBoughtWithDiamondsAndItsRewardClaimsOnce()
    {
        var data = GameEntity.DataCtrl.NewYear;
        int level = GameEntity.NewYear.GetCurrentLevel();
        int need = GameEntity.NewYear.GetNextPassLvNeedExp();
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, need * 2);
        double diamonds = GameStart.Diamonds();
        Assert.True(GameEntity.NewYear.TryBuyPassExp());
        Assert.Equal(diamonds - need * 2, GameStart.Diamonds());
        Assert.Equal(level + 1, GameEntity.NewYear.GetCurrentLevel());
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, GameStart.Diamonds());
        Assert.False(GameEntity.NewYear.TryBuyPassExp());
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, diamonds);

        // the event window's role animation timer goes with the window when the game releases it
        GameEntity.UICtrl.OpenWindow<UINewYearWindow>();
        Assert.True(GameStart.RunUntil(() => GameEntity.TimerCtrl.ExistTimer("UINewYearWindowRoleSpine"), 5));
        GameEntity.UICtrl.CloseWindow<UINewYearWindow>();
        GameEntity.UICtrl.DestoryWindow<UINewYearWindow>();
        StartedGame.Wait(0.5f);
        Assert.False(GameEntity.TimerCtrl.ExistTimer("UINewYearWindowRoleSpine"));
    }

    [Fact]
    public void K5_NewYearEndRewardsBankedAtTheCloseAreStillThereAtTheNextStart()
    {
        string closed = $"{{\"id\":12,\"start\":\"{DateTime.UtcNow.AddDays(-12):O}\",\"end\":\"{DateTime.UtcNow.AddDays(-4):O}\",\"showEndAt\":\"{DateTime.UtcNow.AddDays(-1):O}\",\"cdEndAt\":\"{DateTime.UtcNow.AddDays(9):O}\"}}";
        var data = GameEntity.DataCtrl.NewYear;
        // each start makes its controller anew on the same save
        var firstStart = new GameObject("NewYearFirstStart").AddComponent<NewYearCtrl>();
        var nextStart = new GameObject("NewYearNextStart").AddComponent<NewYearCtrl>();
        try
        {
            WithCalendar("[" + closed + "]", () =>
            {
                GameEntity.NewYear.AddAllExp(NewYearConfigHelper.GetPassMaxExp());
                firstStart.InitCtrl();                   // the close banks the pass's levels and wipes the pass
                int banked = data.GetActivityEndRewardCount(2);
                Assert.True(banked > 10);                // Data_NewYearPass: levels 1 and 3 give 10 + 30 diamonds
                nextStart.InitCtrl();
                Assert.Equal(banked, data.GetActivityEndRewardCount(2));
                double diamonds = GameStart.Diamonds();
                nextStart.GetActivityEndReward();
                Assert.Equal(diamonds + banked, GameStart.Diamonds());
            });
        }
        finally
        {
            GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
            UnityEngine.Object.Destroy(firstStart.gameObject);
            UnityEngine.Object.Destroy(nextStart.gameObject);
            Await(GameEntity.Activity.GetAllActivityInfo());
        }
    }

    [Fact]
    public void K5_NewYearOpensAtItsStartWhileTheGameRunsFromBefore()
    {
        string soon = $"{{\"id\":12,\"start\":\"{DateTime.UtcNow.AddSeconds(3):O}\",\"end\":\"{DateTime.UtcNow.AddDays(9):O}\",\"showEndAt\":\"{DateTime.UtcNow.AddDays(12):O}\"}}";
        try
        {
            WithCalendar("[" + soon + "]", () =>
            {
                GameEntity.NewYear.InitCtrl();
                Assert.Equal(NewYearState.None, GameEntity.NewYear.State);
                Assert.True(GameStart.RunUntil(() => GameEntity.NewYear.State == NewYearState.Open, 10));
            });
        }
        finally
        {
            Await(GameEntity.Activity.GetAllActivityInfo());
            GameEntity.NewYear.InitCtrl();
        }
    }

    [Fact]
    public void K6_ValentineRosesCommitAndThePersonalRewardClaimsOnce()
    {
        WithCalendar("[" + Open(13) + "]", () =>
        {
            GameEntity.ValentinesDay.InitCtrl();
            var data = GameEntity.DataCtrl.ValentinesDay;
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.ValentinesDayRose, 5);
            int before = data.PersonalRoseCount;
            GameEntity.ValentinesDay.CommitPersonalCandies(5);
            Assert.Equal(before + 5, data.PersonalRoseCount);
            Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.ValentinesDayRose, true));
            bool claimed = data.IsPersonalRewardGet(1);
            double diamonds = GameStart.Diamonds();
            GameEntity.ValentinesDay.GetPersonalReward(1, Vector3.zero);
            GameEntity.ValentinesDay.GetPersonalReward(1, Vector3.zero);
            StartedGame.Wait(2);
            Assert.Equal(diamonds + (claimed ? 0 : 10), GameStart.Diamonds());
        });
    }

    [Fact]
    public void K7_AnniversaryTokenPackTakesDiamondsAndGivesTokens()
    {
        double tokens = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.BirthdayOneSubmitToken, true);
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 20);
        double diamonds = GameStart.Diamonds();
        GameEntity.Store.Buy(StoreProductEnum.ws_birthdayone_token_diamondpack_1);
        StartedGame.Wait(2);
        Assert.Equal(diamonds - 20, GameStart.Diamonds());
        Assert.Equal(tokens + 10, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.BirthdayOneSubmitToken, true));
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
    }

    [Fact]
    public void K7_ANewAnniversarySeasonStartsItsPassAfreshWhileTheLastBundleWaits()
    {
        var data = GameEntity.DataCtrl.BirthdayOne;
        string season = Open(14).TrimEnd('}') + ",\"season\":";
        try
        {
            // Season 1: a pass reward claimed, and the bundle left from before it not yet claimed.
            WithCalendar("[" + season + "1}]", () => GameEntity.BirthdayOne.InitCtrl());
            data.AllExp = 50;
            data.AddClaimedCommonRewardId(1);
            data.SetTotalReward(1, 5);
            // Season 2 begins: its pass starts from nothing, and the waiting bundle stays to be claimed.
            WithCalendar("[" + season + "2}]", () => GameEntity.BirthdayOne.InitCtrl());
            Assert.Equal(2, data.CurrentSeasonId);
            Assert.Equal(0, data.AllExp);
            Assert.False(data.HasClaimedCommonReward(1));
            Assert.Equal(5, data.GetTotalRewardCountById(1));
        }
        finally
        {
            data.ClearTotalRewardData();
        }
    }

    [Fact]
    public void K8_AnEggSmashFromTheSpinPanelSpendsAMalletCountsASpinAndGrantsByTheTable()
    {
        Unlock(SystemIDEnum.Easter);
        WithCalendar("[" + Open(15) + "]", () =>
        {
            GameEntity.Easter.InitCtrl();
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.EasterMallet, 1);
            double mallets = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.EasterMallet, true), diamonds = GameStart.Diamonds(), coins = GameStart.Coins();
            int spins = GameEntity.Easter.GetTotalDrawTimes();
            GameEntity.UICtrl.OpenWindow<UIEasterPassWindow>();
            StartedGame.Wait(1);
            var window = GameEntity.UICtrl.GetOpenWindow<UIEasterPassWindow>();
            window.SetTab(UIEasterPassWindow.TabType.Spin);
            StartedGame.Wait(3);                 // ten eggs and hammers (the view's EggsArea slots)
            StartedGame.Tap(window, "BtnOneKill");
            StartedGame.Wait(3);                 // the hammer's "hit" → the egg's reward
            Assert.Equal(mallets - 1, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.EasterMallet, true));
            Assert.Equal(spins + 1, GameEntity.Easter.GetTotalDrawTimes());
            Assert.True(GameStart.Diamonds() > diamonds || GameStart.Coins() >= coins + 100);   // Data_EasterSpin: diamonds or 100 coins
            GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
            GameEntity.UICtrl.CloseWindow(window);
        });
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void K1_HallowmasAdPackGrantsTenCandiesOnce() => OnHallowmasPage(UIHallowmasPageEnum.Pack, window =>
    {
        bool bought = !GameEntity.DataCtrl.Hallowmas.HaveBuyTime(StoreProductEnum.ws_hallowmas_adpack_1);
        double candies = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Candies, true);
        if (!bought) StartedGame.Tap(window, "btnAD");
        StartedGame.Wait(8);
        Assert.Equal(candies + (bought ? 0 : 10), GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Candies, true));
        Assert.False(GameEntity.DataCtrl.Hallowmas.HaveBuyTime(StoreProductEnum.ws_hallowmas_adpack_1));
    });

    [Fact]
    public void K4_ChristmasLotteryDrawOnceSpendsOneSockAndPaysOnePrize()
    {
        WithCalendar("[" + Open(9) + "]", () =>
        {
            Unlock(SystemIDEnum.Christmas);
            GameEntity.Christmas.InitCtrl();
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Sock, 1);
            GameEntity.UICtrl.OpenWindow<UIChristmasWindow>();
            StartedGame.Wait(0.5f);
            GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Christmas_TabChanged", (int)UIChristmasPageEnum.Lottery));
            StartedGame.Wait(0.5f);
            var window = GameEntity.UICtrl.GetOpenWindow<UIChristmasWindow>();
            double socks = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Sock), coins = GameStart.Coins(), diamonds = GameStart.Diamonds();
            int draws = GameEntity.DataCtrl.Christmas.TotalDrawTimes;
            StartedGame.Tap(window, "DrawOnce");
            StartedGame.Wait(6);   // the spin, the reels' stop and a special's glow
            Assert.Equal(socks - 1, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Sock));
            Assert.Equal(draws + 1, GameEntity.DataCtrl.Christmas.TotalDrawTimes);
            // exactly one of the table's prizes: 5 or 50 diamonds, or 100 coins (coins also come in from sales meanwhile)
            double gained = GameStart.Diamonds() - diamonds;
            Assert.True(gained == 5 || gained == 50 || (gained == 0 && GameStart.Coins() >= coins + 100), $"diamonds +{gained}");
            GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
            GameEntity.UICtrl.CloseWindow(window);
        });
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void K9_MothersDayFreePackGrantsOnce()
    {
        double flowers = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.MothersDayCarnation, true);
        bool canBuy = GameEntity.MothersDay.CanBuyPack(StoreProductEnum.ws_mothersday_freepack_1);
        GameEntity.Store.Buy(StoreProductEnum.ws_mothersday_freepack_1);
        StartedGame.Wait(2);
        Assert.Equal(flowers + (canBuy ? 5 : 0), GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.MothersDayCarnation, true));
        Assert.False(GameEntity.MothersDay.CanBuyPack(StoreProductEnum.ws_mothersday_freepack_1));
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
    }

    [Fact]
    public void K4_ChristmasTreeCandiesCommitAndThePersonalRewardClaimsOnceWhenReached()
    {
        var data = GameEntity.DataCtrl.Christmas;
        double diamonds = GameStart.Diamonds();
        bool claimed = data.IsPersonalRewardGet(1);
        if (data.PersonalCandiesNum < 5 && !claimed)
        {
            GameEntity.Christmas.GetPersonalReward(1, Vector3.zero);
            Assert.False(data.IsPersonalRewardGet(1));
        }
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.ChristmasCandies, 5);
        double before = data.PersonalCandiesNum;
        GameEntity.Christmas.CommitPersonalCandies(5);
        Assert.Equal(before + 5, data.PersonalCandiesNum);
        GameEntity.Christmas.GetPersonalReward(1, Vector3.zero);
        GameEntity.Christmas.GetPersonalReward(1, Vector3.zero);
        StartedGame.Wait(2);
        Assert.True(data.IsPersonalRewardGet(1));
        Assert.Equal(diamonds + (claimed ? 0 : 10), GameStart.Diamonds());
    }

    static void TapAt(UIWindow window, string path) => StartedGame.Tap(window.transform.Find(path));

    [Fact]
    public void J3_ASpinSpendsADrawCoinAndGrantsAPrizeAndWithoutCoinsItIsRefused()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            UnityEngine.Object.FindAnyObjectByType<SlotMachineClicker>().OnClick();
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UISlotMachine_Act1>(), 5));
            StartedGame.Wait(1);
            var window = GameEntity.UICtrl.GetOpenWindow<UISlotMachine_Act1>();
            var data = GameEntity.DataCtrl.SlotMachine;
            GameEntity.BackpackCtrl.AddProps(1102, 1 - GameEntity.BackpackCtrl.GetPropsCount(1102));
            double coins = GameStart.Coins(), diamonds = GameStart.Diamonds(), props = GameEntity.BackpackCtrl.GetPropsCount(1101), pieces = GameEntity.BackpackCtrl.GetPropsCount(1112);
            bool ranking = data.IsRankStart();
            int score = data.GetRankScore();
            TapAt(window, "#content/#btns/BtnStartRaffle#/btn");
            StartedGame.Wait(6);
            Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(1102));
            // the first spin's fixed 100 coins, else one of the table's prizes: 100 coins, 2 upgrade props, 20 diamonds, a piece of manager 1112
            Assert.True(GameStart.Coins() >= coins + 100 || GameEntity.BackpackCtrl.GetPropsCount(1101) == props + 2 || GameStart.Diamonds() == diamonds + 20
                || GameEntity.BackpackCtrl.GetPropsCount(1112) == pieces + 1);
            Assert.Equal(score + (ranking ? 1 : 0), data.GetRankScore());

            diamonds = GameStart.Diamonds();
            TapAt(window, "#content/#btns/BtnStartRaffle#/btn");
            StartedGame.Wait(1);
            Assert.Equal(SlotMachineRewardType.None, GameEntity.SlotMachine.StartRaffle());
            Assert.Equal(score + (ranking ? 1 : 0), data.GetRankScore());
            Assert.Equal(diamonds, GameStart.Diamonds());

            // a single-match prize shows its icon on one reel and two other icons of the machine's 1,2,3 on the rest
            var table = new SlotMachineRewardCfgBase();
            table.rewardDic[SlotMachineRewardType.Manager1Design] = new Data_SlotMachineReward(new[] { "5", "11", "10", "1", "1112", "1", "1" });
            int[] reels = table.GetDesigns(SlotMachineRewardType.Manager1Design);
            Assert.Equal(new[] { 1, 2, 3 }, reels.OrderBy(d => d));
        });
    }

    [Fact]
    public void J2_PiecesUnlockTheManagerAndItsLackingUpgradeIsBoughtWithDiamonds()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            const int manager = 1111;
            var managers = GameEntity.DataCtrl.Manager;
            if (managers.GetManagerLv(manager) == 0) GameEntity.BackpackCtrl.AddProps(manager, 2);
            Assert.Equal(1, managers.GetManagerLv(manager));
            // at level 1 it automates its device 1001 for 50 coins, once
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, 50);
            Assert.Equal(!managers.IsManagerActiveAutomatic(manager), GameEntity.Manager.TryEnableManagerAutomatic(manager));
            Assert.True(managers.IsManagerActiveAutomaticByDeviceId(1001));
            Assert.False(GameEntity.Manager.TryEnableManagerAutomatic(manager));
            GameEntity.BackpackCtrl.AddProps(manager, 2 - GameEntity.BackpackCtrl.GetPropsCount(manager));
            GameEntity.BackpackCtrl.CostProps(1101, GameEntity.BackpackCtrl.GetPropsCount(1101));
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 100);
            double diamonds = GameStart.Diamonds();

            TapAt(GameEntity.UICtrl.GetOpenWindow<UIActBottomWindow>(), "#Bg/UIActMainManagerItem#/Btn");
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIManagerDirectoryWindow>(), 5));
            StartedGame.Wait(0.5f);
            TapAt(GameEntity.UICtrl.GetOpenWindow<UIManagerDirectoryWindow>(), "#BgColor/ScrollRect/Viewport/Content/GameObject(Clone)/BtnBg");
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIManagerDetailWindow>(), 5));
            StartedGame.Wait(0.5f);
            // short of upgrade props: the upgrade is refused and the lack window offers them for diamonds
            TapAt(GameEntity.UICtrl.GetOpenWindow<UIManagerDetailWindow>(), "Bg/BtnNode/BtnUpgrade");
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIManagerUpgradeLackWindow>(), 5));
            Assert.Equal(1, managers.GetManagerLv(manager));
            StartedGame.Wait(0.5f);
            TapAt(GameEntity.UICtrl.GetOpenWindow<UIManagerUpgradeLackWindow>(), "#Bg/#BtnNode/BtnBuy");
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIActTerrIncomeMultipleWindow>(), 5));
            Assert.Equal(2, managers.GetManagerLv(manager));
            Assert.Equal(diamonds - 100, GameStart.Diamonds());
            Assert.Equal(3, ManagerCfgHelper.GetBuffMultuplier(manager, 2));
        });
    }

    [Fact]
    public void J5_ActivityBundlesGoOnSaleByTheClockAndABuyOfTheSecondAsksBillingAndGrantsNothing()
    {
        Unlock(SystemIDEnum.PushPack);
        StartedGame.InTheActivityTerrain(() =>
        {
            GameEntity.ActBundle.CheckSystem();
            var bundles = GameEntity.DataCtrl.ActBundle;
            // the 5-second check of the activity's open hours puts one bundle a round on sale
            Assert.True(GameStart.RunUntil(() => bundles.IsBundleOnSale(1) && bundles.IsBundleOnSale(2), 15));
            double props = GameEntity.BackpackCtrl.GetPropsCount(1101), diamonds = GameStart.Diamonds();
            // billing's answer, as the game reports it
            int Unpaid() => AndroidPlayer.Events.Count(e => e.Contains("\"paytag\":\"ws_actpack_2\",\"status\":\"false\""));
            int unpaid = Unpaid();
            GameEntity.ActBundle.BuyActBunlde(bundles.GetActBundleSellData(2));
            StartedGame.Wait(1.5f);
            Assert.Equal(unpaid + 1, Unpaid());
            Assert.True(bundles.IsBundleOnSale(2));
            Assert.Equal(props, GameEntity.BackpackCtrl.GetPropsCount(1101));
            Assert.Equal(diamonds, GameStart.Diamonds());
        });
    }

    [Fact]
    public void J7_ActivityTerrainPassExpRaisesTheLevelItsRewardClaimsOnceAndVipIsUnpaid()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            var pass = GameEntity.DataCtrl.ActivityPassAct;
            Assert.Equal(101, GameEntity.ActivityPassAct.CurPassId);
            // the automatic device 1002, built as the build button and its box do, makes a collection as it produces
            var device = GameEntity.Device.GetDeviceById(1002);
            if (device.Lvl == 0)
            {
                GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(101, 1002, 1);
                GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", 1002));
                device.Build();
            }
            // a new day's allowance, as the day check resets it (earlier tests may have taken today's)
            pass.ResetTodayCollectionCount();
            int exp = pass.AllExp;
            // a collection on the terrain takes a tap once its drop has landed (its collider is off until then)
            ActivityCollection collection = null;
            Assert.True(GameStart.RunUntil(() => (collection = UnityEngine.Object.FindAnyObjectByType<ActivityCollection>()) != null
                && collection.GetComponent<BoxCollider2D>().enabled, 15));
            // the pop-ups that the terrain opens closed, as a player closes them before a tap on the terrain: the growth packs
            // open when the screen clears (Event_NoWindow), so those are closed in turn
            string[] screen = { "UIActTopWindow", "UIActBottomWindow", "UIActMainWindow", "UIAdBubbleWindow" };
            StartedGame.ClosePopUps(screen);
            StartedGame.ClosePopUps(screen);
            StartedGame.TapUncovered(collection);
            StartedGame.Wait(0.5f);
            Assert.True(pass.AllExp > exp, $"today {pass.TodayCollectionCount}/{pass.CollectionLimit}, open {string.Join(",", GameStart.OpenWindows())}");
            TapAt(GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>(), "Panel/RightBottom/ui#UIActActivePassItem/Btn");
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIActivityPassActWindow>(), 5));
            // the rest of level 1 as further collections would add
            if (pass.CurrentLevel < 2) GameEntity.ActivityPassAct.AddPassExp(10);
            Assert.True(pass.CurrentLevel >= 2);
            bool claimed = pass.IsNormalGetReward(1);
            double diamonds = GameStart.Diamonds();
            GameEntity.ActivityPassAct.GetPassRewardByLevel(1, Vector3.zero);
            GameEntity.ActivityPassAct.GetPassRewardByLevel(1, Vector3.zero);
            StartedGame.Wait(2);
            Assert.True(pass.IsNormalGetReward(1));
            Assert.Equal(diamonds + (claimed ? 0 : 10), GameStart.Diamonds());

            GameEntity.Store.Buy(StoreProductEnum.ws_activitypass_act_pass);
            StartedGame.Wait(1);
            Assert.False(pass.IsVip);
        });
    }

    /// <summary>Device 1001 built as its build button and its box do: terrain 101's own systems (Data_ActTern_SystemStatus) open with it.</summary>
    static void BuildTheFirstDevice() => TerrainJobsTests.BuildDevice(GameEntity.Device.GetDeviceById(1001));

    static readonly string[] ActScreen = { "UIActTopWindow", "UIActBottomWindow", "UIActMainWindow", "UIAdBubbleWindow" };

    /// <summary>A tap on a terrain object, once the pop-ups the terrain opens over it (the rating prompt after a build, the growth
    /// packs when the screen clears) are closed, as a player closes them; true when it opened what it should.</summary>
    static bool TapOnTheTerrain(Component c, Func<bool> opened)
    {
        for (int i = 0; i < 3; i++)
        {
            StartedGame.ClosePopUps(ActScreen);
            StartedGame.TapUncovered(c);
            if (GameStart.RunUntil(opened, 2)) return true;
        }
        return false;
    }

    [Fact]
    public void J10_TheSavingPotShowsWithTheFirstDeviceFillsFromTheSpinsAndItsBuyIsUnpaid()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            var icon = GameEntity.UICtrl.GetOpenWindow<UIActMainWindow>().transform.Find("Panel/RightBottom/ui#UIActSavingPotItem");
            BuildTheFirstDevice();
            Assert.True(GameStart.RunUntil(() => icon.gameObject.activeSelf, 2));

            // a spin's draw coin goes into the pot
            var pot = GameEntity.DataCtrl.SavingPot;
            double limit = SavingPotCfgHelper.GetActSavingUplimit(pot.GetCurActSavingPotLv());
            int saved = pot.GetActAccumulateCount();
            GameEntity.BackpackCtrl.AddProps(1102, 1 - GameEntity.BackpackCtrl.GetPropsCount(1102));
            UnityEngine.Object.FindAnyObjectByType<SlotMachineClicker>().OnClick();
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UISlotMachine_Act1>(), 5));
            StartedGame.Wait(1);
            TapAt(GameEntity.UICtrl.GetOpenWindow<UISlotMachine_Act1>(), "#content/#btns/BtnStartRaffle#/btn");
            StartedGame.Wait(6);
            Assert.Equal(Math.Min(saved + 1, limit), pot.GetActAccumulateCount());

            // the icon opens the pot with its saving; short of full, its buy is hidden
            Transform OpenThePot()
            {
                StartedGame.ClosePopUps(ActScreen);
                StartedGame.Tap(icon.Find("Btn"));
                Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIActSavingPotWindow>(), 3));
                StartedGame.Wait(0.5f);
                return GameEntity.UICtrl.GetOpenWindow<UIActSavingPotWindow>().transform;
            }
            var window = OpenThePot();
            Assert.Equal($"{pot.GetActAccumulateCount()}/{limit}", window.Find("ProgressBar/AccumulateCount").GetComponent<MyText>().text);
            Assert.Equal(pot.GetActAccumulateCount() >= limit, window.Find("PurchaseBtn").gameObject.activeSelf);

            // full (the rest as further spins would add), its buy goes to billing, which answers unpaid: nothing granted, the pot as it was
            pot.AddActSavingPotNum((int)limit);
            window = OpenThePot();
            Assert.Equal($"{limit}/{limit}", window.Find("ProgressBar/AccumulateCount").GetComponent<MyText>().text);
            int level = pot.GetCurActSavingPotLv();
            string payTag = SavingPotCfgHelper.GetActSavingPotCfg(level).payTag;
            int Unpaid() => AndroidPlayer.Events.Count(e => e.Contains($"\"paytag\":\"{payTag}\",\"status\":\"false\""));
            int unpaid = Unpaid();
            double coins = GameEntity.BackpackCtrl.GetPropsCount(1102);
            StartedGame.Tap(window.Find("PurchaseBtn"));
            StartedGame.Wait(1.5f);
            Assert.Equal(unpaid + 1, Unpaid());
            Assert.Equal(level, pot.GetCurActSavingPotLv());
            Assert.Equal(limit, pot.GetActAccumulateCount());
            Assert.Equal(coins, GameEntity.BackpackCtrl.GetPropsCount(1102));
        });

        // the diamond pot: a start in its closed countdown, after an open round that saved diamonds, finds it empty as a close in play leaves it
        var diamondPot = GameEntity.DataCtrl.SavingPot;
        bool unlocked = GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.SavingPot);
        long openTime = diamondPot.GetOpenTime();
        int diamondsSaved = diamondPot.GetAccumulateDiamondCount();
        Unlock(SystemIDEnum.SavingPot);
        try
        {
            diamondPot.AddDiamondCount(SavingPotCfgHelper.GetAccumulateDiamondCount());
            diamondPot.SetOpenTime(GameEntity.DateTime.Now.GetLongTimeStamp() - (SavingPotCfgHelper.GetSavingPotDurationMinutes() + 1) * 60);
            GameEntity.SavingPot.InitCtrl();
            Assert.Equal(0, diamondPot.GetAccumulateDiamondCount());
        }
        finally
        {
            GameEntity.TimerCtrl.RemoveTimerByKey("SavingPot_OpenDurationTimer");
            GameEntity.TimerCtrl.RemoveTimerByKey("SavingPot_OpenCountDownTimer");
            diamondPot.SetOpenTime(openTime);
            diamondPot.ResetAccumulateDiamondCount();
            diamondPot.AddDiamondCount(diamondsSaved);
            if (unlocked) GameEntity.SavingPot.InitCtrl();
            else GameEntity.DataCtrl.SystemStatus.GetUnlockSystems().Remove((int)SystemIDEnum.SavingPot);
        }
    }

    [Fact]
    public void J11_TheGoblinsAdGrantsItsUpgradePropsOnceAndTheInvestorPaysOnce()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            BuildTheFirstDevice();
            // the goblin at terrain 101's goblin position; its tap opens its window, whose ad grants the level's upgrade props
            ActGoblin goblin = null;
            Assert.True(GameStart.RunUntil(() => (goblin = UnityEngine.Object.FindAnyObjectByType<ActGoblin>()) != null, 5));
            Assert.Equal(GameEntity.Terrain.Positions.Map[Level.PositionsType.ActGoblin][0].Item2, goblin.transform.position);
            Assert.True(TapOnTheTerrain(goblin, () => GameEntity.UICtrl.HasOpen<UIActAD1Window>()));
            StartedGame.Wait(0.5f);
            var ads = GameEntity.DataCtrl.AdData;
            double props = GameEntity.BackpackCtrl.GetPropsCount(1101);
            int reward = AdsCfgHelper.GetUpgradePropCfg(ads.CurUpgradePropAdLv).CurRewardNum;
            GameStart.RunUntil(() => GameEntity.AdsCtrl.IsReadyReward(), 10);
            TapAt(GameEntity.UICtrl.GetOpenWindow<UIActAD1Window>(), "#MainContent/#BtnNode/VideoButton");
            Assert.True(GameStart.RunUntil(() => GameEntity.BackpackCtrl.GetPropsCount(1101) == props + reward, 10));
            // in its cool-down a second tap opens nothing and grants nothing
            Assert.False(TapOnTheTerrain(goblin, () => GameEntity.UICtrl.HasOpen<UIActAD1Window>()));
            Assert.Equal(props + reward, GameEntity.BackpackCtrl.GetPropsCount(1101));

            // the GM panel's way to bring the investor now; its tap opens the gold ad, which pays once and takes the investor away
            GameEntity.ADReward.GMShowAdBubble(AdsCfgHelper.GetBubbleRoundGroup().Length);
            Investor investor = null;
            Assert.True(GameStart.RunUntil(() => (investor = UnityEngine.Object.FindAnyObjectByType<Investor>()) != null, 3));
            Assert.True(TapOnTheTerrain(investor, () => GameEntity.UICtrl.HasOpen<UIGoldAdWindow>()));
            StartedGame.Wait(0.5f);
            double coins = GameStart.Coins(), pay = AdsCfgHelper.GetInvestCashCount();
            int watched = ads.GetTodayAdCountByType(ETVideoType.invest_cash_1);
            GameStart.RunUntil(() => GameEntity.AdsCtrl.IsReadyReward(), 10);
            TapAt(GameEntity.UICtrl.GetOpenWindow<UIGoldAdWindow>(), "GetRewardBtn");
            Assert.True(GameStart.RunUntil(() => GameStart.Coins() >= coins + pay, 10));
            Assert.True(GameStart.RunUntil(() => UnityEngine.Object.FindAnyObjectByType<Investor>() == null, 3));
            Assert.Equal(watched + 1, ads.GetTodayAdCountByType(ETVideoType.invest_cash_1));
        });
    }

    [Fact]
    public void K4_ChristmasClosedAtTheStartKeepsTheEndRewardsItsCloseComputed()
    {
        var data = GameEntity.DataCtrl.Christmas;
        // a start while it was open, the pass a level up with nothing claimed since
        WithCalendar("[" + Open(9) + "]", () => GameEntity.Christmas.InitCtrl());
        data.SetActivityEndRewardMap(null);
        data.AddCurrentLevel(1);
        static string Sum(System.Collections.Generic.IEnumerable<BaseRewardItem> items) =>
            string.Join(",", items.GroupBy(r => r.RewardId).OrderBy(g => g.Key).Select(g => $"{g.Key}:{g.Sum(r => r.Count)}"));
        string expected = Sum(GameEntity.Christmas.GetFinshPassRewardItem().Concat(ChristmasCfgHelper.GetAllUnreceivedTotalRewardItem() ?? new BaseRewardItem[0]));
        // the next start comes after its show ended: the close pays those once, and the data is cleared
        string closed = $"{{\"id\":9,\"start\":\"{DateTime.UtcNow.AddDays(-12):O}\",\"end\":\"{DateTime.UtcNow.AddDays(-5):O}\",\"showEndAt\":\"{DateTime.UtcNow.AddDays(-1):O}\",\"cdEndAt\":\"{DateTime.UtcNow.AddDays(1):O}\"}}";
        WithCalendar("[" + closed + "]", () => GameEntity.Christmas.InitCtrl());
        Assert.Equal(ChristmasState.Close, GameEntity.Christmas.State);
        Assert.Equal(expected, Sum(data.GetActivityEndRewards()));
        data.SetActivityEndRewardMap(null);
    }

    [Fact]
    public void J12_TwoTapsOnTheWishingBoardLeaveOneBeltTimerPerRow()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            // two taps in one frame load the board twice and the second copy is dropped; its rows start no belts
            GameEntity.UICtrl.OpenWindow<UISlotMachineWishingRankWindow>(null);
            GameEntity.UICtrl.OpenWindow<UISlotMachineWishingRankWindow>(null);
            StartedGame.Wait(3.5f);
            Assert.Equal(1, GameEntity.TimerCtrl.m_timers.Count(t => t.m_key == "UISlotMachineWishingRankItem6" && !t.m_isComplete));
            // the first row's belt fired at 2.5s: its first pot, still loading then, rides once loaded and the belt goes on
            Assert.Contains(GameEntity.TimerCtrl.m_timers, t => t.m_key == "UISlotMachineWishingRankItem1" && !t.m_isComplete);
            Assert.NotEmpty(UnityEngine.Object.FindObjectsByType<uiUISlotMachineWishingRankProduct>(FindObjectsSortMode.None));
        });
    }
}
