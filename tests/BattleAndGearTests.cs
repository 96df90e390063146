using System.Linq;
using System.Reflection;
using Dortario.Framework;
using Dortario.Game;
using Dortario.Game.Battle;
using Dortario.PB;
using ET;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[Collection("EngineLoop")]
public class BattleAndGearTests
{
    public BattleAndGearTests(StartedGame game)
    {
        Assert.True(game.Started);
        // Tactics, flags, pets and idle income open at player level 1, which digs' experience gives.
        if (GameEntity.DataCtrl.PlayerData.GetLv() < 1) GameEntity.Player.UpgradeLv();
        // Explore opens at device 1 level 3, the challenge tab at 4, the gear tab at 5: raised as the upgrade button does.
        int lv = GameEntity.DataCtrl.TerrainData.GetDeviceLvlById(GameEntity.Terrain.CurrentTerrainId, 1);
        if (lv >= 5) return;
        GameEntity.DataCtrl.TerrainData.UpgradeDeviceLvl(GameEntity.Terrain.CurrentTerrainId, 1, 5 - lv);
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1("Event_OnDeviceUpgradeLvl", 1));
        StartedGame.Wait(0.5f);
    }

    static double Count(PropsIdEnum prop) => GameEntity.BackpackCtrl.GetPropsCount((int)prop);

    // A tap's click, as the EventSystem hands it to the button.
    static void Click(UIBase w, string path) =>
        w.transform.Find(path).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));

    static T Win<T>() where T : UIWindow => GameEntity.UICtrl.GetOpenWindow<T>();

    // The tab a test works on, with the pop-ups of earlier steps (packs, guides, stories, results) closed.
    static void OnTab(MainTabEnum tab)
    {
        GameEntity.MainTab.SetTab(tab);
        // its screen may take longer to open on a busy machine
        StartedGame.Wait(1.5f);
        GameEntity.UICtrl.CloseAllWindow();
        CloseAll<UIStoryWindow>();
    }

    // The gear tab without its unlock guide; its bag.
    static Transform GearBag()
    {
        OnTab(MainTabEnum.GearBag);
        CloseAll<UIGuideUnlockSystemWindow>();
        return Win<UIGearWindow>().transform.Find("#BottomPin/ui#UIGearBagItem");
    }

    // A choice the code asks to confirm: its first button.
    static void ConfirmIfAsked()
    {
        StartedGame.Wait(0.2f);
        if (GameEntity.UICtrl.HasOpen<UICommonNotification>()) Click(Win<UICommonNotification>(), "#/BtnOne");
    }

    // Windows open on a later frame: let them, then close every instance.
    static void CloseAll<T>() where T : UIWindow
    {
        StartedGame.Wait(0.3f);
        foreach (UIGroupEnum g in System.Enum.GetValues(typeof(UIGroupEnum)))
            foreach (var w in GameEntity.UICtrl.GetAllOpenWindows(g)?.OfType<T>().ToList() ?? new()) GameEntity.UICtrl.CloseWindow(w);
    }

    [Fact]
    public void ExploreDigsForEquipmentDressesItAndAutoExploresUntilTheShovelsRunOut()
    {
        OnTab(MainTabEnum.Explore);
        var explore = Win<UIExploreWindow>();
        GameEntity.BackpackCtrl.SetProp((int)PropsIdEnum.Shovel, 3);
        int exp = GameEntity.DataCtrl.PlayerData.GetExp(), lv = GameEntity.DataCtrl.PlayerData.GetLv();
        double coins = Count(PropsIdEnum.Coin);

        // A dig spends a shovel, plays out and offers the equipment it rolled; dressing it settles the dig.
        Click(explore, "#bg/ui#UIExploreBtnItem/Btn");
        Assert.Equal(2, Count(PropsIdEnum.Shovel));
        StartedGame.Wait(3);
        var info = Win<UIEquipInfoWindow>();
        Assert.True(info.IsOpening);
        Click(info, "ViewRoot/ui#DropEquipItem/ButtonGroup/DressBtn");
        Assert.NotEmpty(GameEntity.DataCtrl.Equip.GetAllDressedEquipIds());
        Assert.True(Count(PropsIdEnum.Coin) > coins);
        Assert.True(GameEntity.DataCtrl.PlayerData.GetExp() == exp + 5 || GameEntity.DataCtrl.PlayerData.GetLv() == lv + 1);

        // Auto-explore keeping only the rarest quality and more power breaks every find down, until the shovels are gone.
        GameEntity.Loot.AutoLooter.SetMinimumEquipQuality(EquipQuality.Relic1);
        GameEntity.Loot.AutoLooter.SetQualityAndPowerSelectType(AutoLooterSelectType.And);
        Click(explore, "#bg/ui#UIExploreAutoBtnItem/Btn");
        StartedGame.Wait(1);
        Click(Win<UIAutoExploreWindow>(), "#Bg/BtnStart");
        Assert.True(GameEntity.Loot.IsAutoLooting);
        StartedGame.Wait(6);
        Assert.False(GameEntity.Loot.IsAutoLooting);
        Assert.Equal(0, Count(PropsIdEnum.Shovel));
        Assert.False(GameEntity.UICtrl.HasOpen<UIEquipInfoWindow>());

        // With no shovel left a dig does nothing.
        Click(explore, "#bg/ui#UIExploreBtnItem/Btn");
        Assert.False(GameEntity.Loot.IsLooting);
        GameEntity.Loot.AutoLooter.SetMinimumEquipQuality(EquipQuality.Normal1);
        GameEntity.Loot.AutoLooter.SetQualityAndPowerSelectType(AutoLooterSelectType.Or);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    // The boss button's window, its fight button, then frames until the battle world has played the fight out.
    static void FightBoss(UIExploreWindow explore)
    {
        Click(explore, "ui#UIExploreBossBtnItem/Btn");
        StartedGame.Wait(0.3f);
        Click(Win<UIBossDetailWindow>(), "#Bg/FightBtn");
        for (int i = 0; i < 60 && GameEntity.Battle.IsInBattle; i++) StartedGame.Wait(0.5f);
        Assert.False(GameEntity.Battle.IsInBattle);
    }

    [Fact]
    public void BossBattlesAreWonForTheirChestsAndLostToAStrongerBoss()
    {
        OnTab(MainTabEnum.Explore);
        var explore = Win<UIExploreWindow>();
        var battle = GameEntity.DataCtrl.Battle;
        Assert.Equal((1, 1), battle.GetChallengingChapterAndLv());

        // The first boss's chest goes straight to the bag; the next one offers its two boxes.
        double chests = Count(PropsIdEnum.PrintBox_Explore_1);
        FightBoss(explore);
        Assert.Equal((1, 2), battle.GetChallengingChapterAndLv());
        Assert.Equal(chests + 1, Count(PropsIdEnum.PrintBox_Explore_1));
        CloseAll<UIOpenChestWindow>();
        FightBoss(explore);
        Assert.Equal((1, 3), battle.GetChallengingChapterAndLv());
        StartedGame.Wait(0.5f);
        Click(Win<UIFightVictoryWindow>(), "tranLeftBox/UIFightVictoryBoxItem(Clone)/btnGet");
        Assert.Equal(chests + 2, Count(PropsIdEnum.PrintBox_Explore_1));
        Assert.False(GameEntity.UICtrl.HasOpen<UIFightVictoryWindow>());
        CloseAll<UIOpenChestWindow>();

        // The third boss is far stronger: the fight is lost and the level stays.
        FightBoss(explore);
        Assert.Equal((1, 3), battle.GetChallengingChapterAndLv());
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UICommonBattleFail>(), 10));   // the defeat window opens a little after the battle ends
        CloseAll<UICommonBattleFail>();

        // A unit's HP bar: the same value again while the trailing layer still moves lets it arrive.
        BattleUnitHPBar_AutoFollow bar = null;
        async ETTask NewBar() => bar = await GameEntity.AutoFollowCtrl.CreateAutoFollowEntityAsync<BattleUnitHPBar_AutoFollow>(
            "Assets/ResBundles/Prefabs/AutoFollow/CombatUnitHPBar.prefab", GameEntity.EffectCtrl.transform, float.MaxValue);
        NewBar().Coroutine();
        Assert.True(GameStart.RunUntil(() => bar != null, 5));
        bar.SetProgress(1, false);
        bar.SetProgress(0.5f);
        StartedGame.Wait(0.3f);
        bar.SetProgress(0.5f);
        StartedGame.Wait(0.5f);
        Assert.Equal(0.5f, bar.transform.Find("Slider").GetComponent<Slider>().value);
        bar.Hide();

        // A hit effect played with its own scale and angle keeps them.
        GameEntity.EffectCtrl.Play<EffectController>(EffectEnum.Hit_Default, Vector3.zero, null, Vector3.one * 3, new Vector3(0, 0, 90));
        StartedGame.Wait(0.2f);
        Assert.Contains(GameEntity.EffectCtrl.GetComponentsInChildren<EffectController>(),
            e => e.isPlaying && e.transform.localScale == Vector3.one * 3 && Mathf.Approximately(e.transform.eulerAngles.z, 90));
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void IdleBattleIncomeFillsToItsCapAndIsClaimedAndBoughtWithDiamondsTwiceADay()
    {
        Assert.True(GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.Afkincome));
        OnTab(MainTabEnum.Explore);
        Click(Win<UIExploreWindow>(), "ui#UIAFKIncomeBtn/btn");
        StartedGame.Wait(0.3f);
        var win = Win<UIAFKIncomeWindow>();
        var afk = GameEntity.DataCtrl.BattleAFKIncome;
        double material = Count(PropsIdEnum.GearMaterial1), diamonds = Count(PropsIdEnum.Diamond);

        // Two diamond buys a day, 10 then 20, each paying two periods at once; the third is refused.
        Click(win, "#/#node/bottomNode/btnDiamondGet");
        Click(win, "#/#node/bottomNode/btnDiamondGet");
        Click(win, "#/#node/bottomNode/btnDiamondGet");
        Assert.Equal(diamonds - 30, Count(PropsIdEnum.Diamond));
        Assert.True(Count(PropsIdEnum.GearMaterial1) >= material + 40);
        CloseAll<UICommonRewardWindow>();

        // The income timer runs; its periods (more than the cap holds, with the coaches' battle hours too) stop adding at the cap, and claiming grants and empties the store.
        Assert.True(GameEntity.TimerCtrl.ExistTimer("BattleAFKIncomeCtrlTimer"));
        GameEntity.BattleAFKIncome.AddRewardByTimes(1000);
        Assert.True(GameEntity.BattleAFKIncome.IsFull());
        double stored = afk.GetGearMaterial1Count();
        Assert.Equal(GameEntity.BattleAFKIncome.GetMaxCapacity(), stored);
        material = Count(PropsIdEnum.GearMaterial1);
        Click(win, "#/#node/bottomNode/btnGet");
        Assert.Equal(material + stored, Count(PropsIdEnum.GearMaterial1));
        Assert.False(GameEntity.BattleAFKIncome.CanGetReward());
        CloseAll<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void PrintsBuildGearThatDressesOrBreaksDownAndPiecesMergeIntoGear()
    {
        var data = GameEntity.DataCtrl.Blueprint;
        var bag = GearBag();
        void Tap(string path) => bag.Find(path).GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));

        // No random print: the build button only tells so.
        data.SetRandomPrintNum(0);
        Tap("BtnBuildRandomBlueprint");
        Assert.False(GameEntity.AutoBuildGear.IsBuilding);

        // A random print builds a gear offered beside the slot's; dressing it raises the income.
        GameEntity.Blueprint.AddRandomPrint(2);
        int gears = data.GetAllGears().Length;
        Tap("BtnBuildRandomBlueprint");
        StartedGame.Wait(1.5f);
        Assert.Equal(1, data.GetRandomPrintNum());
        Click(Win<UIGearCompareWindow>(), "ViewRoot/ui#BuildGearItem/ButtonGroup/btnDress");
        ConfirmIfAsked();
        Assert.True(data.TryGetDressedGearUniqueId(1, out _));
        Assert.True(BlueprintCfgHelper.GetDressedGearIncomeAdditionPercent() > 0);

        // The next one is broken down into proficiency material and divine stone.
        double material = Count(PropsIdEnum.ProficiencyLvMaterial1), stones = Count(PropsIdEnum.DivineStone);
        Tap("BtnBuildRandomBlueprint");
        StartedGame.Wait(1.5f);
        Click(Win<UIGearCompareWindow>(), "ViewRoot/ui#BuildGearItem/ButtonGroup/btnDecompose");
        ConfirmIfAsked();
        Assert.True(Count(PropsIdEnum.ProficiencyLvMaterial1) > material && Count(PropsIdEnum.DivineStone) > stones);

        // Three pieces merge into a gear.
        GameEntity.BackpackCtrl.AddProps(51, 3);
        gears = data.GetAllGears().Length;
        GameEntity.UICtrl.OpenWindow<UIGearPieceComposizeWindow>(w => w.InitView(EquipQuality.Normal1));
        StartedGame.Wait(0.3f);
        Click(Win<UIGearPieceComposizeWindow>(), "#Bg/ComposizeButton");
        StartedGame.Wait(0.8f);
        Assert.Equal(gears + 1, data.GetAllGears().Length);
        Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(51));
        GameEntity.UICtrl.CloseWindow<UIGearPieceComposizeWindow>();

        // The break-down window takes every gear but the worn one and each slot's best (one slot here).
        Tap("BtnDecomposeGear");
        StartedGame.Wait(0.3f);
        var decompose = Win<UIDecomposeWindow>();
        Click(decompose, "MidNode/ui#UIDecomposeBagItem/#SelectAllNode/SelectAllBtn");
        Click(decompose, "MidNode/ui#UIDecomposeBagItem/BtnDecompose");
        Assert.True(data.GetAllGears().Length <= 2);
        Assert.True(data.TryGetDressedGearUniqueId(1, out _));
        GameEntity.UICtrl.CloseWindow(decompose);

        // A tab's tap marks it, and only it, as selected.
        Tap("BtnSelect_Print#");
        Assert.True(bag.Find("BtnSelect_Print#/SelectNode").gameObject.activeSelf);
        Assert.False(bag.Find("BtnSelect_Print#/NoSelectNode").gameObject.activeSelf);
        Assert.False(bag.Find("BtnSelect_All#/SelectNode").gameObject.activeSelf);
        Tap("BtnSelect_All#");
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    static void Tap(Transform t) => t.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));

    // The challenge tab's entrance row for a dungeon id (999: the arena).
    static Transform Entrance(int dungeonId)
    {
        OnTab(MainTabEnum.Challenge);
        var rows = Win<UIDungeonEntranceWindow>().transform.Find("#Center/#ScrollArea/#VisibleArea/Container#");
        return rows.GetChild(dungeonId == 999 ? 2 : dungeonId - 1);
    }

    [Fact]
    public void ArenaRanksThePlayerOnTheServerAFightSpendsATicketAndCommitsItsScore()
    {
        Tap(Entrance(999).Find("Content/EnterButton"));
        StartedGame.Wait(2);
        CloseAll<UIArenaSeasonFirstEnterWindow>();
        var arena = GameEntity.Arena;
        Assert.True(GameEntity.UICtrl.HasOpen<UIArenaMainWindow>());
        Assert.Equal(3, arena.ArenaFighterList.Count);
        double score = arena.ArenaScore, tickets = DungeonCfgHelper.GetTicketNum(999);

        // The weakest seeded fighter is beaten: a ticket is spent, the server scores the win and the victory shows.
        var list = Win<UIArenaMainWindow>().transform.Find("#bottomBg/tf_fighterCircleList/Viewport/Content");
        Tap(list.Cast<Transform>().First(r => r.Find("txt_name").GetComponent<MyText>().text == "Ilse").Find("btn_fight"));
        StartedGame.Wait(0.5f);
        Click(Win<UIArenaPlayerFightWindow>(), "bg_reward/btn_fight");
        Assert.Equal(tickets - 1, DungeonCfgHelper.GetTicketNum(999));
        for (int i = 0; i < 60 && !GameEntity.UICtrl.HasOpen<UIArenaBattleVictoryWindow>(); i++) StartedGame.Wait(0.5f);
        double won = arena.ArenaScore;
        Assert.True(won > score);
        GameEntity.Rank.RequestGetRankDataByRankIdEnum(RankIdEnum.Arena).Coroutine();
        StartedGame.Wait(0.5f);
        Assert.Equal(won, (double)arena.ArenaScore);

        // Its boxes: the plain one goes to the bag.
        Click(Win<UIArenaBattleVictoryWindow>(), "#content/btn_next");
        StartedGame.Wait(0.5f);
        double chests = Count(PropsIdEnum.PrintBox_Arena_1);
        Click(Win<UIFightVictoryWindow>(), "tranLeftBox/UIFightVictoryBoxItem(Clone)/btnGet");
        Assert.Equal(chests + 1, Count(PropsIdEnum.PrintBox_Arena_1));
        CloseAll<UIOpenChestWindow>();

        // The first-victory task pays conqueror points, which reach the first milestone; it pays once.
        double points = Count(PropsIdEnum.ArenaPoints), diamonds = Count(PropsIdEnum.Diamond);
        GameEntity.ArenaTask.GetTaskAwardAndClearTaskUselessData(1, 1);
        Assert.Equal(points + 10, Count(PropsIdEnum.ArenaPoints));
        var milestone = arena.SeasonArenaMilestoneList[0];
        arena.PickArenaMilestoneReward(milestone);
        arena.PickArenaMilestoneReward(milestone);
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 20, Count(PropsIdEnum.Diamond));
        // A day's reward needs yesterday's rank, which a player new today has not.
        Assert.False(arena.DailyRewardCanPick());
        CloseAll<UIArenaMainWindow>();
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void ArenaTicketWindowsAdRowGivesOneTicketOnceAndHidesAtItsQuota()
    {
        Tap(Entrance(999).Find("Content/EnterButton"));
        StartedGame.Wait(2);
        CloseAll<UIArenaSeasonFirstEnterWindow>();
        double tickets = Count(PropsIdEnum.ArenaTicket);
        try
        {
            // The top bar's arena "+" opens the ticket window while today's ad or buys are left.
            Tap(Win<UITopWindow>().transform.Find("imgBg/ui#UIMainCurrencyItem/#/ui#UIMainTopArenaItem/Btn"));
            StartedGame.Wait(0.3f);
            var row = Win<UIBugArenaTicketWindow>().transform.Find("ui#UIBugArenaTicketItem");

            // The ad (6 s) gives one ticket and the row hides at its quota (one a day).
            Tap(row.Find("#ContentArea/WatchAdButton#"));
            StartedGame.Wait(8);
            Assert.Equal(tickets + 1, Count(PropsIdEnum.ArenaTicket));
            Assert.False(row.gameObject.activeSelf);
        }
        finally
        {
            GameEntity.DataCtrl.Arena.ResetDataByDayChange();
            GameEntity.BackpackCtrl.SetProp(PropsIdEnum.ArenaTicket, tickets);
            CloseAll<UIBugArenaTicketWindow>();
            CloseAll<UIArenaMainWindow>();
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        }
    }

    [Fact]
    public void PetChestsDrawWithPityAndPetsFeedDeployLockAndFuse()
    {
        var pets = GameEntity.DataCtrl.Pet;
        Assert.Empty(pets.PetUidList);
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.PetTicket, 1);
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.PetBone, 10);
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 80);
        OnTab(MainTabEnum.Explore);
        Click(Win<UIExploreWindow>(), "#bg/ui#UIExplorePetItem/Btn");
        StartedGame.Wait(0.3f);
        var boxes = Win<UIPetBoxWindow>().transform.Find("#Bg/ui#PetBoxGroupItem/BoxGroup");

        // The ticket chest's first pet is the fixed starter; the diamond chest gives Rare1, and every third draw is raised to Epic1.
        double diamonds = Count(PropsIdEnum.Diamond);
        Tap(boxes.Find("Box1/LotteryBtn"));
        for (int i = 0; i < 4; i++) Tap(boxes.Find("Box2/LotteryBtn"));
        Assert.Equal(diamonds - 80, Count(PropsIdEnum.Diamond));
        var qualities = pets.PetUidList.Select(u => pets.GetPetByUid(u).Quality).ToList();
        Assert.Equal(new[] { EquipQuality.Normal1, EquipQuality.Rare1, EquipQuality.Rare1, EquipQuality.Epic1, EquipQuality.Rare1 }, qualities);
        Assert.Equal(1, pets.GetGuaranteeDrawCount());
        // No ticket left: the ticket chest draws nothing.
        Tap(boxes.Find("Box1/LotteryBtn"));
        Assert.Equal(5, pets.PetUidList.Length);
        CloseAll<UIPetBoxOpenWindow>();
        CloseAll<UIPetBoxWindow>();

        // The pet window acts on the first pet: ten bones level it, it is deployed and locked.
        Click(Win<UIExploreWindow>(), "#bg/ui#UIExplorePetItem/Btn");
        StartedGame.Wait(0.3f);
        var win = Win<UIPetWindow>();
        int first = pets.PetUidList[0];
        Click(win, "#Bg/ui#UIPetBtnGroupItem/FeedBtn1");
        Assert.Equal(2, pets.GetPetByUid(first).Level);
        Click(win, "#Bg/ui#UIPetBtnGroupItem/EquipBtn");
        Assert.Equal(first, pets.UsingPetUid);
        Click(win, "#Bg/ui#UIPetInfoItem/#Top/LockBtn");
        Assert.True(pets.GetPetByUid(first).IsLock);
        Assert.False(GameEntity.Pet.IsCanFuse(first));

        // Three Rare1 pets fuse into one Rare2.
        var rares = pets.PetUidList.Where(u => pets.GetPetByUid(u).Quality == EquipQuality.Rare1).ToArray();
        Assert.True(GameEntity.Pet.IsCanFuse(rares[0]));
        GameEntity.Pet.Fuse(rares[0], rares[1], rares[2]);
        Assert.Equal(EquipQuality.Rare2, pets.GetPetByUid(rares[0]).Quality);
        Assert.Equal(3, pets.PetUidList.Length);
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    /// <summary>The tactical chest window, opened from the explore tab through the tactical item's "get more".</summary>
    static UITacticalBoxLotteryWindow OpenTheTacticalLottery()
    {
        OnTab(MainTabEnum.Explore);
        Click(Win<UIExploreWindow>(), "#bg/ui#UIExploreTacticalsItem/Btn");
        StartedGame.Wait(0.3f);
        Click(Win<UITacticalEquipWindow>(), "#Bg/GetMoreBtn");
        StartedGame.Wait(0.3f);
        return Win<UITacticalBoxLotteryWindow>();
    }

    [Fact]
    public void TacticalCardsAreDrawnForTicketsAndAnAdWithAGuaranteeAndAreDressedAndEnhanced()
    {
        var tac = GameEntity.DataCtrl.Tactical;
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.TacticalTicket, 30 - Count(PropsIdEnum.TacticalTicket));
        var lottery = OpenTheTacticalLottery();

        // Ten draws cost ten tickets; the chest plays its opening, then the cards are shown.
        Click(lottery, "#Bg/ui#UITacticalBoxBtnItem/TenLotteryBtn");
        StartedGame.Wait(1f);
        Assert.Equal(20, Count(PropsIdEnum.TacticalTicket));
        Assert.Equal(10, tac.TotalDrawCount);
        Assert.Equal(10, tac.GetGuaranteeDrawCount());
        Assert.NotEmpty(tac.GetAllUnlockedTacticals());
        Assert.True(GameEntity.UICtrl.HasOpen<UIShowTacRewardWindow>());
        Click(Win<UIShowTacRewardWindow>(), "ConfirmBtn");

        // Twenty more pass the guarantee (at 15 draws one card is a Rare1 one, here card 3; one guarantee a draw, the rest
        // carries over) and the chest's 20 experience (level 2). The guaranteed card stays out of the pool's draw count.
        Click(lottery, "#Bg/ui#UITacticalBoxBtnItem/TwentyLotteryBtn");
        StartedGame.Wait(1f);
        Assert.Equal(0, Count(PropsIdEnum.TacticalTicket));
        Assert.Equal(15, tac.GetGuaranteeDrawCount());
        Assert.Equal(29, tac.TotalDrawCount);
        Assert.Contains(3, tac.GetAllUnlockedTacticals());
        Assert.Equal(2, tac.GetChestLv());
        CloseAll<UIShowTacRewardWindow>();
        // Without tickets the ten draw does nothing.
        Click(lottery, "#Bg/ui#UITacticalBoxBtnItem/TenLotteryBtn");
        StartedGame.Wait(1f);
        Assert.Equal(29, tac.TotalDrawCount);

        // An ad (6 s) draws two cards, which reach the guarantee again, and counts toward the ad level.
        Click(lottery, "#Bg/ui#UITacticalBoxBtnItem/WatchAdBtn");
        StartedGame.Wait(8f);
        Assert.Equal(2, tac.GetGuaranteeDrawCount());
        Assert.Equal(30, tac.TotalDrawCount);
        Assert.Equal(1, tac.DailyWatchAdCount);
        Assert.Equal(1, tac.GetWatchedADCount());
        CloseAll<UIShowTacRewardWindow>();
        Click(lottery, "#Bg/CloseBtn");
        StartedGame.Wait(0.3f);

        // The card the window selects (the first unlocked one) is dressed into the first slot, enhanced as far as its copies go, and taken off.
        var equip = Win<UITacticalEquipWindow>();
        Click(equip, "#Bg/ui#UITacticalSelectedEquipItem/DressBtn");
        int first = Assert.Single(tac.GetAllEquipedTacticals());
        Assert.True(equip.transform.Find("#Bg/ui#UITacticalDressedEquipsItem/Slots/Slot1/EquipItem").gameObject.activeSelf);
        int before = tac.GetTacticalInfoById(first).Lv;
        bool could = TacticalCfgHelper.IsTacCanUpgrade(first);
        Click(equip, "#Bg/ui#UITacticalSelectedEquipItem/StrengthenBtn");
        Assert.Equal(could, tac.GetTacticalInfoById(first).Lv > before);
        Assert.False(TacticalCfgHelper.IsTacCanUpgrade(first));
        Click(equip, "#Bg/StrengthenAllBtn");
        Assert.False(GameEntity.Tactical.hasAnyEnhance());
        Click(equip, "#Bg/ui#UITacticalSelectedEquipItem/TakeOffBtn");
        Assert.Empty(tac.GetAllEquipedTacticals());
        CloseAll<UIUpgradeTacticalsResultWindow>();
        GameEntity.UICtrl.CloseWindow(equip);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void FlagsAreWornLevelledWithThreadRankedUpWithGoldThreadAndUnlockedWithDiamonds()
    {
        var flag = GameEntity.DataCtrl.Flag;
        // The free flag 1 came with the system's unlock.
        Assert.Contains(1, flag.GetAllUnlockedFlag());
        OnTab(MainTabEnum.Explore);
        Click(Win<UIExploreWindow>(), "#bg/ui#UIExploreFlagItem/Btn");
        StartedGame.Wait(0.3f);
        var win = Win<UIFlagWindow>();
        Click(win, "#MainContent/BtnGroup/BtnEquip");
        Assert.Equal(1, flag.GetUsingFlag());
        double atk = BattleCfgHelper.PlayerBattleInfo.Atk;

        // No thread: the level stays (the code's tip and its offer to buy).
        GameEntity.BackpackCtrl.CostProps(PropsIdEnum.Thread, Count(PropsIdEnum.Thread));
        Click(win, "#MainContent/BtnGroup/BtnUpgrade");
        Assert.Equal(0, flag.GetLv());
        CloseAll<UICommonNotification>();
        // Levels 0→1→2 cost 10 and 20 thread and raise the worn flag's attack; rank 0 caps the level at 2.
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Thread, 30);
        Click(win, "#MainContent/BtnGroup/BtnUpgrade");
        Click(win, "#MainContent/BtnGroup/BtnUpgrade");
        Assert.Equal(2, flag.GetLv());
        Assert.Equal(0, Count(PropsIdEnum.Thread));
        Assert.Equal(atk + 4, BattleCfgHelper.PlayerBattleInfo.Atk);
        CloseAll<UIFlagUpgradeSuccWindow>();

        // At the cap the button opens the rank window; rank 1 costs 10 gold thread.
        Click(win, "#MainContent/BtnGroup/BtnUpgrade");
        StartedGame.Wait(0.3f);
        var rank = Win<UIFlagRankWindow>();
        Click(rank, "MainContent/BtnUpgradeRank");
        Assert.Equal(0, flag.GetRank());
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.GoldThread, 10);
        Click(rank, "MainContent/BtnUpgradeRank");
        Assert.Equal(1, flag.GetRank());
        Assert.False(FlagCfgHelper.IsFlagLvMaxWithLimit());
        GameEntity.UICtrl.CloseWindow(rank);

        // Flag 2 is locked: its detail window unlocks it for 100 diamonds; then it is worn.
        var flag2 = win.transform.Find("#MainContent/ui#UIAllFlagsItem/FlagsSV/#/Content").GetChild(1).Find("Btn");
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 100);
        double diamonds = Count(PropsIdEnum.Diamond);
        flag2.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
        StartedGame.Wait(0.3f);
        Click(Win<UIFlagDetailWindow>(), "MainContent/BtnUnlock");
        Assert.Contains(2, flag.GetAllUnlockedFlag());
        Assert.Equal(diamonds - 100, Count(PropsIdEnum.Diamond));
        flag2.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));
        Click(win, "#MainContent/BtnGroup/BtnEquip");
        Assert.Equal(2, flag.GetUsingFlag());
        CloseAll<UIFlagDetailWindow>();
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    // Dungeon battles run at double speed (the HP-bar or multi-enemy window's button) until their victory or defeat window.
    static UIWindow DungeonFight(string battleWindow)
    {
        Click(Win<UIDungeonDetailWindow>(), "#Content/EnterButton");
        StartedGame.Wait(0.5f);
        Tap(GameObject.Find("BaseRoot/UICanvas/Main/" + battleWindow + "/UIBattleBtnSpeedx2Item#/btn").transform);
        Assert.Equal(2, GameEntity.Battle.BattleSpeed);
        for (int i = 0; i < 40 && GameEntity.Battle.IsInBattle; i++) StartedGame.Wait(0.5f);
        StartedGame.Wait(0.3f);
        // (a victory window closed earlier stays in the window cache: the defeat window is asked for first)
        return (UIWindow)Win<UIDungeonDefeatWindow>() ?? Win<UIBattleVictoryWindow>();
    }

    [Fact]
    public void DungeonsAreFoughtForTheirRecordRewardsAndAStrongerLevelIsLost()
    {
        var dungeon = GameEntity.DataCtrl.Dungeon;
        double diamonds = Count(PropsIdEnum.Diamond);
        // Dungeon 1: the boss's HP bars (20, 40, then 5000) are hit for 4 turns; the bars broken set the record and pay 5 + 10 diamonds.
        Tap(Entrance(1).Find("Content/EnterButton"));
        StartedGame.Wait(0.3f);
        CloseAll<DungeonChangeInstructionWindow>();
        var win = DungeonFight("UIBattleHPBarWindow");
        Assert.IsType<UIBattleVictoryWindow>(win);
        Assert.Equal(2, dungeon.GetLevelCount(1));
        Assert.Equal(diamonds + 15, Count(PropsIdEnum.Diamond));
        Click(win, "ui#UIDungeonVictoryItem1/#btnList/btnSure");
        Assert.Equal(1, GameEntity.Battle.BattleSpeed);

        // Dungeon 2 level 1: two enemies in turn; the first clear pays 10 diamonds once (the fly-in shows them, no second grant).
        Tap(Entrance(2).Find("Content/EnterButton"));
        StartedGame.Wait(0.3f);
        CloseAll<DungeonChangeInstructionWindow>();
        // Level 2 can't be paged to before level 1 is cleared (the code's tip).
        var detail = Win<UIDungeonDetailWindow>();
        Click(detail, "#Content/Center/UIDungeonDetail2(Clone)/RightButton");
        Assert.Equal("1", detail.transform.Find("#Content/Center/UIDungeonDetail2(Clone)/#LevelBackground/LevelText").GetComponent<MyText>().text);
        win = DungeonFight("UIBattleMultiEnemiesWindow");
        Assert.IsType<UIBattleVictoryWindow>(win);
        Assert.Equal(1, dungeon.GetLevelCount(2));
        Click(win, "ui#UIDungeonVictoryItem2/#btnList/btnSure");
        StartedGame.Wait(1.5f);
        Assert.Equal(diamonds + 25, Count(PropsIdEnum.Diamond));

        // Level 2's boss is far stronger: the defeat window, no record, no reward.
        Tap(Entrance(2).Find("Content/EnterButton"));
        StartedGame.Wait(0.3f);
        win = DungeonFight("UIBattleMultiEnemiesWindow");
        Assert.IsType<UIDungeonDefeatWindow>(win);
        Assert.Equal(1, dungeon.GetLevelCount(2));
        Assert.Equal(diamonds + 25, Count(PropsIdEnum.Diamond));
        Click(win, "btnSure");
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void ExplorerRankIsPromotedForDiamondsOnATimerThatAnAdAndDiamondsShorten()
    {
        var player = GameEntity.DataCtrl.PlayerData;
        Assert.Equal(0, player.GetRank());
        GameEntity.BackpackCtrl.AddProps(PropsIdEnum.Diamond, 20);
        // At rank 0's level cap (2) with no experience yet.
        while (!PlayerCfgHelper.IsLvMaxWithLimit()) GameEntity.Player.UpgradeLv();
        player.SetExp(0);
        OnTab(MainTabEnum.Explore);
        Click(Win<UIExploreWindow>(), "#bg/ui#UIExploreUpgardeBtnItem/Btn");
        StartedGame.Wait(0.3f);
        var win = Win<UIExploreLevelWindow>();
        double diamonds = Count(PropsIdEnum.Diamond);

        // Experience can still grow: the promotion is refused (the code's tip).
        Click(win, "Bg/Bottom/UpgradeArea/UpgradeCostDiamondBtn");
        Assert.False(player.IsRankUpgrading());
        Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));

        // Full experience: 10 diamonds start the one-minute promotion; an ad takes 30 s off; the rest is paid at 0.1 a second.
        GameEntity.Player.TryAddExpAndUpgradeLv(PlayerCfgHelper.GetPlayerLvCfg(player.GetLv()).UpgradeNeedExp);
        Click(win, "Bg/Bottom/UpgradeArea/UpgradeCostDiamondBtn");
        Assert.True(player.IsRankUpgrading());
        Assert.Equal(diamonds - 10, Count(PropsIdEnum.Diamond));
        Click(win, "Bg/Bottom/UpgradingArea/WatchAdBtn");
        StartedGame.Wait(7);
        double left = PlayerCfgHelper.GetRankUpgradeLeftSeconds();
        Assert.InRange(left, 1, 30);
        Click(win, "Bg/Bottom/UpgradingArea/ImmediateCompleteBtn");
        Assert.Equal(diamonds - 10 - System.Math.Max(1, (int)(0.1 * left)), Count(PropsIdEnum.Diamond), 0);
        Assert.Equal(1, player.GetRank());
        Assert.False(player.IsRankUpgrading());
        StartedGame.Wait(0.3f);
        Assert.True(GameEntity.UICtrl.HasOpen<UIPlayerRankUpWindow>());
        CloseAll<UIPlayerRankUpWindow>();
        CloseAll<UIPlayerLevelUpWindow>();
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void AutoBuildBreaksDownWhatFallsBelowItsSettingsAndStopsForABetterGear()
    {
        var data = GameEntity.DataCtrl.Blueprint;
        var bag = GearBag();
        // Without auto-build time the button plays an ad (6 s), which grants it.
        if (!GameEntity.AutoBuildGear.HaveAutoBuildTime)
        {
            Tap(bag.Find("BtnBuild"));
            StartedGame.Wait(8);
        }
        Assert.True(GameEntity.AutoBuildGear.HaveAutoBuildTime);

        // Keeping only Relic1 gear, two prints are built and both broken down; the run ends with the prints.
        GameEntity.Blueprint.AddRandomPrint(2 - data.GetRandomPrintNum());
        int gears = data.GetAllGears().Length;
        double stones = Count(PropsIdEnum.DivineStone);
        Tap(bag.Find("BtnBuild"));
        StartedGame.Wait(0.5f);
        var win = Win<UIAutoBuildGearWindow>().transform.Find("#Bg");
        // Five prints a build is locked (the code's tip); one stays.
        var nums = win.Find("#blueprintCost/NumDrawer/NListNode/#ScrollView/#mask/NumContent");
        Tap(nums.GetChild(1));
        Assert.Equal(1, GameEntity.AutoBuildGear.AutoBuildGear.GetBlueprintCost());
        var qualities = win.Find("#quality/#QualityDrawer/QListNode/#ScrollView/#mask/QualityContent");
        Tap(qualities.GetChild(qualities.childCount - 1));
        Assert.Equal(EquipQuality.Relic1, GameEntity.AutoBuildGear.AutoBuildGear.GetMinimumGearQuality());
        Tap(win.Find("startBtn"));
        for (int i = 0; i < 20 && GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding; i++) StartedGame.Wait(0.5f);
        Assert.False(GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding);
        Assert.Equal(0, data.GetRandomPrintNum());
        Assert.Equal(gears, data.GetAllGears().Length);
        Assert.True(Count(PropsIdEnum.DivineStone) > stones);
        Assert.False(GameEntity.UICtrl.HasOpen<UIGearCompareWindow>());

        // Any quality (the window keeps its last settings) and no income check: the first build stops the run at the compare
        // window; breaking it down ends the run.
        GameEntity.Blueprint.AddRandomPrint(1);
        Tap(bag.Find("BtnBuild"));
        StartedGame.Wait(0.5f);
        Tap(qualities.GetChild(0));
        Tap(win.Find("#higherIncome/btnChoosHigherIncome"));
        Tap(win.Find("startBtn"));
        StartedGame.Wait(2);
        Assert.True(GameEntity.UICtrl.HasOpen<UIGearCompareWindow>());
        Assert.True(GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding);
        Click(Win<UIGearCompareWindow>(), "ViewRoot/ui#BuildGearItem/ButtonGroup/btnDecompose");
        ConfirmIfAsked();
        StartedGame.Wait(0.5f);
        Assert.False(GameEntity.AutoBuildGear.AutoBuildGear.IsAutoBuilding);
        Assert.Equal(gears, data.GetAllGears().Length);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void WorkshopRankIsPromotedOnceItsTaskIsClaimedAndItsLevelRisesWithBuildExperience()
    {
        var bp = GameEntity.DataCtrl.Blueprint;
        Assert.Equal(1, bp.GetRank());
        OnTab(MainTabEnum.GearBag);
        CloseAll<UIGuideUnlockSystemWindow>();
        Click(Win<UIGearWindow>(), "#TopPin/UIWeaponShopLvItem#/Slider/BtnUpgradeRank");
        StartedGame.Wait(0.5f);
        var win = Win<UIBlueprintRankPromotionWindow>();
        // The rank's task (two builds) is not claimed: the promotion is refused (the code's tip).
        Click(win, "Bg/Bottom/PromotionBtn");
        Assert.Equal(1, bp.GetRank());

        // Builds count for the task and fill the workshop's experience; the task's reward is claimed.
        for (int i = 0; i < 20 && !(BlueprintCfgHelper.IsTaskAchievable(1) && BlueprintCfgHelper.IsShopExpFull()); i++)
        {
            GameEntity.Blueprint.AddRandomPrint(1);
            GameEntity.Blueprint.BuildOneRandomBlueprint();
        }
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(win, "Bg/Bottom/ui#UIBlueprintRankPromotionConditionItem/Tasks/Task1/ReceiveBtn");
        Assert.True(bp.IsTaskCompleted(1));
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 10, Count(PropsIdEnum.Diamond));

        // Rank 2 raises the level cap to 3, and the stored experience raises the level at once.
        Click(win, "Bg/Bottom/PromotionBtn");
        Assert.Equal(2, bp.GetRank());
        Assert.True(bp.GetLv() >= 2);
        StartedGame.Wait(0.3f);
        Assert.Equal(new[] { 2 }, GameEntity.ShopRankTask.GetCurrentTaskIds());
        // The result's confirm button shows 2.5 s after its animation keys event01, and closes it.
        var result = Win<UIBlueprintRankPromotionResultWindow>().transform;
        Assert.True(GameStart.RunUntil(() => result.Find("ConfirmBtn").gameObject.activeInHierarchy, 5));
        StartedGame.Tap(result.Find("ConfirmBtn"));
        Assert.True(GameStart.RunUntil(() => !GameEntity.UICtrl.HasOpen<UIBlueprintRankPromotionResultWindow>(), 2));
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void ProficiencyLevelRisesForMaterialOnATimerThatAnAdAndDiamondsShorten()
    {
        var bp = GameEntity.DataCtrl.Blueprint;
        int lv = bp.GetProficiencyLv();
        Tap(GearBag().Find("ui#UIUpgradeProcifiencyLvBtnItem/Btn"));
        StartedGame.Wait(0.5f);
        var win = Win<UITechnicLevelWindow>();
        // Short of material: the code offers breaking gear down instead; no upgrade starts.
        GameEntity.BackpackCtrl.SetProp((int)PropsIdEnum.ProficiencyLvMaterial1, 0, true);
        Click(win, "#Bg/#/ui#UITechnicUpgradeAreaItem/UpgradeBtn");
        Assert.False(bp.IsProficiencyLvUpgrading());
        CloseAll<UICommonNotification>();

        // Enough material starts the timer (level 1: 10 material, 10 minutes); the ad takes 5 minutes off; diamonds finish it at 0.1 a second.
        double need = BlueprintCfgHelper.GetShopProficiencyLvCfg(lv).UpgradeNeedPropNums[0];
        GameEntity.BackpackCtrl.SetProp((int)PropsIdEnum.ProficiencyLvMaterial1, need, true);
        Click(win, "#Bg/#/ui#UITechnicUpgradeAreaItem/UpgradeBtn");
        Assert.True(bp.IsProficiencyLvUpgrading());
        Assert.Equal(0, Count(PropsIdEnum.ProficiencyLvMaterial1));
        double before = BlueprintCfgHelper.GetShopProficiencyLvUpgradeLeftSeconds();
        Click(win, "#Bg/#/ui#UIUpgradingAreaItem/SubTimeBtn");
        StartedGame.Wait(7);
        double left = BlueprintCfgHelper.GetShopProficiencyLvUpgradeLeftSeconds();
        Assert.True(left <= before - 290);
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(win, "#Bg/#/ui#UIUpgradingAreaItem/ImmediatelyCompleteBtn");
        Assert.Equal(diamonds - System.Math.Max(1, (int)(0.1 * left)), Count(PropsIdEnum.Diamond), 0);
        Assert.Equal(lv + 1, bp.GetProficiencyLv());
        Assert.False(bp.IsProficiencyLvUpgrading());
        CloseAll<UITechnicLevelUpgradeSuccWindow>();
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    // The world boss's window, entered from the terrain: its entrance shows once the minute's timer has read the ranking.
    static void EnterWorldBoss()
    {
        OnTab(MainTabEnum.Terrain);
        for (int i = 0; i < 130 && GameEntity.WorldBoss.RankInfoData == null; i++) StartedGame.Wait(0.5f);
        Tap(Win<MainWindow>().transform.Find("Panel/LeftTop/ui#UIMainWorldBossItem/BtnEnter"));
        StartedGame.Wait(1);
    }

    // The world boss fight at double speed until it ends.
    static void FightWorldBossToItsEnd()
    {
        Tap(GameObject.Find("BaseRoot/UICanvas/Main/UIBattleHPBarWindow/UIBattleBtnSpeedx2Item#/btn").transform);
        for (int i = 0; i < 120 && GameEntity.Battle.IsInBattle; i++) StartedGame.Wait(0.5f);
        StartedGame.Wait(0.5f);
    }

    [Fact]
    public void WorldBossIsChallengedForATicketAndItsScoreRanksThePlayer()
    {
        var boss = GameEntity.WorldBoss;
        Assert.Equal(WorldBossActivityState.Open, boss.State);
        EnterWorldBoss();
        int ticket = WorldBossCfgHelper.GetActivityTicketPropID(boss.ServerActivityId);
        var main = Win<UIWorldBossMainWindow>();

        // No ticket: the challenge does not start.
        GameEntity.BackpackCtrl.SetProp(ticket, 0, true);
        Click(main, "#Bottom/BtnChallenge");
        Assert.False(GameEntity.Battle.IsInBattle);

        // The day's tickets (3); a challenge spends one and fights the boss's HP bars for its turns.
        boss.TryRecoverTicket();
        Assert.Equal(3, GameEntity.BackpackCtrl.GetPropsCount(ticket));
        double score = GameEntity.DataCtrl.WorldBoss.Score, coins = GameEntity.BackpackCtrl.GetPropsCount(1014);
        Click(main, "#Bottom/BtnChallenge");
        Assert.Equal(2, GameEntity.BackpackCtrl.GetPropsCount(ticket));
        // The buff offer is declined (its ad would double HP and attack); the fight starts as it closes.
        StartedGame.Wait(1);
        Click(Win<UIWorldBossBuffWindow>(), "#Content/CloseButton");
        FightWorldBossToItsEnd();
        Assert.True(GameEntity.UICtrl.HasOpen<UIBattleVictoryWindow>());
        Assert.True(GameEntity.DataCtrl.WorldBoss.Score > score);
        Assert.True(GameEntity.BackpackCtrl.GetPropsCount(1014) > coins);
        // Over 3000 the score passes the seeded 2500 (Tobin) but not 5000 (Mira): second.
        Assert.Equal(2, boss.SelfRankCache);
        Click(Win<UIBattleVictoryWindow>(), "ui#UIWorldBossVictoryItem/btnSure");
        StartedGame.Wait(1);
        Assert.Equal(1, GameEntity.Battle.BattleSpeed);

        // Exchange shop: product 1 (10 diamonds) costs 20 boss coins, once; short of coins nothing is bought.
        Click(main, "#Top/BtnShop");
        StartedGame.Wait(1);
        var shop = Win<UIChristmasBossExchangeShopWindow>();
        // The list's first child is its hidden template; the shown rows follow it.
        var buy = shop.transform.Find("#Content/ScrollView").GetComponent<ScrollRect>().content.GetChild(1).Find("Background/ExchangeButton");
        double diamonds = Count(PropsIdEnum.Diamond);
        GameEntity.BackpackCtrl.SetProp(1014, 19, true);
        Tap(buy);
        Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));
        GameEntity.BackpackCtrl.SetProp(1014, 45, true);
        Tap(buy);
        Tap(buy);
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 10, Count(PropsIdEnum.Diamond));
        Assert.Equal(25, GameEntity.BackpackCtrl.GetPropsCount(1014));
        GameEntity.UICtrl.CloseWindow(shop);

        // Ranking rewards: the day's reward follows yesterday's rank (the server's LastRank, set as a next day reports it).
        boss.RankInfoData.LastRank = 2;
        Click(main, "#Top/BtnRewards");
        StartedGame.Wait(1);
        var rewards = Win<UIChristmasBossRankingRewardWindow>();
        Click(rewards, "#Content/#MyRankingArea/ClaimButton");
        Click(rewards, "#Content/#MyRankingArea/ClaimButton");
        Assert.True(GameEntity.DataCtrl.WorldBoss.IsDailyRewardClamied);
        StartedGame.Wait(2);
        Assert.Equal(diamonds + 20, Count(PropsIdEnum.Diamond));
        GameEntity.UICtrl.CloseWindow(rewards);
        CloseAll<UIWorldBossMainWindow>();
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void WorldBossRankingRewardsShowEachBandsRewardsOnce()
    {
        EnterWorldBoss();
        Click(Win<UIWorldBossMainWindow>(), "#Top/BtnRewards");
        StartedGame.Wait(1);
        var rewards = Win<UIChristmasBossRankingRewardWindow>();
        try
        {
            // The window opens on the day's tab: each band shows its day rewards, one icon a reward.
            int activity = GameEntity.DataCtrl.WorldBoss.CurActivityId, bands = WorldBossCfgHelper.GetWorldBossRewardCount(activity);
            int expected = Enumerable.Range(1, bands).Sum(n => WorldBossCfgHelper.GetWorldBossRewardCfg(activity, n).DailyReward.Length);
            var rows = rewards.transform.GetComponentInChildren<CircularScrollView.UICircularScrollView>().GetComponent<ScrollRect>().content.Cast<Transform>().Where(r => r.gameObject.activeSelf).ToList();
            Assert.Equal(bands, rows.Count);
            Assert.Equal(expected, rows.Sum(r => r.Find("Content/ItemArea").Cast<Transform>().Count(i => i.gameObject.activeSelf)));
        }
        finally
        {
            GameEntity.UICtrl.CloseWindow(rewards);
            CloseAll<UIWorldBossMainWindow>();
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        }
    }

    [Fact]
    public void WorldBossBuffAdDoublesTheNextFightsHpAndAttackForAHigherScore()
    {
        var boss = GameEntity.WorldBoss;
        var data = GameEntity.DataCtrl.WorldBoss;
        EnterWorldBoss();
        int ticket = WorldBossCfgHelper.GetActivityTicketPropID(boss.ServerActivityId);
        double tickets = GameEntity.BackpackCtrl.GetPropsCount(ticket), score = data.Score, best = data.SingleHighestScore;
        try
        {
            GameEntity.BackpackCtrl.SetProp(ticket, 2, true);
            // The same team: the offer closed fights unbuffed; its ad (x2, 6 s) closes it and doubles HP and attack.
            double plain = FightWorldBoss(false), buffed = FightWorldBoss(true);
            Assert.True(buffed > plain);
        }
        finally
        {
            GameEntity.BackpackCtrl.SetProp(ticket, tickets, true);
            data.Score = score;
            data.SingleHighestScore = best;
            GameEntity.EventCtrl.TriggerEvent("WorldBoss_Score_Change");
            CloseAll<UIWorldBossMainWindow>();
            GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        }
    }

    // A challenge whose buff offer is taken through its ad or closed; the score the fight adds.
    static double FightWorldBoss(bool ad)
    {
        double score = GameEntity.DataCtrl.WorldBoss.Score;
        Click(Win<UIWorldBossMainWindow>(), "#Bottom/BtnChallenge");
        StartedGame.Wait(1);
        Click(Win<UIWorldBossBuffWindow>(), ad ? "#Content/VideoButton#" : "#Content/CloseButton");
        for (int i = 0; i < 20 && GameEntity.UICtrl.HasOpen<UIWorldBossBuffWindow>(); i++) StartedGame.Wait(0.5f);
        Assert.False(GameEntity.UICtrl.HasOpen<UIWorldBossBuffWindow>());
        var world = ((System.Collections.IDictionary)typeof(BattleCtrl).GetField("_battleWorldMap", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GameEntity.Battle))[BattleType.WorldBoss];
        var fighter = ((CombatUnit)typeof(WorldBossBattleWorld).GetField("combatUnit_player", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(world)).Info;
        Assert.Equal(ad ? 2 : 1, fighter.Atk / BattleCfgHelper.PlayerBattleInfo.Atk, 3);
        Assert.Equal(ad ? 2 : 1, fighter.Hp / BattleCfgHelper.PlayerBattleInfo.Hp, 3);
        FightWorldBossToItsEnd();
        Click(Win<UIBattleVictoryWindow>(), "ui#UIWorldBossVictoryItem/btnSure");
        StartedGame.Wait(1);
        return GameEntity.DataCtrl.WorldBoss.Score - score;
    }
    [Fact]
    public void AutoExploreLeftRunningForAnotherTerrainStartsAgainOnReturnAndDigsUntilTheShovelsRunOut()
    {
        OnTab(MainTabEnum.Explore);
        GameEntity.BackpackCtrl.SetProp((int)PropsIdEnum.Shovel, 3);
        GameEntity.Loot.AutoLooter.SetMinimumEquipQuality(EquipQuality.Relic1);
        GameEntity.Loot.AutoLooter.SetQualityAndPowerSelectType(AutoLooterSelectType.And);
        void StartAuto()
        {
            Click(Win<UIExploreWindow>(), "#bg/ui#UIExploreAutoBtnItem/Btn");
            StartedGame.Wait(1);
            Click(Win<UIAutoExploreWindow>(), "#Bg/BtnStart");
        }
        StartAuto();
        StartedGame.Wait(0.5f);
        // The terrain change stops the run mid-dig; back on explore the player starts auto-explore again.
        StartedGame.InTheActivityTerrain(() => StartedGame.Wait(2));
        OnTab(MainTabEnum.Explore);
        Assert.False(GameEntity.Loot.IsAutoLooting);
        StartAuto();
        Assert.True(GameStart.RunUntil(() => !GameEntity.Loot.IsAutoLooting, 15));
        Assert.Equal(0, Count(PropsIdEnum.Shovel));
        GameEntity.Loot.AutoLooter.SetMinimumEquipQuality(EquipQuality.Normal1);
        GameEntity.Loot.AutoLooter.SetQualityAndPowerSelectType(AutoLooterSelectType.Or);
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    [Fact]
    public void TacticalAdClosedEarlyGrantsNoDrawAndTheAdButtonTakesTheNextTap()
    {
        var tac = GameEntity.DataCtrl.Tactical;
        int watched = tac.DailyWatchAdCount, drawn = tac.TotalDrawCount;
        var lottery = OpenTheTacticalLottery();

        // Ads closed after 2 s, under the 5 s minimum: no draw, and a second tap starts another ad.
        AndroidPlayer.RewardShowSeconds = 2;
        try
        {
            for (int ad = 1; ad <= 2; ad++)
            {
                Assert.True(GameStart.RunUntil(() => GameEntity.AdsCtrl.IsReadyReward(), 3));
                Click(lottery, "#Bg/ui#UITacticalBoxBtnItem/WatchAdBtn");
                StartedGame.Wait(4f);
                Assert.Equal(watched + ad, tac.DailyWatchAdCount);
            }
            Assert.Equal(drawn, tac.TotalDrawCount);
        }
        finally
        {
            AndroidPlayer.RewardShowSeconds = 6;
            // (The day's count is put back, for the tests after.)
            tac.DailyWatchAdCount = watched;
        }
        GameEntity.UICtrl.CloseAllWindow();
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }
}
