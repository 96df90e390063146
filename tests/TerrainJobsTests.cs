using System.Linq;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Order;
using Dortario.PB;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The idle loop on terrain 1 and its guidance, acted on as the player's taps reach the game's code.</summary>
[Collection("EngineLoop")]
public class TerrainJobsTests : System.IDisposable
{
    readonly double coins, diamonds, adTickets;

    public TerrainJobsTests(StartedGame game)
    {
        Assert.True(game.Started);
        (coins, diamonds, adTickets) = (GameStart.Coins(), GameStart.Diamonds(), GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SkipADTicket));
    }

    // The shared game goes on with the currencies and ad tickets it had (a ticket skips the next ad) and no window over its terrain.
    public void Dispose()
    {
        GameEntity.BackpackCtrl.SetProp((int)PropsIdEnum.Coin, coins);
        GameEntity.BackpackCtrl.SetProp((int)PropsIdEnum.Diamond, diamonds);
        GameEntity.BackpackCtrl.SetProp((int)PropsIdEnum.SkipADTicket, adTickets);
        OnTheTerrain();
        StartedGame.Wait(1);
        OnTheTerrain();
    }

    // The terrain's story ends as its button ends it, and the pop-ups over the terrain close as the game closes them all.
    static void OnTheTerrain()
    {
        if (GameEntity.Story.IsPlayingStory) GameEntity.Story.EndStory(GameEntity.Terrain.CurrentTerrainId);
        GameEntity.UICtrl.CloseAllWindow();
        GameEntity.UICtrl.CloseWindow<UIGuideUnlockSystemWindow>();
    }

    // A tap on the device, as DeviceCtrl hands it on; the upgrade window's node at path.
    internal static Transform TapDevice(Device device, string path)
    {
        device.OnClick();
        for (int i = 0; i < 20 && !GameEntity.UICtrl.HasOpen<UIUpgradeWindow>(); i++) StartedGame.Wait(0.1f);
        StartedGame.Wait(0.1f);
        return GameEntity.UICtrl.GetOpenWindow<UIUpgradeWindow>().transform.Find(path);
    }

    static void Press(Transform button) => button.GetComponent<ButtonPress>().OnPointerClick(new PointerEventData(EventSystem.current));

    internal static void BuildDevice(Device device)
    {
        if (device.Lvl > 0) return;
        if (GameStart.Coins() < device.Cost) GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, device.Cost);
        TapDevice(device, "CanvasGroup/UnlockPop/UnlockPopRect/Build").GetComponent<Button>().onClick.Invoke();
        StartedGame.Wait(0.3f);
        Object.FindObjectsOfType<ClickableBox>().Single(b => b.m_Data == device).OnClick();
    }

    [Fact]
    public void B1_TheDeviceIsBuiltThroughItsBoxCustomersPayAndAMonsterTapPays()
    {
        OnTheTerrain();
        var device = GameEntity.Device.Devices[0];
        BuildDevice(device);
        Assert.True(GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(1, device.Id) > 0);
        Assert.True(device.GetComponent<BoxCollider2D>().enabled);

        // A customer orders at the counter, the employee makes and sells it: the device's profit is paid.
        double before = GameStart.Coins();
        for (int i = 0; i < 30 && GameStart.Coins() < before + device.Profit; i++) StartedGame.Wait(1);
        Assert.True(GameStart.Coins() >= before + device.Profit);

        // Back on the terrain (the upgrade window and the guide closed), the host's tap at the monster's screen point.
        OnTheTerrain();
        StartedGame.Wait(0.3f);
        before = GameStart.Coins();
        StartedGame.Tap(GameEntity.Character.Monsters.First());
        StartedGame.Wait(1.5f);
        Assert.True(GameStart.Coins() > before);
    }

    [Fact]
    public void TheUpgradeButtonSpendsTheCostAndRaisesTheLevelOnlyWhenTheCoinsAreEnough()
    {
        OnTheTerrain();
        var device = GameEntity.Device.Devices[0];
        BuildDevice(device);
        StartedGame.Wait(0.5f);
        var upgrade = TapDevice(device, "CanvasGroup/UpgradePop/UpgradePopRect/Upgrade");
        int lvl = device.Lvl;
        double cost = device.Cost;

        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Coin, GameStart.Coins());
        Press(upgrade);
        Assert.Equal(lvl, device.Lvl);

        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, cost);
        Press(upgrade);
        Assert.Equal(lvl + 1, device.Lvl);
        Assert.Equal(0, GameStart.Coins(), 3);
        GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
    }

    [Fact]
    public void C1_TheTaskJumpsToTheDeviceItsUpgradeCompletesItAndTheClaimPaysAndShowsTheNext()
    {
        OnTheTerrain();
        var device = GameEntity.Device.Devices[0];
        BuildDevice(device);
        StartedGame.Wait(0.5f);
        int task = GameEntity.MainTaskCtrl.GetCurrentTaskId();
        var cfg = MainTaskCfgHelper.GetTaskCfg(task);
        var taskButton = GameEntity.UICtrl.GetOpenWindow<MainWindow>().transform.Find("Panel/CenterTop/ui#UIMainTaskItem/ui#UIMainTaskBtnItem/Btn");

        // Not done yet: the task's button opens the device's upgrade window, where it is done.
        while (!MainTaskCfgHelper.IsTaskAchievable(task))
        {
            Press(taskButton);
            StartedGame.Wait(0.3f);
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, device.Cost);
            Press(GameEntity.UICtrl.GetOpenWindow<UIUpgradeWindow>().transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Upgrade"));
        }
        GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
        StartedGame.Wait(0.5f);

        double diamonds = GameStart.Diamonds();
        Press(taskButton);
        StartedGame.Wait(1.5f);
        Assert.True(GameEntity.DataCtrl.MainTask.IsTaskCompleted(task));
        Assert.Equal(diamonds + cfg.TaskAwardNums[0], GameStart.Diamonds());
        Assert.Equal(MainTaskCfgHelper.GetNextTask(task, 1), GameEntity.MainTaskCtrl.GetCurrentTaskId());
    }

    [Fact]
    public void B2_UpgradesHireByCoinsRaiseTheCustomerCapByAdAndTheInstantItemTakesDiamonds()
    {
        OnTheTerrain();
        var terrain = GameEntity.DataCtrl.TerrainData;
        GameEntity.UICtrl.OpenWindow<UITerrainUpgradesWindow>(new object[] { TerrainCfgHelper.GetRemainTerrainUpgrades(1) });
        StartedGame.Wait(0.5f);
        var win = GameEntity.UICtrl.GetOpenWindow<UITerrainUpgradesWindow>().transform;

        // The cheapest row (the apprentice) by coins; the box it drops brings the employee in.
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, TerrainCfgHelper.GetTerrainUpgrade(1, 1).NeedCoin);
        win.Find("#/Scroll/Content/Item(Clone)/Upgrade").GetComponent<Button>().onClick.Invoke();
        Assert.True(terrain.IsUpgradeIdOwned(1, 1));
        StartedGame.Wait(0.3f);
        Object.FindObjectsOfType<ClickableBox>().Single().OnClick();
        for (int i = 0; i < 10 && !GameEntity.Character.IsEmployeeExist(1); i++) StartedGame.Wait(0.5f);
        Assert.True(GameEntity.Character.IsEmployeeExist(1));

        // With too few coins for the next one the instant item offers its ad, then (its one ad watched) diamonds.
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Coin, GameStart.Coins());
        int cap = GameEntity.Terrain.TotalAdventurerAmount;
        for (int i = 0; i < 10 && !GameEntity.AdsCtrl.IsReadyReward(); i++) StartedGame.Wait(1);
        var instant = win.Find("ui#UITerrainUpgradeImmediatelyGetItem/Bg/#");
        Press(instant.Find("WatchAdBtn"));
        StartedGame.Wait(7);
        Assert.True(terrain.IsUpgradeIdOwned(1, 2));
        Assert.Equal(cap + 1, GameEntity.Terrain.TotalAdventurerAmount);

        double cost = TerrainCfgHelper.GetTerrainUpgradeDiamondCostCount(1, 3);
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, cost);
        double diamonds = GameStart.Diamonds();
        Press(instant.Find("AddUpgradeBtn"));
        Assert.True(terrain.IsUpgradeIdOwned(1, 3));
        Assert.Equal(diamonds - cost, GameStart.Diamonds());
        GameEntity.UICtrl.CloseWindow<UITerrainUpgradesWindow>();
    }

    // Ten minutes in the background: the pause saves the leave time, which the clock then leaves ten minutes behind.
    static UIOffLineRevenueWindow AwayTenMinutes()
    {
        OnTheTerrain();
        StartedGame.Wait(0.5f);
        EngineLoop.ApplicationPause(true);
        GameEntity.DataCtrl.TerrainData.SetCurTerrainLeaveTime(GameEntity.DateTime.Now.AddMinutes(-10));
        EngineLoop.ApplicationPause(false);
        StartedGame.Wait(0.5f);
        return GameEntity.UICtrl.GetOpenWindow<UIOffLineRevenueWindow>();
    }

    [Fact]
    public void B5_TimeAwayPaysItsIncomeOnceAndTheTripleTakesDiamonds()
    {
        OnTheTerrain();
        var win = AwayTenMinutes();
        double income = GameEntity.OfflineIncome.GetOfflineIncome();
        Assert.Equal(10, GameEntity.OfflineIncome.GetOfflineTimeMinutes(), 1);
        Assert.True(income > 0);
        double before = GameStart.Coins();
        win.transform.Find("#/#Bg/CloseBtn").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(before + income, GameStart.Coins(), 3);
        StartedGame.Wait(0.5f);
        Assert.False(GameEntity.UICtrl.HasOpen<UIOffLineRevenueWindow>());

        // x3 costs diamonds: without them the window stays; with them it pays three times.
        win = AwayTenMinutes();
        income = GameEntity.OfflineIncome.GetOfflineIncome();
        int cost = GameEntity.OfflineIncome.GetCurrTripleRevenueCostDiamondCount();
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, GameStart.Diamonds());
        var triple = win.transform.Find("#/#Bg/TripleReceiveBtn");
        Press(triple);
        Assert.True(GameEntity.UICtrl.HasOpen<UIOffLineRevenueWindow>());
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIDiamondNotEnoughWindow>(), 3));
        GameEntity.UICtrl.CloseWindow<UIDiamondNotEnoughWindow>();
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, cost);
        before = GameStart.Coins();
        Press(triple);
        Assert.Equal(before + 3 * income, GameStart.Coins(), 3);
        Assert.Equal(0, GameStart.Diamonds());
    }

    static void EnterAndWait(int terrain)
    {
        for (int i = 0; i < 40 && !(GameEntity.Terrain.IsLoaded && GameEntity.Terrain.CurrentTerrainId == terrain && !GameEntity.SceneCtrl.IsLoadingScene); i++)
            StartedGame.Wait(0.25f);
        StartedGame.Wait(0.5f);
    }

    // The supervisors' unlock window, if it opened, closed by its mask: its icon flies to the tab and takes the lock off
    // (closed otherwise, the tab keeps its lock).
    static void CloseSupervisorUnlockByItsMask()
    {
        if (!GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIGuideUnlockSystemWindow>(), 2)) return;
        StartedGame.Wait(NormalCfgHelper.Data.GuideSystemShowTime + 0.2f);
        Press(GameEntity.UICtrl.GetOpenWindow<UIGuideUnlockSystemWindow>().transform.Find("hideNode/maskBtn"));
        StartedGame.Wait(1.2f);
    }

    [Fact]
    public void B4_TheNextTerrainOpensOnceTheDevicesAreMaxedAndItsArrivalPaysItsReward()
    {
        OnTheTerrain();
        var device = GameEntity.Device.Devices[0];
        BuildDevice(device);
        StartedGame.Wait(0.5f);
        GameEntity.UICtrl.OpenWindow<UIGoNextTerrainWindow>(win => win.RefreshUI());
        StartedGame.Wait(0.3f);
        var goNext = GameEntity.UICtrl.GetOpenWindow<UIGoNextTerrainWindow>().transform.Find("Bg/Center/GoNext").GetComponent<Button>();

        // Not all devices at their top level: refused, the window stays on terrain 1.
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, TerrainCfgHelper.GetTerrainCfg(2).UnlockNeedCoin);
        goNext.onClick.Invoke();
        Assert.Equal(1, GameEntity.DataCtrl.TerrainData.CurrentScene);
        Assert.True(GameEntity.UICtrl.HasOpen<UIGoNextTerrainWindow>());

        while (device.Lvl < device.MaxLvl)
        {
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, device.Cost);
            GameEntity.Device.ClickDevice(device.Id);
            StartedGame.Wait(0.3f);
            Press(GameEntity.UICtrl.GetOpenWindow<UIUpgradeWindow>().transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Upgrade"));
        }
        GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
        // The top level opens the supervisors (unless an earlier test did).
        CloseSupervisorUnlockByItsMask();
        goNext.onClick.Invoke();
        EnterAndWait(2);
        Assert.Equal(2, GameEntity.DataCtrl.TerrainData.CurrentScene);

        // Its story, then the arrival window; closing the reward window pays terrain 2's unlock reward.
        GameEntity.Story.EndStory(2);
        StartedGame.Wait(1.5f);
        double diamonds = GameStart.Diamonds();
        Press(GameEntity.UICtrl.GetOpenWindow<UIArriveNewTerrainWindow>().transform.Find("#Bg/ConfirmBtn"));
        StartedGame.Wait(0.5f);
        GameEntity.UICtrl.GetOpenWindow<UIArriveNewTerrainRewardWindow>().transform.Find("#mask").GetComponent<Button>().onClick.Invoke();
        StartedGame.Wait(1.5f);
        Assert.Equal(diamonds + TerrainCfgHelper.GetTerrainCfg(2).unlockRewardCounts[0], GameStart.Diamonds());

        GameEntity.GameSceneCtrl.EnterTerrain(1, true);
        EnterAndWait(1);
        StartedGame.Wait(1);
        OnTheTerrain();
    }

    [Fact]
    public void C3_ASystemOpensByItsConditionItsWindowFliesItsIconAndItsTabLosesTheLock()
    {
        OnTheTerrain();
        var device = GameEntity.Device.GetDeviceById(1);
        var tab = GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().transform.Find("#Bg/UIMainSupervisorItem#/Btn/CloseNode/imgMain/LockNode");
        // Earlier tests may have raised device 1 already; while locked, the lock tip names the condition of its row (device 1 at level 5), as the parser reads it.
        if (!GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Supervisor))
        {
            Assert.Equal("Unlocks when the Sword bench reaches level 5", GameEntity.SystemCtrl.GetSystemLockTips(SystemIDEnum.Supervisor));
            Assert.True(tab.gameObject.activeSelf);
            BuildDevice(device);
            StartedGame.Wait(0.5f);
            while (device.Lvl < 5)
            {
                GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, device.Cost);
                GameEntity.Device.ClickDevice(device.Id);
                StartedGame.Wait(0.3f);
                Press(GameEntity.UICtrl.GetOpenWindow<UIUpgradeWindow>().transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Upgrade"));
            }
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIGuideUnlockSystemWindow>(), 3));
            StartedGame.Wait(NormalCfgHelper.Data.GuideSystemShowTime + 0.2f);
            Press(GameEntity.UICtrl.GetOpenWindow<UIGuideUnlockSystemWindow>().transform.Find("hideNode/maskBtn"));
            StartedGame.Wait(1.5f);
            Assert.False(GameEntity.UICtrl.HasOpen<UIGuideUnlockSystemWindow>());
        }
        Assert.True(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Supervisor));
        Assert.False(tab.gameObject.activeSelf);
    }

    [Fact]
    public void B3_ATechnologyBoughtWithDiamondsRaisesItsLevelAndItsFigureAndTooFewDiamondsAreRefused()
    {
        OnTheTerrain();
        var tech = GameEntity.Technology.CachedTechnologyLvl.First(t => t.Value < TechnologyCfgHelper.GetMaxLvl(t.Key));
        double cost = TechnologyCfgHelper.GetCost(tech.Key, tech.Value);
        float figure = TechnologyCfgHelper.GetCurrentEffectNum(tech.Key);
        Transform Upgrade()
        {
            // As its row's button opens it.
            GameEntity.UICtrl.OpenWindow<UITechnologyUpgradeWindow>(new object[] { tech.Key, tech.Value });
            StartedGame.Wait(0.3f);
            return GameEntity.UICtrl.GetOpenWindow<UITechnologyUpgradeWindow>().transform.Find("#/Upgrade");
        }

        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, cost - 1);
        Upgrade().GetComponent<CostButton>().Btn.onClick.Invoke();
        Assert.Equal(tech.Value, GameEntity.DataCtrl.Technology.GetLvl(tech.Key));
        Assert.Equal(cost - 1, GameStart.Diamonds());

        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, cost);
        Upgrade().GetComponent<CostButton>().Btn.onClick.Invoke();
        Assert.Equal(tech.Value + 1, GameEntity.DataCtrl.Technology.GetLvl(tech.Key));
        Assert.Equal(0, GameStart.Diamonds());
        Assert.Equal(TechnologyCfgHelper.GetEffectNum(tech.Key, tech.Value + 1), TechnologyCfgHelper.GetCurrentEffectNum(tech.Key));
        Assert.NotEqual(figure, TechnologyCfgHelper.GetCurrentEffectNum(tech.Key));
    }

    [Fact]
    public void B6_TheDoubleIncomeAdLengthensTheBoostAndTheForeverDoubleByCashStaysUnpaid()
    {
        OnTheTerrain();
        var ad = GameEntity.DataCtrl.ADReward;
        GameEntity.UICtrl.OpenWindow<UITotalRevenueWindow>();
        StartedGame.Wait(0.5f);
        var bottom = GameEntity.UICtrl.GetOpenWindow<UITotalRevenueWindow>().transform.Find("Bg/Bottom");

        var end = ad.IsOpenningOnlineRevenue() ? ad.GetOnlineRevenueEndTime() : GameEntity.DateTime.Now;
        for (int i = 0; i < 10 && !GameEntity.AdsCtrl.IsReadyReward(); i++) StartedGame.Wait(1);
        Press(bottom.Find("ui#UITotalRevenueDoubleRevenueByAdItem/WatchAdBtn"));
        StartedGame.Wait(7);
        Assert.True(ad.IsOpenningOnlineRevenue());
        Assert.True(ad.GetOnlineRevenueEndTime() > end.AddMinutes(14));
        Assert.True(ad.GetRevenueMultiple() >= 2);

        // The forever x2 goes to billing, which answers unpaid: not bought, the multiplier unchanged.
        float multiple = ad.GetRevenueMultiple();
        Press(bottom.Find("ui#UITotalRevenueDoubleRevenueByMoneyItem/BuyBtn"));
        StartedGame.Wait(1.5f);
        Assert.False(GameEntity.DataCtrl.StoreData.IsPurchaseSpecialPack(StoreProductEnum.ws_forever_double_revenue_1));
        Assert.Equal(multiple, ad.GetRevenueMultiple());
    }

    [Fact]
    public void B7_TheBubbleAdGrantsItsRewardAndTheDiamondShortfallIsReplenishedByAnAd()
    {
        OnTheTerrain();
        for (int i = 0; i < 10 && !GameEntity.AdsCtrl.IsReadyReward(); i++) StartedGame.Wait(1);
        // The GM panel's way to bring the next bubble now; the player taps it and watches its ad.
        GameEntity.ADReward.GMShowAdBubble(0);
        StartedGame.Wait(1.5f);
        GameEntity.UICtrl.GetOpenWindow<UIAdBubbleWindow>().transform.Find("BubbleItemGroup/BubbleNormalNode/ui#UIAdBubbleItem/BubbleBtn")
            .GetComponent<Button>().onClick.Invoke();
        StartedGame.Wait(0.5f);
        double diamonds = GameStart.Diamonds(), shovels = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel);
        double tickets = GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SkipADTicket);
        float speedUp = GameEntity.DataCtrl.TerrainData.GetProcessingMultiplierRemainingTime();
        float worker = GameEntity.DataCtrl.TerrainData.GetExtraEmployeeRemainingTime();
        Press(GameEntity.UICtrl.GetOpenWindow<UIAdvertisementWindow>().transform.Find("Bg/Bottom/GetRewardBtn"));
        StartedGame.Wait(8);
        // Its type is one of the round's: the gem (10 diamonds), the speed-up (3 minutes of faster making), an extra
        // worker (3 minutes), 5 shovels or 2 ad tickets.
        Assert.True(GameStart.Diamonds() == diamonds + 10
                    || GameEntity.DataCtrl.TerrainData.GetProcessingMultiplierRemainingTime() > speedUp
                    || GameEntity.DataCtrl.TerrainData.GetExtraEmployeeRemainingTime() > worker
                    || GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel) == shovels + 5
                    || GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SkipADTicket) >= tickets + 1);

        // Short of diamonds: the not-enough window's ad gives the amount it asked for.
        for (int i = 0; i < 10 && !GameEntity.AdsCtrl.IsReadyReward(); i++) StartedGame.Wait(1);
        diamonds = GameStart.Diamonds();
        Assert.False(GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Diamond, diamonds + 5));
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIDiamondNotEnoughWindow>(), 3));
        Press(GameEntity.UICtrl.GetOpenWindow<UIDiamondNotEnoughWindow>().transform.Find("#Bg/WatchAdBtn"));
        StartedGame.Wait(8);
        Assert.Equal(diamonds + 5, GameStart.Diamonds());
    }

    [Fact]
    public void B7_TheWorkerShovelAndTicketBubblesComeInTheirTurnAndEachGrantsItsRewardOnce()
    {
        OnTheTerrain();
        var data = GameEntity.DataCtrl;
        var wanted = new System.Collections.Generic.List<ETVideoType> { ETVideoType.employee, ETVideoType.shovel, ETVideoType.ticket };
        // The GM panel's way to end the bubble shown and bring the next (on the bubbles' next second); then these three's
        // cool-downs and an earlier extra worker's minutes run out, as time would bring them.
        GameEntity.ADReward.GMShowAdBubble(0);
        foreach (var type in wanted) data.ADReward.SetBubbleNextShowTime(type, 0);
        data.TerrainData.SetExtraEmployeeRemainingTime(0);
        Assert.True(GameStart.RunUntil(() => GameEntity.Character.GetADEmployee() == null, 20));
        var bubble = GameEntity.UICtrl.GetOpenWindow<UIAdBubbleWindow>().transform.Find("BubbleItemGroup/BubbleNormalNode/ui#UIAdBubbleItem/BubbleBtn");
        // A bubble not wanted is closed unwatched, and the GM way brings the next.
        for (int i = 0; i < 8 && wanted.Count > 0; i++)
        {
            if (i > 0) GameEntity.ADReward.GMShowAdBubble(0);
            StartedGame.Wait(1.5f);
            if (!bubble.gameObject.activeInHierarchy) continue;
            StartedGame.Tap(bubble);
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIAdvertisementWindow>(), 3));
            StartedGame.Wait(0.5f);
            var window = GameEntity.UICtrl.GetOpenWindow<UIAdvertisementWindow>().transform;
            string title = window.Find("Bg/#Top/#Title/Title").GetComponent<MyText>().showTextId;
            var shown = wanted.FirstOrDefault(t => AdsCfgHelper.GetAdCfg(t).Title == title);
            if (shown == ETVideoType.None)
            {
                StartedGame.Tap(window.Find("Bg/#Top/CloseBtn"));
                Assert.True(GameStart.RunUntil(() => !GameEntity.UICtrl.HasOpen<UIAdvertisementWindow>(), 3));
                continue;
            }
            wanted.Remove(shown);
            var reward = AdsCfgHelper.GetAdCfg(shown).RewardParam;
            double Shovels() => GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Shovel);
            double Tickets() => GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.SkipADTicket);
            double shovels = Shovels() + (shown == ETVideoType.shovel ? reward[1] : 0);
            // an ad ticket held skips the ad and is spent
            double tickets = Tickets() + (shown == ETVideoType.ticket ? reward[1] : 0) - (Tickets() > 0 ? 1 : 0);
            if (Tickets() == 0) GameStart.RunUntil(() => GameEntity.AdsCtrl.IsReadyReward(), 10);
            Press(window.Find("Bg/Bottom/GetRewardBtn"));
            Assert.True(GameStart.RunUntil(() => Shovels() == shovels && Tickets() == tickets
                                                 && (shown != ETVideoType.employee || GameEntity.Character.GetADEmployee() != null), 10));
            if (shown == ETVideoType.employee)
            {
                // a worker more, for the ad's minutes
                float left = data.TerrainData.GetExtraEmployeeRemainingTime();
                Assert.InRange(left, reward[0] * 60 - 5, reward[0] * 60);
                StartedGame.Wait(2);
                Assert.True(data.TerrainData.GetExtraEmployeeRemainingTime() < left);
            }
            // once: the bubble goes with its watch, and nothing more comes
            Assert.False(bubble.gameObject.activeInHierarchy);
            StartedGame.Wait(1);
            Assert.Equal(shovels, Shovels());
            Assert.Equal(tickets, Tickets());
        }
        Assert.Empty(wanted);
        // the worker's minutes over, it leaves
        data.TerrainData.SetExtraEmployeeRemainingTime(1);
        Assert.True(GameStart.RunUntil(() => GameEntity.Character.GetADEmployee() == null, 30));
    }

    // Device 1 raised by its upgrade window's button to at least that level (built first through its box).
    static void RaiseDevice1(int lvl)
    {
        var device = GameEntity.Device.GetDeviceById(1);
        BuildDevice(device);
        StartedGame.Wait(0.5f);
        while (device.Lvl < lvl)
        {
            GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Coin, device.Cost);
            GameEntity.Device.ClickDevice(device.Id);
            StartedGame.Wait(0.3f);
            Press(GameEntity.UICtrl.GetOpenWindow<UIUpgradeWindow>().transform.Find("CanvasGroup/UpgradePop/UpgradePopRect/Upgrade"));
        }
        GameEntity.UICtrl.CloseWindow<UIUpgradeWindow>();
        OnTheTerrain();
        StartedGame.Wait(0.5f);
    }

    static Transform OpenOrders()
    {
        Press(GameEntity.UICtrl.GetOpenWindow<MainWindow>().transform.Find("Panel/LeftTop/ui#UIMainOrderItem/Btn"));
        StartedGame.Wait(0.5f);
        return GameEntity.UICtrl.GetOpenWindow<UIOrderWindow>().transform.Find("#MainContent/#Bg");
    }

    // In the cool-down the diamond button refuses with too few diamonds and skips it with enough.
    static void SkipOrderCoolDown()
    {
        var cd = OpenOrders().Find("CDNode/BtnDiamondRefresh");
        double cost = OrderCfgHelper.Const.OrderRefreshNeedDiamond;
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, cost - 1);
        Press(cd);
        Assert.Equal(OrderState.CD, GameEntity.DataCtrl.Order.CurOrderState);
        GameEntity.UICtrl.CloseWindow<UIDiamondNotEnoughWindow>();
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, cost);
        Press(cd);
        Assert.Equal(OrderState.WaitAccept, GameEntity.DataCtrl.Order.CurOrderState);
        Assert.Equal(0, GameStart.Diamonds());
        Assert.Equal(3, GameEntity.DataCtrl.Order.GetOrders().Count);
        OnTheTerrain();
    }

    [Fact]
    public void B8_AnAcceptedOrderPaysItsCustomerFillsItAndDiamondsSkipTheCoolDownOnlyWhenEnough()
    {
        OnTheTerrain();
        RaiseDevice1(2);
        Assert.True(GameEntity.Order.IsSystemOpen);
        var orders = GameEntity.DataCtrl.Order;
        if (orders.CurOrderState == OrderState.InProgress) GameStart.RunUntil(() => orders.CurOrderState == OrderState.CD, 60);
        if (orders.CurOrderState == OrderState.CD) SkipOrderCoolDown();
        // Newly unlocked, its first orders come with the refresh timer's next second.
        Assert.True(GameStart.RunUntil(() => orders.GetOrders().Count == 3, 3));

        // The offered orders; one the shop level allows is accepted: its reward is paid, its customer comes for it.
        var list = OpenOrders().Find("WaitAcceptNode/OrderSV/Viewport/Content");
        int k = orders.GetOrders().FindIndex(o => o.IsIgnoreLvLimit || GameEntity.DataCtrl.Blueprint.GetLv() >= o.NeedShopLv);
        var order = orders.GetOrders()[k];
        // A normal order pays coins; a VIP or special one (drawn at random) pays its table's prop.
        int rewardId = order.GetRewardID();
        double before = GameEntity.BackpackCtrl.GetPropsCount(rewardId), reward = order.GetRewardNum();
        Assert.True(GameStart.RunUntil(() => list.Cast<Transform>().Count(t => t.name == "UIOrderItem(Clone)") == 3, 3));
        Press(list.Cast<Transform>().Where(t => t.name == "UIOrderItem(Clone)").ElementAt(k).Find("#Bottom/BtnNode/BtnAccept"));
        StartedGame.Wait(1.5f);
        Assert.Equal(OrderState.InProgress, orders.CurOrderState);
        Assert.True(GameStart.RunUntil(() => GameEntity.BackpackCtrl.GetPropsCount(rewardId) >= before + reward, 5));
        Assert.True(GameStart.RunUntil(() => orders.CurOrderState == OrderState.CD, 60));
        Assert.Equal(order.ProductNeedNum, orders.GetInProgressOrder().ProductGetNum);

        SkipOrderCoolDown();
    }

    [Fact]
    public void B8_ATerrainOffersOrdersOnlyOnceItsFirstDeviceHasTheLevel()
    {
        OnTheTerrain();
        RaiseDevice1(2);
        var orders = GameEntity.DataCtrl.Order;
        if (orders.CurOrderState == OrderState.InProgress) GameStart.RunUntil(() => orders.CurOrderState == OrderState.CD, 60);
        if (orders.CurOrderState == OrderState.CD) SkipOrderCoolDown();
        Assert.True(GameStart.RunUntil(() => orders.GetOrders().Count == 3, 3));

        // On terrain 2, its first device not built: once the cool-down is over (the clock moved), terrain 1's orders are
        // gone and none is offered.
        GameEntity.BigMap.UnlockTerrain(2);
        GameEntity.GameSceneCtrl.EnterTerrain(2, true);
        EnterAndWait(2);
        OnTheTerrain();
        orders.SetOrderCDStartTime(GameEntity.DateTime.Now.AddMinutes(-OrderCfgHelper.Const.OrderCDMinutes));
        StartedGame.Wait(1.5f);
        Assert.Empty(orders.GetOrders());
        var window = OpenOrders();
        Assert.True(window.Find("NoneNode").gameObject.activeSelf);
        Assert.False(window.Find("WaitAcceptNode").gameObject.activeSelf);

        // Its first device built: orders for its devices come.
        OnTheTerrain();
        BuildDevice(GameEntity.Device.Devices[0]);
        Assert.True(GameStart.RunUntil(() => orders.GetOrders().Count == 3, 3));
        Assert.All(orders.GetOrders(), o => Assert.Contains(o.DeviceID, DeviceCfgHelper.GetAllDeviceIdInTerrain(2)));
        // (With terrain 2 unlocked the supervisors count as open, unless an earlier test opened them.)
        CloseSupervisorUnlockByItsMask();

        GameEntity.GameSceneCtrl.EnterTerrain(1, true);
        EnterAndWait(1);
        OnTheTerrain();
    }

    [Fact]
    public void B9_APreferenceStartsOnTheChosenDeviceEndsIntoItsCoolDownAndTheButtonWaitsItOut()
    {
        OnTheTerrain();
        RaiseDevice1(3);
        var prefer = GameEntity.DataCtrl.ProductPrefer;
        Transform Open()
        {
            Press(GameEntity.UICtrl.GetOpenWindow<MainWindow>().transform.Find("Panel/CenterTop/ui#UIMainProductPreferItem/btn"));
            StartedGame.Wait(0.5f);
            return GameEntity.UICtrl.GetOpenWindow<UIProductPreferWindow>().transform.Find("bg/btnStart");
        }
        var start = Open();
        if (GameEntity.ProductPrefer.IsStart()) Press(start);
        // In its cool-down the button does nothing; an hour on (the clock moved), it is over.
        Assert.True(GameEntity.ProductPrefer.IsCD() || GameEntity.ProductPrefer.IsNotStart());
        if (GameEntity.ProductPrefer.IsCD())
        {
            Press(start);
            Assert.True(GameEntity.ProductPrefer.IsCD());
            prefer.RecordCDEndTime(0);
            StartedGame.Wait(0.5f);
        }
        Assert.True(GameEntity.ProductPrefer.IsNotStart());

        // The first device is chosen as the window opens; the button starts it for its duration, and ends it early.
        start = Open();
        Press(start);
        Assert.True(GameEntity.ProductPrefer.IsStart());
        Assert.Equal(1, prefer.GetProductPreferDeviceId());
        Assert.Equal(NormalCfgHelper.Data.ProductPreferDurationTime, (prefer.GetPreferDurationTime() - GameEntity.DateTime.Now).TotalMinutes, 0);
        Press(start);
        Assert.True(GameEntity.ProductPrefer.IsCD());
        Assert.Equal(NormalCfgHelper.Data.ProductPreferCDTime, (prefer.GetCDEndTime() - GameEntity.DateTime.Now).TotalMinutes, 0);
    }

    [Fact]
    public void B10_TheCoachPackByCashGrantsNothingAndAHeldCoachLengthensTheCapsAndStandsInTheTerrain()
    {
        OnTheTerrain();
        const int coach = 1003;
        bool held = GameEntity.DataCtrl.Coach.HaveCoachByCoachId(coach);
        float offline = GameEntity.OfflineIncome.GetOfflineMaxMinutes();
        int afk = GameEntity.Coach.GetAddBattleIncomeMinutese();

        // As the coach pack's buy button: billing answers unpaid, nothing is granted.
        GameEntity.Store.Buy(StoreProductEnum.ws_manager_all);
        StartedGame.Wait(1.5f);
        Assert.Equal(held, GameEntity.DataCtrl.Coach.HaveCoachByCoachId(coach));
        Assert.Equal(offline, GameEntity.OfflineIncome.GetOfflineMaxMinutes());
        OnTheTerrain();

        // Granted as the GM panel grants it: its reward window, longer caps, the manager in the terrain.
        if (!held)
        {
            GameEntity.Coach.GetCoach(coach);
            StartedGame.Wait(1);
            Assert.True(GameEntity.UICtrl.HasOpen<UICoachRewardWindow>());
            Assert.Equal(offline + CoachCfgHelper.GetCoachAddOfflineMinutese(coach), GameEntity.OfflineIncome.GetOfflineMaxMinutes());
            Assert.Equal(afk + CoachCfgHelper.GetCoachAddBattleIncomeMinutese(coach), GameEntity.Coach.GetAddBattleIncomeMinutese());
            OnTheTerrain();
        }
        Assert.Contains(Object.FindObjectsOfType<OfflineManager>(), m => m.gameObject.activeInHierarchy);

        // A coach held already turns into its diamonds.
        double diamonds = GameStart.Diamonds();
        offline = GameEntity.OfflineIncome.GetOfflineMaxMinutes();
        GameEntity.Coach.GetCoach(coach, false);
        StartedGame.Wait(1.5f);
        Assert.Equal(diamonds + CoachCfgHelper.GetConvertDimaond(coach), GameStart.Diamonds());
        Assert.Equal(offline, GameEntity.OfflineIncome.GetOfflineMaxMinutes());
    }

    [Fact]
    public void B13_OnTheLastOpenTerrainTheGoNextWindowShowsTheLockedNextMapUntinted()
    {
        OnTheTerrain();
        // The terrain the player is on as the last one the build opens.
        int highest = NormalCfgHelper.Data.OpenHighestTerrainId;
        NormalCfgHelper.Data.OpenHighestTerrainId = GameEntity.DataCtrl.TerrainData.CurrentScene;
        try
        {
            GameEntity.UICtrl.OpenWindow<UIGoNextTerrainWindow>(win => win.RefreshUI());
            StartedGame.Wait(0.3f);
            var win = GameEntity.UICtrl.GetOpenWindow<UIGoNextTerrainWindow>().transform;
            Assert.False(win.Find("Bg/Center").gameObject.activeSelf);
            Assert.Equal(Color.white, win.Find("Bg/Top/#/Next/NextImg").GetComponent<Image>().color);
        }
        finally
        {
            NormalCfgHelper.Data.OpenHighestTerrainId = highest;
            OnTheTerrain();
        }
    }
}
