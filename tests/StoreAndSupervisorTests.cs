using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using ET;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[Collection("EngineLoop")]
public class StoreAndSupervisorTests
{
    public StoreAndSupervisorTests(StartedGame game)
    {
        Assert.True(game.Started);
        // The store and the systems of this area open at device 1 level 5: raised as the upgrade button does.
        int lv = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, 1);
        if (lv >= 5) return;
        GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(GameEntity.Terrain.CurrentTerrainId, 1, 5 - lv);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", 1));
        StartedGame.Wait(0.5f);
    }

    static double Count(PropsIdEnum prop) => GameEntity.BackpackCtrl.GetPropsCount((int)prop);

    static T Open<T>(System.Action<T> init = null) where T : UIWindow
    {
        GameEntity.UICtrl.OpenWindow<T>(init);
        StartedGame.Wait(0.3f);
        return GameEntity.UICtrl.GetOpenWindow<T>();
    }

    // A tap's click, as the EventSystem hands it to the button.
    static void Click(UIWindow w, string path)
    {
        w.transform.Find(path).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
        StartedGame.Wait(0.3f);
    }

    static bool IsOpen<T>() where T : UIWindow => GameEntity.UICtrl.GetOpenWindow<T>()?.IsOpening == true;

    /// <summary>The server's web shop for the action: its switch on (fetched again, as at the start) and an unclaimed
    /// order of the sku; both go after.</summary>
    static void WithWebOrder(string orderNo, string sku, System.Action action)
    {
        var data = typeof(GameServer.Server).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameStart.Server);
        var orders = (IList)data.GetType().GetField("Orders").GetValue(data);
        var switches = (IDictionary<string, int>)data.GetType().GetField("Switches").GetValue(data);
        int count = orders.Count;
        try
        {
            JsonConvert.PopulateObject($"{{\"switches\":{{\"payment_redirect\":1}},\"orders\":[{{\"uid\":0,\"orderNo\":\"{orderNo}\",\"sku\":\"{sku}\"}}]}}", data);
            GameEntity.ThirdChannelPay.InitCtrl();
            StartedGame.Wait(0.5f);
            action();
        }
        finally
        {
            while (orders.Count > count) orders.RemoveAt(count);
            switches.Remove("payment_redirect");
            GameEntity.ThirdChannelPay.InitCtrl();
            StartedGame.Wait(0.5f);
        }
    }

    [Fact]
    public void StoreSellsForAnAdForDiamondsAndNotForCash()
    {
        Assert.True(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Store));
        var store = GameEntity.DataCtrl.StoreData;

        // The free diamonds play their ad, then grant once.
        double diamonds = Count(PropsIdEnum.Diamond);
        StartedGame.Wait(1.5f);
        GameEntity.Store.Buy(StoreProductEnum.ws_diamond_free);
        StartedGame.Wait(9);
        Assert.Equal(diamonds + 10, Count(PropsIdEnum.Diamond));
        Assert.False(store.IsCanReceiveFreeProduct(StoreProductEnum.ws_diamond_free));

        // A diamond product spends its price and grants.
        double tickets = Count(PropsIdEnum.SkipADTicket);
        GameEntity.Store.Buy(StoreProductEnum.ws_consumable_1);
        Assert.Equal(diamonds - 10, Count(PropsIdEnum.Diamond));
        Assert.Equal(tickets + 1, Count(PropsIdEnum.SkipADTicket));

        // A cash product goes to billing, which answers unpaid: nothing granted, nothing paid, no receipt kept.
        double paid = store.GetTotalPayDollar();
        GameEntity.Store.Buy(StoreProductEnum.ws_purchase_diamond_1);
        StartedGame.Wait(1.5f);
        Assert.Equal(diamonds - 10, Count(PropsIdEnum.Diamond));
        Assert.Equal(paid, store.GetTotalPayDollar());
        Assert.False(PlayerPrefs.HasKey(IAPPurchaseVerify.PurchaseVerifyKey));
        Assert.False(GameEntity.UICtrl.GetOpenWindow<UILoadingTipWindow>()?.IsOpening == true);

        // The free daily chest grants its chest once a day.
        Assert.False(store.TodayIsReceiveEverydayFreeChest);
        GameEntity.Store.ReceiveEverydayFreeChest();
        Assert.True(store.TodayIsReceiveEverydayFreeChest);
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow<UIOpenChestWindow>();
    }

    [Fact]
    public void SpecialOffersSellTheSingleCoachesUnpaidAndTheCoachPackTipReadsItsValues()
    {
        var store = Open<UIStoreWindow>(w => w.InitView(StorePageEnum.SpecialOffer, StoreSubPageEnum.CoachSingle));
        Assert.True(GameStart.RunUntil(() => store.gameObject.GetComponentsInChildren<uiUIStoreSpeciaCoachItem>().Length == 2, 5));
        var group = store.transform.Find("PageItems/UIStoreSpecialPackPageItem(Clone)/ScrollView/#Viewport/PackGroup");
        var coach1003 = group.Find("#UIStoreSpecialPackItem_Coach#/Node").GetChild(1);
        Assert.Equal("$4.99", coach1003.Find("GetBtn/BtnDesc").GetComponent<MyText>().text);

        // Its buy answers unpaid: no coach, no diamonds. A coach gained while the page lives marks its tile.
        bool held = GameEntity.DataCtrl.Coach.HaveCoachByCoachId(1003);
        double diamonds = Count(PropsIdEnum.Diamond);
        StartedGame.Tap(coach1003.Find("GetBtn").gameObject);
        StartedGame.Wait(1.5f);
        Assert.Equal(held, GameEntity.DataCtrl.Coach.HaveCoachByCoachId(1003));
        Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));
        GameEntity.Coach.GetCoach(1003, false);
        StartedGame.Wait(0.5f);
        Assert.True(coach1003.Find("Bought").gameObject.activeSelf);

        // The coach pack's tip: its title, an original price above the price, whole battle hours.
        StartedGame.Tap(group.Find("ManagerAllPack/#Bg/TipBtn").gameObject);
        StartedGame.Wait(0.5f);
        var tip = GameEntity.UICtrl.GetOpenWindow<UIStoreSpecialPackTipWindow>().transform.Find("#Bg");
        Assert.Equal("All managers pack", tip.Find("TitleBanner/Title").GetComponent<MyText>().text);
        Assert.Equal("USD29.97", tip.Find("BuyBtn/OriginPrice").GetComponent<MyText>().text);
        Assert.EndsWith("+2h", tip.Find("#/Desc2").GetComponent<MyText>().text);
        GameEntity.UICtrl.CloseWindow<UIStoreSpecialPackTipWindow>();
        GameEntity.UICtrl.CloseWindow<UIStoreWindow>();
    }

    [Fact]
    public void SupervisorLevelsWithPropsStarsWithPiecesAndRaisesItsDeviceIncome()
    {
        var data = GameEntity.DataCtrl.Supervisor;
        // A piece, from any reward, unlocks supervisor 1, who works at device 1.
        if (!data.HasSupervisor(1)) GameEntity.BackpackCtrl.AddProps(1901, 1);
        Assert.True(data.HasSupervisor(1));
        var device = GameEntity.Device.GetDeviceById(1);
        double Income() => DeviceCfgHelper.GetDeviceProfit(GameEntity.Terrain.CurrentTerrainId, 1, device.Lvl) * GameEntity.Supervisor.GetSupervisorCurrentIncome(1);
        Assert.Equal(Income(), device.Profit, 6);

        // Level 1 to 2: without the props, the not-enough window sells them for diamonds.
        var win = Open<UISupervisorLevelUpWindow>(w => w.RefreshWindow(1));
        GameEntity.BackpackCtrl.SetProp(15, 0);
        Click(win, "#BG/LevelUpBtn");
        Assert.Equal(1, data.GetNowLevelById(1));
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(GameEntity.UICtrl.GetOpenWindow<UISupervisorLevelUpPropNotEnoughWindow>(), "#BodyArea/PurchaseButton");
        Assert.Equal(5, GameEntity.BackpackCtrl.GetPropsCount(15));
        Assert.Equal(diamonds - 1, Count(PropsIdEnum.Diamond));
        Click(win, "#BG/LevelUpBtn");
        Assert.Equal(2, data.GetNowLevelById(1));
        Assert.Equal(1.5 * 1.2, GameEntity.Supervisor.GetSupervisorCurrentIncome(1), 6);
        Assert.Equal(Income(), device.Profit, 6);

        // Star 1 to 2 takes 5 pieces; short of them, the piece pack window opens.
        GameEntity.BackpackCtrl.SetProp(1901, 4);
        Click(win, "#BG/LevelUpToStarUpBtn");
        var star = GameEntity.UICtrl.GetOpenWindow<UISupervisorStarUpWindow>();
        Click(star, "#BG/StarUpBtn");
        Assert.True(IsOpen<UISupervisorPiecePackWindow>());
        Assert.Equal(1, data.GetNowStarById(1));
        GameEntity.BackpackCtrl.AddProps(1901, 1);
        Click(star, "#BG/StarUpBtn");
        Assert.Equal(2, data.GetNowStarById(1));
        Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(1901));
        Assert.Equal(2 * 1.2, GameEntity.Supervisor.GetSupervisorCurrentIncome(1), 6);
        Assert.Equal(Income(), device.Profit, 6);
        GameEntity.UICtrl.CloseWindow<UISupervisorPiecePackWindow>();
        GameEntity.UICtrl.CloseWindow(star);
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
    }

    [Fact]
    public void SupervisorsLaterLevelAsksTheSeniorPropShortOfItThePiecePackIsUnpaidWithBothOneLevelUpSpendsBoth()
    {
        var data = GameEntity.DataCtrl.Supervisor;
        var bag = GameEntity.BackpackCtrl;
        double common = bag.GetPropsCount(15), senior = bag.GetPropsCount(16), pieces = bag.GetPropsCount(1903);
        bool packOn = data.IsPiecePropPackEntryAvailable();
        int packPiece = data.GetPiecePropPackPieceId();
        try
        {
            // Supervisor 3 (at no device) to level 2 and star 2, where the level-up asks for the senior prop too.
            if (!data.HasSupervisor(3)) bag.AddProps(1903, 1);
            bag.AddProps(15, 5);
            bag.AddProps(1903, 5);
            GameEntity.Supervisor.LevelUpSupervisor(3);
            GameEntity.Supervisor.StarUpSupervisor(3);
            Assert.Equal(2, data.GetNowLevelById(3));
            Assert.Equal(2, data.GetNowStarById(3));

            // Short of it, with no piece pack on offer: this supervisor's piece pack, which is cash and answers unpaid.
            data.ResetPiecePropPackEntry();
            bag.SetProp(15, 25);
            bag.SetProp(16, 0);
            var win = Open<UISupervisorLevelUpWindow>(w => w.RefreshWindow(3));
            Click(win, "#BG/LevelUpBtn");
            Assert.Equal(2, data.GetNowLevelById(3));
            var pack = GameEntity.UICtrl.GetOpenWindow<UISupervisorPiecePackWindow>();
            Assert.True(pack.IsOpening);
            Assert.Equal(1903, data.GetPiecePropPackPieceId());
            Click(pack, "#Main/BuyBtn");
            StartedGame.Wait(1.5f);
            Assert.Equal(25, bag.GetPropsCount(15));
            Assert.Equal(0, bag.GetPropsCount(16));
            GameEntity.UICtrl.CloseWindow(pack);

            // With both: one level-up spends 10 common and 1 senior, once.
            bag.SetProp(16, 3);
            Click(win, "#BG/LevelUpBtn");
            Assert.Equal(3, data.GetNowLevelById(3));
            Assert.Equal(15, bag.GetPropsCount(15));
            Assert.Equal(2, bag.GetPropsCount(16));
            GameEntity.UICtrl.CloseWindow(win);
        }
        finally
        {
            bag.SetProp(15, common);
            bag.SetProp(16, senior);
            bag.SetProp(1903, pieces);
            if (!packOn) data.ResetPiecePropPackEntry();
            data.SetPiecePropPackPiecePropId(packPiece);
        }
    }

    /// <summary>A supervisors' upgrade prop of that count on the counter, made by their own spawn (their timer can't be
    /// waited for within a run).</summary>
    internal static ETTask CreateUpgradeProp(Counter counter, double count) =>
        (ETTask)typeof(SupervisorCtrl).GetMethod("CreateUpgradeProp", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(GameEntity.Supervisor, new object[] { counter, SupervisorConfigHelper.GetLevelUpCommonPropId(), count });

    [Fact]
    public void SupervisorUpgradePropOnACounterIsTappedOnTheTerrainAndCountsOnce()
    {
        StartedGame.Home();
        if (GameEntity.Story.IsPlayingStory) GameEntity.Story.EndStory(GameEntity.Terrain.CurrentTerrainId);
        // A prop made as the supervisors' spawn makes it: on a counter after the first, reserved until it stands, that the
        // player frees of its props and collection (not the one a collection is on its way to).
        GameEntity.Supervisor.ClearUpgradeProp();
        var counter = GameEntity.Device.Counters.First(c => c.counterId != 0 && c.counterId != GameEntity.ActivityPass.CurrentProcessingCountId);
        int propId = SupervisorConfigHelper.GetLevelUpCommonPropId();
        GameEntity.Supervisor.CurrentProcessingCountId = counter.counterId;
        if (GameEntity.ActivityPass.CollectionDict.TryGetValue(counter.counterId, out var collection)) StartedGame.TapUncovered(collection);
        CreateUpgradeProp(counter, 2.0).Coroutine();
        Assert.True(GameStart.RunUntil(() => GameEntity.Supervisor.UpgradePropDict.ContainsKey(counter.counterId), 5));
        var prop = GameEntity.Supervisor.UpgradePropDict[counter.counterId];
        // The counter held as a spawn on its way holds it: the supervisors' next prop (due once a minute, waiting for a
        // free counter) and the pass's collections go to the lowest free counter, which the tap frees.
        GameEntity.Supervisor.CurrentProcessingCountId = GameEntity.ActivityPass.CurrentProcessingCountId = counter.counterId;
        try
        {
            // The host's tap at its screen point: it flies to the supervisors' count, once, and frees the counter.
            double before = GameEntity.BackpackCtrl.GetPropsCount(propId);
            StartedGame.TapUncovered(prop);
            StartedGame.Wait(2);
            Assert.False(GameEntity.DataCtrl.Supervisor.ContainsUpgradeProp(counter.counterId), $"at {prop.transform.position}, counted {GameEntity.BackpackCtrl.GetPropsCount(propId) - before}, the counter's prop holds {GameEntity.DataCtrl.Supervisor.GetUpgradeProp(counter.counterId)}, open {string.Join(",", GameStart.OpenWindows())}");
            Assert.Equal(before + 2, GameEntity.BackpackCtrl.GetPropsCount(propId));
            StartedGame.Tap(prop);
            Assert.Equal(before + 2, GameEntity.BackpackCtrl.GetPropsCount(propId));
        }
        finally
        {
            GameEntity.Supervisor.CurrentProcessingCountId = GameEntity.ActivityPass.CurrentProcessingCountId = -1;
        }
    }

    [Fact]
    public void SupervisorDrawsSpendTicketsAddPiecesAndKeepTheLegendaryPity()
    {
        const string shop = "PageItems/UIStoreSupervisorPageItem(Clone)/ScrollView/#Viewport/Content/UISupervisorStore#/";
        var store = Open<UIStoreWindow>(w => w.InitView(StorePageEnum.Supervisor, StoreSubPageEnum.SupervisorShop));
        StartedGame.Wait(0.5f);
        var data = GameEntity.DataCtrl.Supervisor;

        // The free daily draw, once: a common draw with no ticket.
        Assert.True(GameEntity.Supervisor.HasFreeClaimTimes());
        int common = data.GetCommonDrawCount();
        Click(store, shop + "#Common/FreeDraw");
        Assert.False(GameEntity.Supervisor.HasFreeClaimTimes());
        Assert.Equal(common + 1, data.GetCommonDrawCount());
        Assert.True(IsOpen<UISupervisorLotteryResultsWindow>());

        // Ten super draws spend ten tickets; the pity (10) makes one of them legendary, and the count starts again.
        GameEntity.BackpackCtrl.AddProps(14, 10);
        Click(store, shop + "#Super/TenDrawSuper");
        Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(14));
        Assert.Equal(0, data.GetNoDrawLegendaryCount());
        Assert.True(data.HasSupervisor(3));

        // Without a ticket the draw pack is offered; it is cash, and billing answers unpaid.
        int level = data.GetNowDrawPackLevel();
        Click(store, shop + "#Super/OneDrawSuper");
        var pack = GameEntity.UICtrl.GetOpenWindow<UISupervisorPropPackWindow>();
        Assert.True(pack.IsOpening);
        Click(pack, "#Main/BuyBtn");
        StartedGame.Wait(1.5f);
        Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(14));
        Assert.Equal(level, data.GetNowDrawPackLevel());
        GameEntity.UICtrl.CloseWindow(pack);
        GameEntity.UICtrl.CloseWindow<UISupervisorLotteryResultsWindow>();
        GameEntity.UICtrl.CloseWindow(store);

        // Draws for a stage with no pool config (2) leave a later stage's supervisor in the list of all of them.
        var third = SupervisorConfigHelper.GetSupervisorConfigById(3);
        int stage = third.StageId;
        third.StageId = GameEntity.Terrain.CurrentTerrainId + 1;
        try
        {
            GameEntity.Supervisor.GetRandomOneQualityCardInCommonLevelPool(2, SupervisorQuality.Rare);
            GameEntity.Supervisor.GetRandomOneQualityCardWithRateUpInSuperLevelPool(2, SupervisorQuality.Rare);
            Assert.Contains(3, SupervisorConfigHelper.AllSupervisorIds);
        }
        finally
        {
            third.StageId = stage;
        }
    }

    [Fact]
    public void BattlePassTasksGrantExpNodesClaimLevelsSellForDiamondsVipIsUnpaid()
    {
        var pass = GameEntity.BattlePassCtrl;
        var info = pass.BattlePassInfo;
        Assert.Equal(BattlePassStatus.InProgress, pass.BPStatus);

        // The level-1 node claims once.
        double diamonds = Count(PropsIdEnum.Diamond);
        pass.TryGetBattlePassReward(BattlePassVIPEnum.Normal, 1, Vector3.zero);
        pass.TryGetBattlePassReward(BattlePassVIPEnum.Normal, 1, Vector3.zero);
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 10, Count(PropsIdEnum.Diamond));

        // The login task (counted when the pass started) grants 100 exp: level 2.
        GameEntity.BattlePassTask.TryGetTaskReward(1);
        Assert.Equal(2, info.Level);

        // A level sells for its missing exp in diamonds; without them the code's tip, no level.
        var buy = Open<UIBattlePassBuyLevelWindow>(w => w.InitView(UIBattlePassBuyLevelWindow.BattleTargetWindowType.Battle));
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, 100);
        Click(buy, "#Bg/BtnBuy");
        Assert.Equal(3, info.Level);
        Assert.Equal(0, Count(PropsIdEnum.Diamond));
        Assert.False(pass.TryBuyBattlePassLv());
        Assert.Equal(3, info.Level);
        GameEntity.UICtrl.CloseWindow<UIStoreWindow>();

        // The VIP pass is cash: billing answers unpaid.
        GameEntity.UICtrl.OpenWindow<UIBattlePassBuyVIPWindow>(new object[] { BattlePassVIPEnum.LowVip, UIBattlePassBuyLevelWindow.BattleTargetWindowType.Battle });
        StartedGame.Wait(0.3f);
        Click(GameEntity.UICtrl.GetOpenWindow<UIBattlePassBuyVIPWindow>(), "#Bg/BtnBuy");
        StartedGame.Wait(1.5f);
        Assert.False(info.IsLowVIP);
        GameEntity.UICtrl.CloseWindow<UIBattlePassBuyVIPWindow>();
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, diamonds);
    }

    [Fact]
    public void PrivilegeCardIsUnpaidAndItsDailyRewardIsRefusedWithoutIt()
    {
        var store = GameEntity.DataCtrl.StoreData;
        var win = Open<UIPrivilegeWindow>();
        double diamonds = Count(PropsIdEnum.Diamond);
        // No card: the claim button is hidden, and its handler refuses.
        var receive = win.transform.Find("#Bg/ReceiveRewardBtn").GetComponent<Button>();
        Assert.False(receive.gameObject.activeSelf);
        receive.onClick.Invoke();
        Click(win, "#Bg/SubscriptBtn7");
        StartedGame.Wait(1.5f);
        Assert.False(store.IsSubscriptionWeeklyCard);
        Assert.False(store.TodayIsReceiveWeeklyCardReward);
        Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));
        GameEntity.UICtrl.CloseWindow(win);
    }

    [Fact]
    public void NewPlayerPackPopsInItsSellTimeIsUnpaidAndClosesWhenItEnds()
    {
        var store = GameEntity.DataCtrl.StoreData;
        // Its sell time started when the pack's sub-page opened (device 1 at level 5).
        Assert.True(GameEntity.Store.IsInNewPlayerPackSellTime());
        Assert.True(GameEntity.Store.TryShowNewPlayerPackWindow());
        StartedGame.Wait(0.3f);
        Click(GameEntity.UICtrl.GetOpenWindow<UINewPlayerPackWindow>(), "#bg/btnBuy");
        StartedGame.Wait(1.5f);
        Assert.False(store.IsPurchaseNewPlayerPack);
        Assert.True(IsOpen<UINewPlayerPackWindow>());

        // Three days on, the sell time ends and the window closes.
        store.NewPlayerPackStartTime = GameEntity.DateTime.Now.AddDays(-3).AddSeconds(1);
        StartedGame.Wait(2.5f);
        Assert.False(GameEntity.Store.IsInNewPlayerPackSellTime());
        Assert.False(IsOpen<UINewPlayerPackWindow>());
        Assert.False(GameEntity.Store.TryShowNewPlayerPackWindow());
    }

    /// <summary>On the terrain with the store window released, as the game releases a closed window after a while: its
    /// pages are built again, under an open window (a placeholder row built under a hidden one keeps its buttons unwired).</summary>
    static void HomeWithTheStoreReleased()
    {
        StartedGame.Home();
        GameEntity.UICtrl.DestoryWindow<UIStoreWindow>();
    }

    /// <summary>The store as the game's jump opens it, on that page once its pages are built.</summary>
    static UIStoreWindow StoreOn(StorePageEnum page)
    {
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>() is { IsOpening: true } w && w.CurrSelectedPage == page, 5));
        return GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>();
    }

    [Fact]
    public void BundlesPageShowsItsPacksUnpaidAndItsFreeShovelsClaimOnceThenCountDown()
    {
        HomeWithTheStoreReleased();
        GameEntity.Store.JumpToShop(StorePageEnum.CombinationBundle, StoreSubPageEnum.FreeSholve);
        var content = StoreOn(StorePageEnum.CombinationBundle).transform.Find("PageItems/UIStoreCombinationPageItem(Clone)/ProductList/#Viewport/Content");
        var packs = content.Find("PackContent");
        string Price(string pack) => packs.Find(pack + "/Btn/Price").GetComponent<Text>().text;
        Assert.Equal("$2.99", Price("UIStoreHelmentPackItem#"));
        Assert.Equal("$1.99", Price("UIStoreArenaPackItem#"));
        Assert.Equal("$1.99", Price("UIStorePetPackItem#"));
        Assert.Equal("$1.99", Price("UIStoreFlagPackItem#"));
        Assert.Equal(GameEntity.Store.IsInNewPlayerPackSellTime(), packs.Find("UIStoreNewPlayerPackItem#").gameObject.activeSelf);

        // The pet pack is cash: billing answers unpaid, nothing granted.
        double diamonds = Count(PropsIdEnum.Diamond), petTickets = Count(PropsIdEnum.PetTicket);
        StartedGame.Tap(packs.Find("UIStorePetPackItem#/Btn"));
        StartedGame.Wait(1.5f);
        Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));
        Assert.Equal(petTickets, Count(PropsIdEnum.PetTicket));

        // The free shovels play their ad and grant 5, once; then the claimed mark counts down a day.
        var free = content.Find("FreeEnerge/#Anim");
        Assert.Equal("5", free.Find("#/EnergyCount").GetComponent<Text>().text);
        double shovels = Count(PropsIdEnum.Shovel);
        StartedGame.Tap(free.Find("ReceiveFreeEnergeBtn"));
        Assert.True(GameStart.RunUntil(() => Count(PropsIdEnum.Shovel) > shovels, 10));
        Assert.Equal(shovels + 5, Count(PropsIdEnum.Shovel));
        Assert.False(free.Find("ReceiveFreeEnergeBtn").gameObject.activeSelf);
        free.Find("ReceiveFreeEnergeBtn").GetComponent<Button>().onClick.Invoke();
        StartedGame.Wait(8);
        Assert.Equal(shovels + 5, Count(PropsIdEnum.Shovel));
        Assert.Equal("23h 59m", free.Find("ReceivedReceiveFreeEnerge/CountDown").GetComponent<Text>().text);
        StartedGame.Home();
    }

    [Fact]
    public void SupervisorsCommonPropTapLandsOnItsRowWhichSellsForDiamondsOnceAndNotWhenShort()
    {
        HomeWithTheStoreReleased();
        GameEntity.MainTab.SetTab(MainTabEnum.Supervisor);
        StartedGame.Wait(0.5f);
        StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UISupervisorInventoryWindow>().transform.Find("#Props/CommonProp"));
        var store = StoreOn(StorePageEnum.CurrencyAndTickets);
        uiUIStoreConsumableProductItem Row() => store.gameObject.GetComponentsInChildren<uiUIStoreConsumableProductItem>().SingleOrDefault(r => r.Name.text == "Supervisor training book");
        Assert.True(GameStart.RunUntil(() => Row() != null, 3));
        var row = Row();
        Assert.Equal("10", row.Count.text);

        // 20 diamonds buy the 10 books once; short of them, the tap spends and grants nothing.
        double diamonds = Count(PropsIdEnum.Diamond), books = GameEntity.BackpackCtrl.GetPropsCount(15);
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, 30);
        StartedGame.Tap(row.ExchangeBtn);
        Assert.Equal(10, Count(PropsIdEnum.Diamond));
        Assert.Equal(books + 10, GameEntity.BackpackCtrl.GetPropsCount(15));
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        StartedGame.Tap(row.ExchangeBtn);
        StartedGame.Wait(0.5f);
        Assert.Equal(10, Count(PropsIdEnum.Diamond));
        Assert.Equal(books + 10, GameEntity.BackpackCtrl.GetPropsCount(15));
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, diamonds);
        StartedGame.Home();
    }

    [Fact]
    public void SavingPotFillsOnTerrainUpgradesUpToItsCapAndBreakingItIsUnpaid()
    {
        var pot = GameEntity.DataCtrl.SavingPot;
        Assert.True(pot.IsOpen());
        pot.ResetAccumulateDiamondCount();
        // Each terrain upgrade adds 20 diamonds, up to the pot's 50.
        GameEntity.EventCtrl.TriggerEvent("Event_OnTerrainUpgradeAdded");
        Assert.Equal(20, pot.GetAccumulateDiamondCount());
        GameEntity.EventCtrl.TriggerEvent("Event_OnTerrainUpgradeAdded");
        GameEntity.EventCtrl.TriggerEvent("Event_OnTerrainUpgradeAdded");
        Assert.Equal(50, pot.GetAccumulateDiamondCount());

        // Full, it breaks for cash: billing answers unpaid, the pot stays full and unbought.
        double diamonds = Count(PropsIdEnum.Diamond);
        var win = Open<UISavingPotWindow>();
        Assert.Equal("50/50", win.transform.Find("ProgressBar/AccumulateCount").GetComponent<Text>().text);
        Click(win, "PurchaseBtn");
        StartedGame.Wait(1.5f);
        Assert.False(pot.ThisRoundIsPurchase());
        Assert.Equal(50, pot.GetAccumulateDiamondCount());
        Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));
        GameEntity.UICtrl.CloseWindow(win);

        // The activity pot fills with the activity slot machine's costs, up to its level's 100.
        int act = pot.GetActAccumulateCount();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachine_CostProp", 30));
        Assert.Equal(System.Math.Min(100, act + 30), pot.GetActAccumulateCount());
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnSlotMachine_CostProp", 100));
        Assert.True(pot.IsActSavingCanBuy());
    }

    [Fact]
    public void SupervisorPassTasksGrantExpExpBuysForDiamondsAndAnEndedPassOffersItsRewards()
    {
        var data = GameEntity.DataCtrl.Supervisor;
        var pass = Open<UIBattlePassWindow>();
        Click(pass, "Content/TabGroup_ContentSizeFitter/tabSupervisor/Bg");
        int level = data.GetPassLevel(), exp = data.GetAllPassExp();

        // Levelling a supervisor counts for its pass task, which grants 100 exp once.
        if (!data.HasSupervisor(2)) GameEntity.BackpackCtrl.AddProps(1902, 1);
        GameEntity.BackpackCtrl.AddProps(15, 5);
        GameEntity.Supervisor.LevelUpSupervisor(2);
        GameEntity.Supervisor.ClaimPassTaskReward(2);
        GameEntity.Supervisor.ClaimPassTaskReward(2);
        Assert.Equal(exp + 100, data.GetAllPassExp());
        Assert.Equal(level + 1, data.GetPassLevel());

        // The next level's exp sells at a diamond each; short of them, nothing.
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, 99);
        Assert.False(GameEntity.Supervisor.TryBuyPassExp());
        GameEntity.BackpackCtrl.SetProp(PropsIdEnum.Diamond, 100);
        Assert.True(GameEntity.Supervisor.TryBuyPassExp());
        Assert.Equal(level + 2, data.GetPassLevel());
        Assert.Equal(0, Count(PropsIdEnum.Diamond));

        // Its VIP is cash: billing answers unpaid.
        Click(pass, "Content/UISupervisorPassContent(Clone)/Mid/#rewardTitleNode/vipLowTitle");
        StartedGame.Wait(1.5f);
        Assert.False(data.IsVipAble());

        // Its season over (the save's last pass is another id, with its levels unclaimed), the tab offers them, then clears.
        GameEntity.UICtrl.CloseWindow(pass);
        data.SetLastPassId(data.GetPassId() % SupervisorConfigHelper.GetPassCount() + 1);
        Assert.True(GameEntity.Supervisor.HasLastPassRewardNotClaim());
        pass = Open<UIBattlePassWindow>();
        Click(pass, "Content/TabGroup_ContentSizeFitter/prefab_tabEnum/Bg");
        Click(pass, "Content/TabGroup_ContentSizeFitter/tabSupervisor/Bg");
        var ended = GameEntity.UICtrl.GetOpenWindow<UISupervisorPassExpiredWindow>();
        Assert.True(ended.IsOpening);
        Click(ended, "#Main/#Bg/#BtnGroup/BtnGet");
        StartedGame.Wait(2);
        Assert.True(Count(PropsIdEnum.Diamond) > 0);
        Assert.False(GameEntity.Supervisor.HasLastPassRewardNotClaim());
        GameEntity.UICtrl.CloseWindow(pass);
    }

    static void MoveTheServersClock(long aheadSeconds)
    {
        GameServer.Server.ClockOffsetSeconds = aheadSeconds;
        GameEntity.DateTimeServer.UpdateServerTime(System.DateTimeOffset.UtcNow.ToUnixTimeSeconds() + aheadSeconds);
    }

    [Fact]
    public void GrowthFundClaimsAreRefusedUntilItsVerifiedPurchase()
    {
        // The fund sells on its open days, a cycle of the calendar (3 open, 1 closed): on a closed day the server's
        // clock a day on (the game's too, as a sync brings it), and back after.
        bool closedToday = GameEntity.Supervisor.CurrentGrowthPackState != SupervisorGrowthPackState.Open;
        if (closedToday) MoveTheServersClock(86400);
        StartedGame.Wait(1.2f);
        try
        {
            var data = GameEntity.DataCtrl.Supervisor;
            var win = Open<UISupervisorGrowthWindow>(w => w.Refresh());
            StartedGame.Wait(0.3f);
            Assert.Equal(SupervisorGrowthPackState.Open, GameEntity.Supervisor.CurrentGrowthPackState);
            const string pack1 = "#Main/#Content/ContentScrollArea/Viewport/Content/GameObject(Clone)/#BtnGroup/GetBtn";
            double diamonds = Count(PropsIdEnum.Diamond);

            // Not bought: the claim is refused; buying is cash, and billing answers unpaid.
            Click(win, pack1);
            Click(win, "#Main/#Content/BuyBtn");
            StartedGame.Wait(1.5f);
            Assert.False(data.HasPurchasedGrowthPack);
            Assert.False(data.HasClaimedGrowthPackId(1));
            Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));

            // Behind the check: a purchase verified (as the start re-verifies a kept receipt) buys it, and pack 1 claims.
            GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3(GameEventDefines.Event_OnTradeVerifySuccess, "ws_growthFund_boundle", "receipt", true));
            Assert.True(data.HasPurchasedGrowthPack);
            Click(win, pack1);
            StartedGame.Wait(2);
            Assert.True(data.HasClaimedGrowthPackId(1));
            Assert.Equal(diamonds + 50, Count(PropsIdEnum.Diamond));
            GameEntity.UICtrl.CloseWindow<UICommonNotification>();
            GameEntity.UICtrl.CloseWindow(win);
        }
        finally
        {
            if (closedToday) MoveTheServersClock(0);
        }
    }

    [Fact]
    public void LostBattlePopsTheHelmetPackOnceAndItIsUnpaid()
    {
        var store = GameEntity.DataCtrl.StoreData;
        int pops = store.GetPushPackPopCount(StoreProductEnum.ws_militaryhelment);
        // The lost battle's notice closes: the helmet pack pops (its limit is one pop an hour).
        var lost = Open<UICommonBattleFail>(w => w.InitView());
        GameEntity.UICtrl.CloseWindow(lost);
        StartedGame.Wait(0.5f);
        var pack = GameEntity.UICtrl.GetOpenWindow<UIHelmentPushPackWindow>();
        Assert.True(pack.IsOpening);
        Assert.Equal(pops + 1, store.GetPushPackPopCount(StoreProductEnum.ws_militaryhelment));
        Click(pack, "#/Btn");
        StartedGame.Wait(1.5f);
        Assert.False(store.HasBuyHelmentPack(0));
        GameEntity.UICtrl.CloseWindow(pack);

        // The next lost battle within the hour pops nothing.
        lost = Open<UICommonBattleFail>(w => w.InitView());
        GameEntity.UICtrl.CloseWindow(lost);
        StartedGame.Wait(0.5f);
        Assert.False(IsOpen<UIHelmentPushPackWindow>());
        Assert.Equal(pops + 1, store.GetPushPackPopCount(StoreProductEnum.ws_militaryhelment));
    }

    [Fact]
    public void WebPayIsOfferedToUsPayersItsOrdersAreClaimedOnceAndItsWeeklyRewardsClaim() =>
        WithWebOrder("web-1", "ws_purchase_diamond_1", () =>
    {
        var store = GameEntity.DataCtrl.StoreData;
        // A US user (the native side's answer) who paid before, on an earlier day.
        GameEntity.BridgeCtrl.CheckIfUserIsUSUser("1");
        GameEntity.EventCtrl.TriggerEvent(GameEventArgsPool.Args3(GameEventDefines.Event_OnTradeVerifySuccess, "ws_purchase_diamond_1", "receipt", true));
        store.SetFirstPurchaseTime(GameEntity.DateTime.Now.AddDays(-1));
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();

        // Below the threshold (4.5) billing is asked; at it, the web shop is offered and opens its page.
        GameEntity.Store.Buy(StoreProductEnum.ws_purchase_diamond_1);
        StartedGame.Wait(1.5f);
        Assert.False(IsOpen<UIChannelPay>());
        GameEntity.Store.Buy(StoreProductEnum.ws_supervisor_pack_1);
        StartedGame.Wait(0.3f);
        Click(GameEntity.UICtrl.GetOpenWindow<UIChannelPay>(), "#/#chanel/#Top/channelBtn");
        Assert.Contains(Application.openedUrls, u => u.Contains("sku=ws_supervisor_pack_1"));

        // The server's unclaimed web order is claimed and granted once, with its bonus diamonds.
        double diamonds = Count(PropsIdEnum.Diamond);
        int times = store.WebPayTimesThisWeek;
        GameEntity.ThirdChannelPay.ReplenishOrders(false);
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 100 + 10, Count(PropsIdEnum.Diamond));
        Assert.Equal(times + 1, store.WebPayTimesThisWeek);
        GameEntity.ThirdChannelPay.ReplenishOrders(true);
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 110, Count(PropsIdEnum.Diamond));

        // The week's first web payment claims its progress reward, once.
        Assert.True(ChannelPayCfgHelper.IsChannelPayRewardCanGet(1));
        GameEntity.ThirdChannelPay.GetChannelPayReward(1);
        Assert.False(ChannelPayCfgHelper.IsChannelPayRewardCanGet(1));
        Assert.False(ChannelPayCfgHelper.IsChannelPayRewardCanGet(2));
        GameEntity.BridgeCtrl.CheckIfUserIsUSUser("0");
        GameEntity.UICtrl.CloseWindow<UIChannelPayWeeklyWindow>();
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow<UIChannelPay>();
    });

    [Fact]
    public void CumulativeTopUpReadsTheServerTotalAndItsTierAndDailyRewardsClaimOnce()
    {
        var data = GameEntity.DataCtrl.CumulativePay;
        var pay = GameEntity.CumulativePay;
        Assert.Equal(CumulativePayActivityState.Open, pay.State);
        // The server holds a total (paid on another device); the window reads it.
        GameEntity.WebRequest.RequestAppendCumulativePay(RankIdEnum.CumulativePay, 5, pay.ServerSeasonId, pay.ServerActivityId).Coroutine();
        StartedGame.Wait(1);
        double total = data.CumulativePay;
        var win = Open<UICumulativePayWindow>();
        StartedGame.Wait(1);
        Assert.True(data.CumulativePay >= 5 && data.CumulativePay >= total);

        // Tier 1 claims once; the daily diamonds once a day.
        double diamonds = Count(PropsIdEnum.Diamond);
        Assert.True(CumulativePayCfgHelper.IsRewardCanGet(data.CurActivityId, 1));
        pay.GetReward(1);
        Assert.False(CumulativePayCfgHelper.IsRewardCanGet(data.CurActivityId, 1));
        pay.GetDailyReward();
        pay.GetDailyReward();
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 50 + 20, Count(PropsIdEnum.Diamond));
        GameEntity.UICtrl.CloseWindow(win);
    }

    [Fact]
    public void CumulativeTopUpShowsItsTierTargetsAndRefusesATierItsTotalHasNotReached()
    {
        var data = GameEntity.DataCtrl.CumulativePay;
        var pay = GameEntity.CumulativePay;
        // The targets are priced through the everyday pack's price (0.99 in dollars here): tier 2 asks 9.99.
        // The season's total starts again (as a new season clears it, here and on the server), then 5 is paid.
        async ETTask Restart()
        {
            var (_, own, _) = await GameEntity.WebRequest.RequestGetCumulativePay(RankIdEnum.CumulativePay, pay.ServerSeasonId, pay.ServerActivityId);
            await GameEntity.WebRequest.RequestAppendCumulativePay(RankIdEnum.CumulativePay, 5 - own.Score, pay.ServerSeasonId, pay.ServerActivityId);
        }
        Restart().Coroutine();
        StartedGame.Wait(1);
        data.ClearCumulativePayData();
        var win = Open<UICumulativePayWindow>();
        StartedGame.Wait(1);
        Assert.Equal(5, data.CumulativePay, 6);

        // Tier 1 (0.99) offers its claim; tier 2 reads the total over its target and offers the store: it is refused.
        var content = win.transform.Find("MainContent/#Main/#/SV/Viewport/Content");
        Transform Row(string progress)
        {
            for (int i = 0; i < content.childCount; i++)
                if (content.GetChild(i).Find("txtProgress").GetComponent<Text>().text == progress) return content.GetChild(i);
            return null;
        }
        Assert.True(Row("5/0.99").Find("btnGet").gameObject.activeSelf);
        var row = Row("<color=#D73E3E>5</color>/9.99");
        Assert.False(row.Find("btnGet").gameObject.activeSelf);
        Assert.True(row.Find("btnJump").gameObject.activeSelf);
        Assert.False(CumulativePayCfgHelper.IsRewardCanGet(data.CurActivityId, 2));
        Assert.False(data.IsRewardClaimed(2));
        GameEntity.UICtrl.CloseWindow(win);
    }

    [Fact]
    public void ActivityTerrainStoreShowsItsPageAndItsAdTokensGrantOncePerAdUpToTheLimit()
    {
        StartedGame.InTheActivityTerrain(() =>
        {
            int terrain = GameEntity.DataCtrl.ActivityTerrain.CurTerrainId;
            // the bottom bar's store tab opens the terrain's page: its tokens for an ad and its cash products
            GameEntity.MainTab.SetTab(MainTabEnum.Store);
            StartedGame.Wait(1);
            var store = GameEntity.UICtrl.GetOpenWindow<UIStoreWindow>();
            Assert.Equal(ActivityTerrainCfgHelper.GetActTerrainStorePage(terrain), store.CurrSelectedPage);
            var content = store.transform.Find("PageItems/UIStoreOperationPageItem2(Clone)/ProductScrollView/#Viewport/Content");
            var ad = content.Find("#FreeChest/Btn/watchAdBtn#");
            int token = ActivityTerrainCfgHelper.GetDrawCoinPropId(terrain);
            for (int i = GameEntity.DataCtrl.StoreData.TodayFreePropADTimes; i < ActivityTerrainCfgHelper.GetStoreFreePropADUplimit(terrain); i++)
            {
                double tokens = GameEntity.BackpackCtrl.GetPropsCount(token);
                StartedGame.Tap(ad);
                StartedGame.Wait(8);
                Assert.Equal(tokens + 2, GameEntity.BackpackCtrl.GetPropsCount(token));
            }
            Assert.False(ad.gameObject.activeSelf);
            Assert.False(GameEntity.DataCtrl.StoreData.IsCanReceiveFreeProduct(StoreProductEnum.ws_activity_freetokens));
            // the tokens go back: the slot machine's test counts its own
            GameEntity.BackpackCtrl.CostProps(token, GameEntity.BackpackCtrl.GetPropsCount(token));
        });
    }

    [Fact]
    public void ThePageOfDailyDealsIsWhereTheSeniorPropButtonLandsAndItsFreeTicketIsClaimedOnce()
    {
        HomeWithTheStoreReleased();
        // The supervisors' tab, then its senior prop: the store opens on page 5, its daily and weekly packs at their prices.
        StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UIBottomWindow>().transform.Find("#Bg/UIMainSupervisorItem#/Btn"));
        StartedGame.Wait(1);
        StartedGame.Tap(GameEntity.UICtrl.GetOpenWindow<UISupervisorInventoryWindow>().transform.Find("#Props/SuperProp"));
        var store = StoreOn(StorePageEnum.RepetitionOnSale);
        var content = store.transform.Find("PageItems/UIStoreRepetitionOnSalePageItem(Clone)/ProductScrollView/#Viewport/Content");
        string Prices() => string.Join(" ", store.gameObject.GetComponentsInChildren<uiUIRepetitionOnSaleProductItem>().Select(p => p.Price.text));
        Assert.True(GameStart.RunUntil(() => Prices() == "$0.99 $1.99 $4.99", 5), Prices());

        // The free ticket: one role ticket, then its countdown in place of the button.
        var ticket = content.Find("FreeRoleTicketItem/#Anim");
        double tickets = Count(PropsIdEnum.RoleTicket);
        StartedGame.Tap(ticket.Find("ReceiveFreeRoleTicketBtn"));
        Assert.True(GameStart.RunUntil(() => Count(PropsIdEnum.RoleTicket) == tickets + 1, 5));
        Assert.False(ticket.Find("ReceiveFreeRoleTicketBtn").gameObject.activeSelf);
        // A day's countdown: "23h 59m", or "1d" when the claim's stored second rounds the rest up to a whole day.
        Assert.Matches(@"^(23h|1d)", ticket.Find("ReceivedRoleTicket/CountDown").GetComponent<MyText>().text);
        StartedGame.Home();
    }

    [Fact]
    public void TheWeeklyDealsOfPage5CountDownToNextMonday()
    {
        HomeWithTheStoreReleased();
        // The week starts when the weekly pack's system opens with the store (device 1 level 5): on a new save its
        // countdown reads the time to next Monday's midnight, not a negative time.
        GameEntity.Store.JumpToShop(StorePageEnum.RepetitionOnSale, StoreSubPageEnum.WeeklyPack);
        var store = StoreOn(StorePageEnum.RepetitionOnSale);
        string CountDown() => store.gameObject.GetComponentsInChildren<uiUIRepetitionOnSaleSubTagItem>().SingleOrDefault(t => t.Title.text == "Weekly deals")?.CountDown.text;
        string ToMonday()
        {
            var now = GameEntity.DateTime.Now;
            return "：" + TimeFormatUtils.ToString((now.Date.AddDays(7 - ((int)now.DayOfWeek + 6) % 7) - now).TotalSeconds);
        }
        Assert.True(GameStart.RunUntil(() => CountDown()?.EndsWith(ToMonday()) == true, 5), CountDown());
        StartedGame.Home();
    }

    static uiUISupervisorStore SupervisorShop(UIStoreWindow store)
    {
        Assert.True(GameStart.RunUntil(() => store.gameObject.GetComponentsInChildren<uiUISupervisorStore>().Length == 1, 5));
        StartedGame.Wait(0.3f);
        return store.gameObject.GetComponentsInChildren<uiUISupervisorStore>()[0];
    }

    [Fact]
    public void SupervisorsFreeDrawTappedTwiceQuicklyDrawsOnce()
    {
        HomeWithTheStoreReleased();
        var data = GameEntity.DataCtrl.Supervisor;
        data.NewDay();
        var store = Open<UIStoreWindow>(w => w.InitView(StorePageEnum.Supervisor, StoreSubPageEnum.SupervisorShop));
        var free = SupervisorShop(store).FreeDraw.gameObject;
        int common = data.GetCommonDrawCount();
        // Two clicks as the EventSystem hands them, the second before the panel's next one-second refresh.
        ExecuteEvents.Execute(free, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        ExecuteEvents.Execute(free, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);
        StartedGame.Wait(0.3f);
        Assert.Equal(common + 1, data.GetCommonDrawCount());
        Assert.False(free.activeSelf);
        GameEntity.UICtrl.CloseWindow<UISupervisorLotteryResultsWindow>();
        GameEntity.UICtrl.CloseWindow(store);
    }

    [Fact]
    public void SupervisorsCumulativeRewardClaimShowsTheChosenSupervisorAlone()
    {
        HomeWithTheStoreReleased();
        var store = Open<UIStoreWindow>(w => w.InitView(StorePageEnum.Supervisor, StoreSubPageEnum.SupervisorShop));
        var shop = SupervisorShop(store);
        GameEntity.Supervisor.AddSuperDraw(SupervisorConfigHelper.GetSuperCumulativeNeedCount());
        shop.CumulativeRewardCard.OnPointerClick(new PointerEventData(EventSystem.current));
        StartedGame.Wait(0.5f);
        var select = GameEntity.UICtrl.GetOpenWindow<UISupervisorDrawSelectWindow>();
        select.gameObject.GetComponentsInChildren<uiUISupervisorCumulativeRewardSlot>().First().CharacterIcon.OnPointerClick(new PointerEventData(EventSystem.current));
        Click(select, "#Main/ClaimButton");
        StartedGame.Wait(0.5f);

        // The results window shows the one claimed supervisor, without the draw's book.
        var results = GameEntity.UICtrl.GetOpenWindow<UISupervisorLotteryResultsWindow>();
        Assert.True(results.IsOpening);
        Assert.False(results.transform.Find("#Main/Book").gameObject.activeSelf);
        Assert.Equal(1, results.transform.Find("#Main/Group#").Cast<Transform>().Count(t => t.gameObject.activeSelf));
        Assert.False(GameEntity.Supervisor.CanClaimSuperDrawReward());
        GameEntity.UICtrl.CloseWindow(results);
        GameEntity.UICtrl.CloseWindow(store);
    }
}
