using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[Collection("EngineLoop")]
public class DailyAndProfileTests
{
    public DailyAndProfileTests(StartedGame game) => Assert.True(game.Started);

    static T Open<T>(object[] args = null) where T : UIWindow
    {
        GameEntity.UICtrl.OpenWindow<T>(args);
        GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<T>(), 5);
        StartedGame.Wait(0.2f);
        return GameEntity.UICtrl.GetOpenWindow<T>();
    }

    // A tap's click, as the EventSystem hands it to the button (a ButtonPress runs its listeners from it).
    static void Click(UIWindow w, string path) => Click(w.transform.Find(path));
    static void Click(Transform t) => t.GetComponent<Button>().OnPointerClick(new PointerEventData(EventSystem.current));

    static void Flip(UIWindow w, string path)
    {
        var toggle = w.transform.Find(path).GetComponent<Toggle>();
        toggle.isOn = !toggle.isOn;
    }

    // A request's loading tip opens a frame after the request has already closed it (the stand-in answers at once).
    static void HideLoadingTip()
    {
        StartedGame.Wait(0.1f);
        GameEntity.TipCtrl.HideTipLoading();
    }

    static double Count(PropsIdEnum id) => GameEntity.BackpackCtrl.GetPropsCount(id);

    [Fact]
    public void SignInClaimsTodaysSlotOnceAndTheNextDayOffersTheNext()
    {
        var signIn = GameEntity.DataCtrl.SignIn;
        if (signIn.TodayIsSignIn) GameEntity.SignInCtrl.SignInGm();
        int days = signIn.SignInDays;
        var win = Open<UISignInWindow>();
        // Day 1 is 100 coins, day 2 is 20 diamonds.
        Click(win, "#Content/#/Content/Day2");
        Assert.Equal(days, signIn.SignInDays);
        double coins = Count(PropsIdEnum.Coin);
        Click(win, $"#Content/#/Content/Day{days % 7 + 1}");
        StartedGame.Wait(1.5f);
        Assert.Equal(days + 1, signIn.SignInDays);
        Assert.True(signIn.TodayIsSignIn);
        Assert.True(Count(PropsIdEnum.Coin) >= coins + 100);

        // A second claim the same day does nothing; the next day offers the next slot.
        Click(win, "#Content/#/Content/Day1");
        Assert.Equal(days + 1, signIn.SignInDays);
        GameEntity.SignInCtrl.SignInGm();
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(win, "#Content/#/Content/Day2");
        StartedGame.Wait(1.5f);
        Assert.Equal(days + 2, signIn.SignInDays);
        Assert.Equal(diamonds + 20, Count(PropsIdEnum.Diamond));
        GameEntity.UICtrl.CloseWindow(win);
    }

    [Fact]
    public void SettingsMuteSwitchLanguageOpenLinksOnceRewardedAndCopyTheUid()
    {
        Click(Open<UISettingGroupWindow>(), "#mask/#bg/btn_setting");
        StartedGame.Wait(0.2f);
        var win = GameEntity.UICtrl.GetOpenWindow<UISettingWindow>();
        var audio = GameEntity.AudioCtrl;
        bool bgm = audio.BgmIsMute, sfx = audio.AudioIsMute;
        Flip(win, "BgImg/ui#UISettingMusicItem/SettingToggle");
        Flip(win, "BgImg/ui#UISettingAudioItem/SettingToggle");
        Assert.Equal((!bgm, !sfx), (audio.BgmIsMute, audio.AudioIsMute));
        Assert.Equal(bgm ? 0 : 1, PlayerPrefs.GetInt(AudioCtrl.SAVEKEY_BGM));
        Flip(win, "BgImg/ui#UISettingMusicItem/SettingToggle");
        Flip(win, "BgImg/ui#UISettingAudioItem/SettingToggle");
        Assert.Equal((bgm, sfx), (audio.BgmIsMute, audio.AudioIsMute));

        var uid = GameEntity.Account.AccountInfo.Uid;
        Flip(win, "BgImg/ui#UISettingLanguageItem/LanguageList/#Viewport/Content/German");
        Assert.Equal("German", PlayerPrefs.GetString("Language"));
        Assert.Equal("Spieler-ID:" + uid, win.transform.Find("BgImg/#UID/txt_uid").GetComponent<Text>().text);
        GameEntity.LanguageCtrl.ChangeLanguage(Language.English);
        Click(win, "BgImg/#UID/btn_copyUID");
        Assert.Equal(uid.ToString(), GUIUtility.systemCopyBuffer);

        // The link opens its URL every time; its 10 diamonds come once, a second later.
        double diamonds = Count(PropsIdEnum.Diamond) + (GameEntity.DataCtrl.PlayerData.HasBindedDiscord ? 0 : 10);
        for (int i = 0; i < 2; i++)
        {
            Click(win, "BgImg/ui#UISettingDiscordItem/GoDiscordBtn");
            StartedGame.Wait(1.2f);
            Assert.Equal(NormalCfgHelper.Data.DiscordUrlPath, Application.openedUrls[^1]);
            Assert.Equal(diamonds, Count(PropsIdEnum.Diamond));
        }
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.UICtrl.CloseWindow<UISettingGroupWindow>();
    }

    [Fact]
    public void MailFromTheServerIsReadClaimedOnceAndDeletedOnceClaimed()
    {
        var email = GameEntity.Email;
        Click(Open<UISettingGroupWindow>(), "#mask/#bg/btn_mail");
        StartedGame.Wait(0.5f);
        var list = GameEntity.UICtrl.GetOpenWindow<UIEmailWindow>();
        var welcome = email.GetAllShowEmailData().Find(m => m.Id == "welcome");
        Assert.Equal(EmailStateEnum.None, GameEntity.DataCtrl.Email.GetEmailStateEnumById("welcome"));
        Assert.Equal(EmailStateEnum.None, GameEntity.DataCtrl.Email.GetEmailStateEnumById("news"));

        // As the list item opens it: reading marks it, claiming grants its 100 diamonds once.
        var content = Open<UIEmailContentWindow>(new object[] { welcome });
        Assert.Equal(EmailStateEnum.HasRead, GameEntity.DataCtrl.Email.GetEmailStateEnumById("welcome"));
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(content, "#Bg/#BtnNode/BtnSure");
        Click(content, "#Bg/#BtnNode/BtnSure");
        Assert.Equal(diamonds + 100, Count(PropsIdEnum.Diamond));

        Click(list, "#Bg/#BtnNode/BtnDelete");
        Assert.DoesNotContain(email.GetAllShowEmailData(), m => m.Id == "welcome");
        Assert.Contains(email.GetAllShowEmailData(), m => m.Id == "news");
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow(content);
        GameEntity.UICtrl.CloseWindow(list);
        GameEntity.UICtrl.CloseWindow<UISettingGroupWindow>();
        HideLoadingTip();
    }

    [Fact]
    public void RedeemCodeShownBySwitchGrantsOnceAndRefusesUnknownOrUsedCodes()
    {
        Click(Open<UISettingGroupWindow>(), "#mask/#bg/btn_setting");
        StartedGame.Wait(0.2f);
        var settings = GameEntity.UICtrl.GetOpenWindow<UISettingWindow>();
        Assert.True(settings.transform.Find("BgImg/BtnCDK").gameObject.activeSelf);
        Click(settings, "BgImg/BtnCDK");
        StartedGame.Wait(0.2f);
        var cdk = GameEntity.UICtrl.GetOpenWindow<UICDKWindow>();
        double diamonds = Count(PropsIdEnum.Diamond);
        foreach (var code in new[] { "NOSUCHCODE", "welcome", "WELCOME" })
        {
            Assert.True(cdk.IsOpening);
            var field = cdk.transform.Find("#Bg/InputArea").GetComponent<InputField>();
            field.text = code;
            field.onEndEdit.Invoke(code);
            Click(cdk, "#Bg/BtnSure");
            StartedGame.Wait(0.5f);
            // The server stand-in's WELCOME code: 50 diamonds, once.
            Assert.Equal(code == "NOSUCHCODE" ? diamonds : diamonds + 50, Count(PropsIdEnum.Diamond));
            if (code == "welcome")
            {
                Assert.False(cdk.IsOpening);
                Click(settings, "BgImg/BtnCDK");
                StartedGame.Wait(0.2f);
                cdk = GameEntity.UICtrl.GetOpenWindow<UICDKWindow>();
            }
        }
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow(cdk);
        GameEntity.UICtrl.CloseWindow(settings);
        GameEntity.UICtrl.CloseWindow<UISettingGroupWindow>();
        HideLoadingTip();
    }

    [Fact]
    public void WheelFreeSpinRollsATableRewardGrantedOnConfirm()
    {
        var wheel = GameEntity.DataCtrl.Turntable;
        Assert.True(wheel.IsCanUseFreeTurntable());
        int spins = wheel.GetUnusedTurntableCount();
        var win = Open<UITurntableWindow>();
        Click(win, "#Bg/FreeSpinBtn");
        Assert.False(wheel.IsCanUseFreeTurntable());
        Assert.Equal(spins - 1, wheel.GetUnusedTurntableCount());
        StartedGame.Wait(6f);
        var cfg = TurntableCfgHelper.GetTurntableCfg(GameEntity.TurntableCtrl.GetLastSpinTurntableCfgId());
        double before = Count((PropsIdEnum)cfg.RewardId);
        Click(GameEntity.UICtrl.GetOpenWindow<UITurntableRewardWindow>(), "ConfirmBtn");
        StartedGame.Wait(1.5f);
        Assert.True(Count((PropsIdEnum)cfg.RewardId) >= before + cfg.RewardCount);
        GameEntity.UICtrl.CloseWindow(win);
    }

    [Fact]
    public void WheelSpinsRecoveredWhileAwayAreGrantedOnceOverTwoStarts()
    {
        var saved = GameEntity.DataCtrl.UserData.TurntableData;
        var wheel = GameEntity.DataCtrl.Turntable;
        (int count, long last) = (saved.UnusedTurntableCount, saved.LastUseTurntableTime);
        try
        {
            // No spins left, the last one two cooldowns and a minute ago: the start gives back two of three.
            saved.UnusedTurntableCount = 0;
            saved.LastUseTurntableTime = TimeUtils.getNowTicket() - 2 * TurntableCfgHelper.GetAdTurntableRecoverCD() - 60;
            new GameObject("Start1").AddComponent<TurntableCtrl>().InitCtrl();
            Assert.Equal(2, wheel.GetUnusedTurntableCount());
            // The game started again at once, and a second of play: nothing more has recovered.
            new GameObject("Start2").AddComponent<TurntableCtrl>().InitCtrl();
            StartedGame.Wait(1.5f);
            Assert.Equal(2, wheel.GetUnusedTurntableCount());
        }
        finally
        {
            (saved.UnusedTurntableCount, saved.LastUseTurntableTime) = (count, last);
        }
    }

    [Fact]
    public void DailyTasksFromAnAdSpinEarnPointsThatOpenTheChestsAndTheDayResetsThem()
    {
        var tasks = GameEntity.DataCtrl.DailyTask;
        int weekly = tasks.GetWeeklyPointsCount();
        var wheel = Open<UITurntableWindow>();
        Assert.True(GameStart.RunUntil(GameEntity.AdsCtrl.IsReadyReward, 10));
        Click(wheel, "#Bg/SpinBtn");
        // the ad plays 6 s of game time, then the spin counts (frames may come slower on a busy machine)
        Assert.True(GameStart.RunUntil(() => DailyTaskCfgHelper.GetAllTaskCfgs().All(t => t.GetProgress(TaskSystemEnum.DailyTask).isComplete), 15));
        var win = Open<UIDailyTaskWindow>();
        var list = win.transform.Find("#bg/#taskNode/#/scrollView/#/content");
        // A claimed task sorts last, so the next claimable one comes first.
        for (int i = 0; i < 2; i++) Click(list.GetChild(0).Find("btnGet"));
        Assert.Equal(30, tasks.GetDailyPointsCount());
        Assert.Equal(weekly + 30, tasks.GetWeeklyPointsCount());

        // 30 points open both daily chests (100 coins, 20 diamonds) and the weekly one (50 diamonds), once.
        double diamonds = Count(PropsIdEnum.Diamond);
        foreach (var node in new[] { "UIDailyTaskRewardNode#", "UIWeeklyTaskRewardNode#" })
            for (int i = 0; i < 2; i++)
            {
                Click(win.transform.Find($"#bg/#rewardNode/{node}/rewardNode").GetChild(0).Find("bg"));
                GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
            }
        StartedGame.Wait(1f);
        Assert.Equal(diamonds + 70, Count(PropsIdEnum.Diamond));
        Assert.True(tasks.IsGetDailyReward(1) && tasks.IsGetDailyReward(2) && tasks.IsGetWeeklyReward(1));

        GameEntity.DailyTask.ResetDailyTask();
        Assert.Equal((0, false, false), (tasks.GetDailyPointsCount(), tasks.IsTaskComplete(2), tasks.IsGetDailyReward(1)));
        Assert.Equal(weekly + 30, tasks.GetWeeklyPointsCount());
        StartedGame.Wait(5.5f);
        Click(GameEntity.UICtrl.GetOpenWindow<UITurntableRewardWindow>(), "ConfirmBtn");
        StartedGame.Wait(1.5f);
        GameEntity.UICtrl.CloseWindow(win);
        GameEntity.UICtrl.CloseWindow(wheel);

        // The next day's wheel task (second; the spin above may count on the day it ends) offers its jump: the windows close and the wheel opens.
        GameEntity.DailyTask.ResetDailyTask();
        StartedGame.Tap(Open<UIDailyTaskWindow>().transform.Find("#bg/#taskNode/#/scrollView/#/content").GetChild(1).Find("btnJump"));
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UITurntableWindow>() && !GameEntity.UICtrl.HasOpen<UIDailyTaskWindow>(), 2));
        GameEntity.UICtrl.CloseWindow<UITurntableWindow>();
    }

    [Fact]
    public void SkinsChangeToAnOwnedRoleUpgradeWithPiecesAndClaimStarsAndRelations()
    {
        var player = GameEntity.DataCtrl.PlayerData;
        var skins = Open<UISkinWindow>();
        StartedGame.Wait(0.3f);
        // Locked role 2's detail window keeps its locked layout when another role (1) is upgraded.
        GameEntity.UICtrl.OpenWindow<UISkinDetailWindow>(w => w.InitView(PlayerCfgHelper.GetRoleCfg(2)));
        StartedGame.Wait(0.2f);
        var locked = GameEntity.UICtrl.GetOpenWindow<UISkinDetailWindow>();
        GameEntity.EventCtrl.TriggerEvent(EventArgsPool.Args1(GameEventDefines.Player_Role_Upgrade, 1));
        Assert.False(locked.transform.Find("#Background/ButtonGroup").gameObject.activeSelf);
        GameEntity.UICtrl.CloseWindow(locked);
        // A piece of role 2 (prop 1202) unlocks it; as its character item opens the detail window.
        GameEntity.BackpackCtrl.AddProps(1202, 1);
        Assert.True(player.IsRoleUnlock(2));
        GameEntity.UICtrl.OpenWindow<UISkinDetailWindow>(w => w.InitView(PlayerCfgHelper.GetRoleCfg(2)));
        StartedGame.Wait(0.2f);
        var detail = GameEntity.UICtrl.GetOpenWindow<UISkinDetailWindow>();
        Click(detail, "#Background/ButtonGroup/UpgradeButton");
        Assert.Equal(1, player.GetRoleStar(2));
        GameEntity.BackpackCtrl.AddProps(1202, 2);
        Click(detail, "#Background/ButtonGroup/UpgradeButton");
        Assert.Equal((2, 0.0), (player.GetRoleStar(2), Count((PropsIdEnum)1202)));
        Click(detail, "#Background/ButtonGroup/UseButton");
        Assert.Equal(2, player.GetCurrentRoleId());

        // Three stars in all claim the star reward (10 diamonds). With both roles owned, the gallery's relation
        // starts its activation animation (its "change" event, which activates it, is in the missing art).
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(skins, "ContentBackground/UISkinCharacterContent(Clone)/#Content/#Background/#StatisticsBackground/SpineNode/StarAwardIcon");
        StartedGame.Wait(1.5f);
        Assert.Equal(diamonds + 10, Count(PropsIdEnum.Diamond));
        Click(skins.transform.Find("#TabBarBackground/TabArea#").GetChild(1).Find("TabButton"));
        StartedGame.Wait(0.3f);
        var relation = skins.transform.Find("ContentBackground/UISkinGalleryContent(Clone)/#Content/GalleryScroll/Viewport/Content").GetChild(1);
        Assert.True(PlayerCfgHelper.IsRelationCanActive(1));
        Click(relation.Find("#Background/ActivateButton"));
        Assert.Equal("start", relation.Find("#Background/Spine").GetComponent<Spine.Unity.SkeletonGraphic>().AnimationState.GetCurrent(0).Animation.Name);
        GameEntity.UICtrl.CloseWindow(skins);
    }

    [Fact]
    public void AvatarOfAnOwnedRoleEquipsWhileALockedOneShowsWhereItComesFrom()
    {
        var player = GameEntity.DataCtrl.PlayerData;
        // Role 2's piece unlocks it and its avatar.
        if (!player.IsRoleUnlock(2)) GameEntity.BackpackCtrl.AddProps(1202, 1);
        if (player.GetCurrentAvatarId() == 2) GameEntity.Player.ChangeAvatar(1);
        var win = Open<UISkinAvatarWindow>();
        StartedGame.Wait(0.3f);
        var list = win.transform.Find("#Content/CenterContent/AvatarContent#/#Background/AvatarScroll").GetComponent<ScrollRect>().content;
        var sorted = PlayerCfgHelper.GetSortedAvatarConfigList();
        // The list's first child is its hidden template.
        Transform Item(int id) => list.GetChild(sorted.FindIndex(c => c.Id == id) + 1).Find("AvatarButton");
        var equip = win.transform.Find("#Content/#BottomArea/EquipButton").gameObject;
        var tip = win.transform.Find("#Content/#BottomArea/TipText").gameObject;
        Click(Item(3));
        Assert.Equal((false, true), (equip.activeSelf, tip.activeSelf));
        Click(Item(2));
        Assert.Equal((true, false), (equip.activeSelf, tip.activeSelf));
        Click(equip.transform);
        Assert.Equal(2, player.GetCurrentAvatarId());
        Assert.False(equip.activeSelf);
        GameEntity.UICtrl.CloseWindow(win);
    }

    [Fact]
    public void RenameRefusesTheSameOrABadNameAndCostsDiamondsAfterTheFirst()
    {
        var player = GameEntity.DataCtrl.PlayerData;
        var win = Open<UIChangeNameWindow>();
        var field = win.transform.Find("mainContent/InputFieldName").GetComponent<InputField>();
        string Rename(string name, string button)
        {
            field.text = name;
            Click(win, "mainContent/" + button);
            StartedGame.Wait(0.5f);
            return player.GetName();
        }
        string old = player.GetName();
        Assert.Equal(old, Rename(old, "btnConfirm_free"));
        Assert.Equal(old, Rename("stupid bob", "btnConfirm_free"));
        // The name changes once the server stand-in accepts it.
        Assert.Equal("Bob", Rename("Bob", "btnConfirm_free"));

        double diamonds = Count(PropsIdEnum.Diamond);
        win = Open<UIChangeNameWindow>();
        Assert.Equal("Rob", Rename("Rob", "btnConfirm_diamond"));
        Assert.Equal(diamonds - NormalCfgHelper.Data.ChangeNameCostDiamond, Count(PropsIdEnum.Diamond));
        HideLoadingTip();
    }

    [Fact]
    public void MusicFollowsTheTerrainAndTheWheelEffectsPlayAndMuteHolds()
    {
        var audio = GameEntity.AudioCtrl;
        AudioSource Playing(string clip) => System.Array.Find(audio.GetComponentsInChildren<AudioSource>(),
            s => s.gameObject.name.StartsWith(clip) && s.isPlaying);
        // Terrain 1 plays its Data_Audio music (id 1); the wheel pushes its own on the terrain tab and pops it on close.
        Assert.Equal(1, audio.PlayingBGM);
        var wheel = Open<UITurntableWindow>();
        StartedGame.Wait(0.2f);
        Assert.Equal(6, audio.PlayingBGM);
        GameEntity.UICtrl.CloseWindow(wheel);
        StartedGame.Wait(0.2f);
        Assert.Equal(1, audio.PlayingBGM);

        // A button's click sound (102) plays on the 2D channel; muting the sounds mutes it and not the music.
        audio.PlayAudio(102);
        StartedGame.Wait(0.1f);
        audio.MuteAudio(true);
        Assert.True(Playing("UIButtonClick").mute);
        Assert.False(Playing("BGM_Chapter1").mute);
        audio.MuteAudio(false);
        audio.MuteBGM(true);
        Assert.True(Playing("BGM_Chapter1").mute);
        audio.MuteBGM(false);
    }

    [Fact]
    public void LanguageIsTheSavedOneElseTheSystemOneAndChangingItRefreshesStaticTexts()
    {
        var language = GameEntity.LanguageCtrl;
        var text = new GameObject("Label", typeof(RectTransform)).AddComponent<MyText>();
        text.showTextId = "Skin_7";
        text.isStaticText = true;
        StartedGame.Wait(0.1f);
        Assert.Equal("Gallery", text.text);
        language.ChangeLanguage(Language.German);
        Assert.Equal("Galerie", text.text);

        PlayerPrefs.DeleteKey("Language");
        Application.systemLanguage = SystemLanguage.German;
        language.InitCtrl();
        Assert.Equal(Language.German, language.CurrentLanguage);
        Application.systemLanguage = SystemLanguage.English;
        language.InitCtrl();
        Assert.Equal(Language.English, language.CurrentLanguage);
        PlayerPrefs.SetString("Language", "German");
        language.InitCtrl();
        Assert.Equal(Language.German, language.CurrentLanguage);
        language.ChangeLanguage(Language.English);
        Object.Destroy(text.gameObject);
    }

    [Fact]
    public void GoingToTheBackgroundSchedulesTheReminderAndComingBackClearsIt()
    {
        var scheduled = Unity.Notifications.Android.AndroidNotificationCenter.Scheduled;
        EngineLoop.ApplicationPause(true);
        var (reminder, channel) = Assert.Single(scheduled.Values);
        Assert.Equal(("idle_weaponshop_channel", GameEntity.LanguageCtrl.GetById("Push_1")), (channel, reminder.Title));
        Assert.InRange((reminder.FireTime - System.DateTime.Now).TotalHours, 7.9, 8);
        EngineLoop.ApplicationPause(false);
        Assert.Empty(scheduled);
    }

    [Fact]
    public void SevenDayClaimAllTakesTheDoneTasksAndTheEndAutoClaimsThePointRewards()
    {
        var sevenDay = GameEntity.DataCtrl.SevenDay;
        Assert.True(GameEntity.SevenDay.IsOpen());
        var win = Open<UISevenDayWindow>();
        // Task 101 (terrain 1 open) is done from the start: 50 coins and 20 points.
        double coins = Count(PropsIdEnum.Coin);
        Click(win, "#bottomNode/#/btnGetAll");
        StartedGame.Wait(1.5f);
        Assert.True(sevenDay.TaskIsComplete(101));
        Assert.True(sevenDay.GetPoints() >= 20);
        Assert.True(Count(PropsIdEnum.Coin) >= coins + 50);
        GameEntity.UICtrl.CloseWindow(win);

        // Its end comes (as at its last day): the 20-point reward (200 coins) waits, then the main item claims it.
        sevenDay.RecordEndTime(0);
        StartedGame.Wait(1.2f);
        Assert.True(GameEntity.SevenDay.IsWaitGetReward());
        coins = Count(PropsIdEnum.Coin);
        var main = GameEntity.UICtrl.GetOpenWindow<MainWindow>();
        Click(main, "Panel/LeftTop/ui#UIMainSevenDayItem/#/btn");
        StartedGame.Wait(1.5f);
        Assert.True(sevenDay.RewardIsGet(1) && GameEntity.SevenDay.IsOver());
        Assert.True(Count(PropsIdEnum.Coin) >= coins + 200);
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
    }

    [Fact]
    public void FlipBoxSpendsADailyAttemptWinsOrFailsByTheRollAndCapsTheAttempts()
    {
        var flip = GameEntity.DataCtrl.FlipBox;
        flip.ResetTodayAlreadyTimes();
        var start = Open<UIFlipBoxStartWindow>();
        Click(start, "startBtn");
        StartedGame.Wait(0.3f);
        var game = GameEntity.UICtrl.GetOpenWindow<UIFlipBoxWindow>();
        double wealth = Count(PropsIdEnum.Coin) + Count(PropsIdEnum.Diamond);
        Click(game.transform.Find("#CenterPin/targets").GetChild(0));
        Assert.Equal(1, flip.GetTodayAlreadyTimes());
        // Stage 1 rolls coins, diamonds or the bomb by the table's weights; the bomb's fail window opens 3.2 s of game time
        // after the tap.
        if (GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIFlipBoxFailWindow>(), 5))
        {
            var fail = GameEntity.UICtrl.GetOpenWindow<UIFlipBoxFailWindow>();
            Click(fail, "#MainNode/BtnGiveUp");
            StartedGame.Wait(0.3f);
            Assert.False(game.IsOpening);
        }
        else
        {
            Click(game, "#BottomPin/#BottomBgNode/#/TakeRewardBtn");
            StartedGame.Wait(0.3f);
            Click(GameEntity.UICtrl.GetOpenWindow<UIFlipBoxAwardWindow>(), "#MainNode/BtnGetReward");
            StartedGame.Wait(1.5f);
            Assert.True(Count(PropsIdEnum.Coin) + Count(PropsIdEnum.Diamond) >= wealth + 10);
        }

        // A second game spends the last of the day's two attempts: the start button stays off until the day resets.
        GameEntity.FlipBox.StartFlipBox();
        StartedGame.Wait(3.2f);
        Assert.False(GameEntity.FlipBox.IsFlipBoxEnable());
        start = Open<UIFlipBoxStartWindow>();
        Assert.False(start.transform.Find("startBtn").gameObject.activeSelf);
        GameEntity.UICtrl.CloseWindow(start);
        flip.ResetTodayAlreadyTimes();
        Assert.True(GameEntity.FlipBox.IsFlipBoxEnable());
    }

    [Fact]
    public void FlipBoxStartButtonComesBackWhenTheCooldownEndsWithTheWindowOpen()
    {
        var flip = GameEntity.DataCtrl.FlipBox;
        GameEntity.DataCtrl.SystemStatus.AddSystemToUnlockSet(SystemIDEnum.FlipBox);
        flip.ResetTodayAlreadyTimes();
        // The first of the day's two attempts starts the 3 s cooldown (Data_FlipBoxCfg).
        GameEntity.FlipBox.StartFlipBox();
        var start = Open<UIFlipBoxStartWindow>();
        Assert.False(start.transform.Find("startBtn").gameObject.activeSelf);
        Assert.True(GameStart.RunUntil(() => GameEntity.FlipBox.IsFlipBoxEnable(), 5));
        StartedGame.Wait(1.2f);
        Assert.True(start.transform.Find("startBtn").gameObject.activeSelf);
        Assert.False(start.transform.Find("grayBtn").gameObject.activeSelf);
        GameEntity.UICtrl.CloseWindow(start);
        flip.ResetTodayAlreadyTimes();
    }

    /// <summary>The return event unlocked by its rule (device 1 at level 2), as the start unlocks it.</summary>
    static void UnlockTheReturnEvent()
    {
        if (GameEntity.SystemCtrl.IsSystemUnlock(SystemIDEnum.ReturnReward)) return;
        var terrain = GameEntity.DataCtrl.TerrainData;
        terrain.UpgradeDeviceLvl(1, 1, 2 - terrain.GetDeviceLvlById(1, 1));
        GameEntity.SystemCtrl.TryUnlockSystemByID(SystemIDEnum.ReturnReward);
    }

    [Fact]
    public void ReturnEventGrantsItsTaskAndPointsAndItsFreePackWhileTheCashPackStaysUnpaid()
    {
        var ret = GameEntity.ReturnRewardCtrl;
        var data = GameEntity.DataCtrl.ReturnReward;
        var baseData = GameEntity.DataCtrl.BaseData;
        var logout = baseData.LastLogoutTime;
        if (ret.IsOpen) ret.GMCloseAct();
        // The start's rule (ReturnRewardCtrl.InitCtrl): unlocked (device 1 at level 2), closed, and the last logout
        // OfflineDay (3) calendar days ago. Two days away leave it closed.
        int away = ReturnRewardCfgHelper.Const.OfflineDay;
        baseData.LastLogoutTime = GameEntity.DateTime.Now.AddDays(1 - away);
        ret.InitCtrl();
        Assert.True(ret.IsClose);
        UnlockTheReturnEvent();
        baseData.LastLogoutTime = GameEntity.DateTime.Now.AddDays(-away);
        ret.InitCtrl();
        baseData.LastLogoutTime = logout;
        Assert.True(ret.IsOpen && ret.IsCanGetTaskReward());
        double coins = Count(PropsIdEnum.Coin);
        ret.GetTaskReward(1, Vector3.zero);
        ret.GetTaskPointsReward(1, Vector3.zero);
        StartedGame.Wait(1.5f);
        Assert.Equal(20, data.GetPoints());
        Assert.True(Count(PropsIdEnum.Coin) >= coins + 300);

        GameEntity.UICtrl.OpenWindow<UIReturnRewardPackWindow>(w => w.InitView());
        StartedGame.Wait(0.5f);
        var packs = GameEntity.UICtrl.GetOpenWindow<UIReturnRewardPackWindow>();
        var list = packs.transform.Find("#bg/#mainNode/sclvPackList/Viewport/Content");
        Transform Pack(string name) => Enumerable.Range(0, list.childCount).Select(list.GetChild).First(
            t => t.Find("#titleNode/txtName").GetComponent<Text>().text == name);
        double diamonds = Count(PropsIdEnum.Diamond);
        Click(Pack(GameEntity.LanguageCtrl.GetById("return_pack_2")).Find("#rightNode/btnPurchase"));
        StartedGame.Wait(0.5f);
        Assert.Equal((diamonds, 0), (Count(PropsIdEnum.Diamond), data.GetPackBuyCount(2)));
        Click(Pack(GameEntity.LanguageCtrl.GetById("return_pack_1")).Find("#rightNode/btnFree"));
        StartedGame.Wait(0.5f);
        Assert.Equal((diamonds + 10, 1), (Count(PropsIdEnum.Diamond), data.GetPackBuyCount(1)));
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        GameEntity.UICtrl.CloseWindow(packs);
        // Its end waits while the day's sign-in reward is unclaimed.
        ret.GMCloseAct();
        Assert.True(ret.IsWaitReward);
    }

    [Fact]
    public void ReturnEventsUnclaimedSignInDayIsGrantedAtItsEndOnceAndALaterLoginLeavesItClosed()
    {
        var ret = GameEntity.ReturnRewardCtrl;
        var data = GameEntity.DataCtrl.ReturnReward;
        var baseData = GameEntity.DataCtrl.BaseData;
        var logout = baseData.LastLogoutTime;
        UnlockTheReturnEvent();
        var main = GameEntity.UICtrl.GetOpenWindow<MainWindow>();
        // An earlier round is settled first (its end, then the main item's claim).
        if (ret.IsOpen) ret.GMCloseAct();
        if (ret.IsWaitReward) Click(main, "Panel/LeftTop/ui#UIMainReturnItem/#/btn");
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        Assert.True(ret.IsClose);

        // Away OfflineDay (3) days: a round opens with day 1's sign-in (300 coins) to claim.
        baseData.LastLogoutTime = GameEntity.DateTime.Now.AddDays(-ReturnRewardCfgHelper.Const.OfflineDay);
        ret.InitCtrl();
        Assert.True(ret.IsOpen && ret.HasReceiveState());
        // Its end comes with the day unclaimed: it waits, and the main item's tap grants the day's 300 coins with
        // the 20-point milestone's 300 (task 1, done from the start, brings its points).
        data.RecordEndTime(0);
        StartedGame.Wait(1.2f);
        Assert.True(ret.IsWaitReward);
        int grants = StartedGame.CoinGrants(300);
        Click(main, "Panel/LeftTop/ui#UIMainReturnItem/#/btn");
        StartedGame.Wait(1.5f);
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        Assert.True(ret.IsClose);
        Assert.Equal(grants + 2, StartedGame.CoinGrants(300));

        // A login the same day, within the offline window, leaves it closed: the item's tap grants the day no more.
        baseData.LastLogoutTime = GameEntity.DateTime.Now;
        ret.InitCtrl();
        baseData.LastLogoutTime = logout;
        Click(main, "Panel/LeftTop/ui#UIMainReturnItem/#/btn");
        StartedGame.Wait(1.5f);
        GameEntity.UICtrl.CloseWindow<UICommonRewardWindow>();
        Assert.Equal(grants + 2, StartedGame.CoinGrants(300));
        Assert.True(ret.IsClose);
    }

    [Fact]
    public void WeeklyRankRacesTheTableRobotsAndTheWeekEndGrantsThePlacesReward()
    {
        var rank = GameEntity.DataCtrl.WeeklyRank;
        // A week starts as its unlock starts it (from nothing, whatever points an earlier week held, e.g. a device
        // chest's in the activity terrain): nine robots with their first scores, the player last of ten.
        rank.State = WeeklyRankState.Lock;
        GameEntity.WeeklyRank.TryStartActivity();
        Assert.Equal((WeeklyRankState.InProgress, 10, 0), (rank.State, rank.PlayerRank, rank.PlayerScore));
        Assert.Equal(9, GameEntity.WeeklyRank.SortedIds.Count(id => id != 0 && rank.GetRobotInfo(id).Score > 0));
        // The investor's ad (its window as the investor's tap opens it) adds its point after the ad.
        var gold = Open<UIGoldAdWindow>();
        Assert.True(GameStart.RunUntil(GameEntity.AdsCtrl.IsReadyReward, 10));
        Click(gold, "GetRewardBtn");
        StartedGame.Wait(6.5f);
        Assert.Equal(NormalCfgHelper.Data.WeeklyRankPointFromInvestor, rank.PlayerScore);
        // Slot machine draws add theirs the same way (AddScore_Player); enough of them lift the player above the robots.
        GameEntity.WeeklyRank.AddScore_Player(500);
        StartedGame.Wait(0.2f);
        Assert.Equal(1, rank.PlayerRank);

        // The week ends; the main item's tap opens the board and grants the first place's chest (prop 401).
        GameEntity.WeeklyRank.GM_EndActivity();
        double chests = Count((PropsIdEnum)401);
        Click(GameEntity.UICtrl.GetOpenWindow<MainWindow>(), "Panel/RightBottom/UIMainWeeklyRankItem#/BtnEnter");
        StartedGame.Wait(0.3f);
        Assert.True(rank.IsGetReward);
        Assert.Equal(chests + 1, Count((PropsIdEnum)401));
        // The chest opens at once (its blueprint box 1).
        Assert.True(GameEntity.UICtrl.HasOpen<UIOpenChestWindow>());
        GameEntity.UICtrl.CloseWindow<UIOpenChestWindow>();
        // Its next button starts the next week from nothing.
        Click(GameEntity.UICtrl.GetOpenWindow<UIWeeklyRankWindow>(), "nextBtn");
        Assert.Equal((WeeklyRankState.InProgress, 0), (rank.State, rank.PlayerScore));
        GameEntity.UICtrl.CloseWindow<UIWeeklyRankWindow>();
    }

    [Fact]
    public void SevenDayWindowOpenedOnDayTwoListsDayTwosTasks()
    {
        var sevenDay = GameEntity.DataCtrl.SevenDay;
        int day = sevenDay.GetDay();
        sevenDay.AddDay(2 - day);
        try
        {
            // A first show (the window released, as the game releases a closed one after a while) builds its rows.
            GameEntity.UICtrl.DestoryWindow<UISevenDayWindow>();
            var win = Open<UISevenDayWindow>();
            StartedGame.Wait(1f);
            var list = win.transform.Find("scrollView/#/taskContent");
            var rows = Enumerable.Range(0, list.childCount).Select(list.GetChild).Where(t => t.gameObject.activeSelf);
            Assert.Equal(new[] { SevenDayCfgHelper.GetSevenDayTaskCfg(201).GetTaskDesc() },
                rows.Select(t => t.Find("desc").GetComponent<Text>().text));
            GameEntity.UICtrl.CloseWindow(win);
        }
        finally
        {
            sevenDay.AddDay(day - 2);
        }
    }
}
