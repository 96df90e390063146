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

    /// <summary>The host's own tap (down, held, up through the EventSystem) on the first active button of that name.</summary>
    static void Tap(UIWindow window, string name) =>
        typeof(HostCommands).GetMethod("Tap", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null,
            new object[] { window.gameObject.GetComponentsInChildren<ButtonPress>().First(b => b.name == name).gameObject });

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
        StartedGame.Wait(1);
        Assert.True(pass.IsNormalGetReward(1));
        Assert.Equal(diamonds + (claimed ? 0 : 10), GameStart.Diamonds());

        GameEntity.Store.Buy(StoreProductEnum.ws_activitypass_pass);
        StartedGame.Wait(1);
        Assert.False(pass.IsVip);
    }

    [Fact]
    public void K1_HallowmasCandyDrawGrantsByTheTableAndTenDrawsWantTenCandies()
    {
        Unlock(SystemIDEnum.Hallowmas);
        UIHallowmasWindow window = null;
        GameEntity.UICtrl.OpenWindow<UIHallowmasWindow>(win => { window = win; win.InitView(UIHallowmasPageEnum.Lottery); });
        try
        {
            StartedGame.Wait(1);
            GameEntity.BackpackCtrl.AddProps((int)PropsIdEnum.Candies, 1);
            int draws = GameEntity.DataCtrl.Hallowmas.TotalDrawTimes;
            double coins = GameStart.Coins(), diamonds = GameStart.Diamonds();
            Tap(window, "DrawOnce");
            StartedGame.Wait(6);
            Assert.Equal(draws + 1, GameEntity.DataCtrl.Hallowmas.TotalDrawTimes);
            Assert.Equal(0, GameEntity.BackpackCtrl.GetPropsCount(PropsIdEnum.Candies, true));
            // one of the table's prizes: 5 or 50 diamonds, or 100 coins
            Assert.Contains((GameStart.Coins() - coins, GameStart.Diamonds() - diamonds), new[] { (0d, 5d), (100d, 0d), (0d, 50d) });

            Tap(window, "DrawTenTimes");
            StartedGame.Wait(0.5f);
            Assert.NotNull(GameEntity.UICtrl.GetOpenWindow<UICommonNotification>());
            Assert.Equal(draws + 1, GameEntity.DataCtrl.Hallowmas.TotalDrawTimes);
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
}
