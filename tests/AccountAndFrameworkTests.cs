using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Dortario.Framework;
using Dortario.PB;
using ET;
using UnityEngine;
using Xunit;

[Collection("EngineLoop")]
public class AccountAndFrameworkTests
{
    readonly StartedGame game;
    public AccountAndFrameworkTests(StartedGame game) { Assert.True(game.Started); this.game = game; }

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

    /// <summary>The host's own tap (down, held, up through the EventSystem).</summary>
    static void Tap(Component c) =>
        typeof(HostCommands).GetMethod("Tap", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { c.gameObject });

    static UserUpdateData Upload(int updateTimeOffset, string name)
    {
        var copy = GameEntity.DataCtrl.UserData.Clone();
        copy.UpdateTime = (ulong)((long)copy.UpdateTime + updateTimeOffset);
        copy.PlayerData.Name = name;
        Assert.True(Await(GameEntity.WebRequest.RequestUpdatePlayerDataReq(copy)).Item1);
        return copy;
    }

    [Fact]
    public void A1_LoginTakesTheNewerSaveAndAnUnreachableServerRetriesThenAsks()
    {
        var own = GameEntity.DataCtrl.UserData;
        string name = GameEntity.DataCtrl.PlayerData.GetName();
        Assert.False(string.IsNullOrEmpty(name));
        bool logged = false;
        try
        {
            // The local save is newer than the cloud one: it stays.
            GameEntity.DataCtrl.SaveDataInLocal();
            Upload(-5, "Cloud");
            GameEntity.Login.Login(() => logged = true);
            Assert.True(GameStart.RunUntil(() => logged, 10));
            Assert.Equal(name, GameEntity.DataCtrl.PlayerData.GetName());

            // The cloud save is newer, and the server is down: three tries, then the retry/quit box.
            Upload(+5, "Cloud");
            GameStart.Server.Stop();
            logged = false;
            GameEntity.Login.Login(() => logged = true);
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.GetOpenWindow<UICommonNotification>() != null, 10));
            Assert.False(logged);
            GameServer.Server.Start(HwGameConfig.Instance.ServerUrl, Path.Combine(game.SaveFolder, "server-state.json"),
                Path.Combine(Application.dataPath, "..", "stubs", "GameServer", "server-data.json"));
            var box = GameEntity.UICtrl.GetOpenWindow<UICommonNotification>();
            Tap(box.gameObject.GetComponentsInChildren<ButtonPress>().First(b => b.name == "BtnOne"));
            Assert.True(GameStart.RunUntil(() => logged, 10));
            Assert.Equal("Cloud", GameEntity.DataCtrl.PlayerData.GetName());
        }
        finally
        {
            GameEntity.TimerCtrl.RemoveTimerByKey("AutoSaveData");
            GameEntity.TimerCtrl.RemoveTimerByKey("NEXTDAY_TIMER_KEY");
            GameEntity.DataCtrl.SetDatas(own);
            GameEntity.DataCtrl.SaveData(true);
        }
    }

    [Fact]
    public void A3_PauseSavesToTheServerAutoSavesStayLocalAndTheDayCheckResetsDailyAndWeeklyData()
    {
        var data = GameEntity.DataCtrl;
        EngineLoop.ApplicationPause(true);
        EngineLoop.ApplicationPause(false);
        StartedGame.Wait(0.3f);
        ulong saved = data.GetPlayerDataInLocal().UpdateTime;
        Assert.Equal(saved, Await(GameEntity.WebRequest.RequestGetPlayerDataReq()).Item2.Data.UpdateTime);

        // Within 120 s of the last upload an ordinary save writes the file only.
        data.SaveData(false);
        Assert.Equal(saved + 1, data.GetPlayerDataInLocal().UpdateTime);
        StartedGame.Wait(0.3f);
        Assert.Equal(saved, Await(GameEntity.WebRequest.RequestGetPlayerDataReq()).Item2.Data.UpdateTime);

        // Logged in eight days ago and played on: the game-long check (every 10 s) finds a new day and a new week.
        data.AdData.AddTodayAdRealFinishCount();
        data.DailyTask.AddPointsCount(5);
        var login = data.BaseData.ThisLoginTime;
        data.BaseData.ThisLoginTime = data.BaseData.NextWeekCheckTag = login.AddDays(-8);
        data.BaseData.NextDayCheckTag = login.AddDays(-8).DayOfYear;
        Assert.True(GameStart.RunUntil(() => data.AdData.AdsTimeTodayRealFinish == 0, 11));
        Assert.Equal(0, data.DailyTask.GetWeeklyPointsCount());
        data.BaseData.ThisLoginTime = login;
    }
}
