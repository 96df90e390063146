using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Dortario.Framework;
using Dortario.Game;
using Dortario.PB;
using ET;
using UnityEngine;
using Xunit;

[Collection("EngineLoop")]
public class GameServerTests
{
    [Fact]
    public void ALoginMakesAUserWhoseUploadedSaveComesBackAndTheDeviceKeepsItsUserAfterARestart()
    {
        string state = Path.Combine(Directory.CreateTempSubdirectory().FullName, "server-state.json");
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        string url = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        var server = GameServer.Server.Start(url, state, DataFile());
        var web = StartGame(url);
        try
        {
            var (ok, login, _) = Wait(web.RequestLogin());
            Assert.True(ok);
            Assert.Equal(1, login.Data.IsNew);
            Assert.NotEmpty(login.Data.Token);
            web.SetHeader("token", login.Data.Token);

            // Nothing uploaded yet: the code the client reads as "no cloud save".
            Assert.Equal(414, Wait(web.RequestGetPlayerDataReq()).info.RespCode);
            var save = new UserUpdateData { UpdateTime = 7 };
            save.PlayerData.Name = "Ann";
            Assert.True(Wait(web.RequestUpdatePlayerDataReq(save)).success);
            var (got, cloud, _) = Wait(web.RequestGetPlayerDataReq());
            Assert.True(got);
            Assert.Equal(save, cloud.Data);

            // A second start of the server finds the same user for the device.
            server.Stop();
            server = GameServer.Server.Start(url, state, DataFile());
            var (_, again, _) = Wait(web.RequestLogin());
            Assert.Equal((login.Data.InviteCode, 0), (again.Data.InviteCode, again.Data.IsNew));
        }
        finally
        {
            server.Stop();
            HwGameConfig.Instance = new HwGameConfig();
            Directory.Delete(Path.GetDirectoryName(state), true);
        }
    }

    static string DataFile([CallerFilePath] string here = "") =>
        Path.Combine(Path.GetDirectoryName(here), "..", "stubs", "GameServer", "server-data.json");

    /// <summary>The entities a scene holds, and the controller inits of the game's start that the requests need.</summary>
    static WebRequestCtrl StartGame(string url)
    {
        HwGameConfig.Instance = new HwGameConfig { IsStandAlone = false, ServerUrl = url };
        if (BaseEntity.EventCtrl == null) new GameObject("Entity").AddComponent<BaseEntity>();
        if (!BaseEntity.TimeRateCtrl.IsExistTimeRate(BaseTimeRateType.Default)) BaseEntity.TimeRateCtrl.InitCtrl();
        if (GameEntity.WebRequest == null)
        {
            var entity = new GameObject("GameEntity");
            var cameraCtrl = new GameObject("CameraCtrl");
            cameraCtrl.transform.SetParent(entity.transform);
            new GameObject("Main Camera").AddComponent<Camera>().transform.SetParent(cameraCtrl.transform);
            cameraCtrl.AddComponent<CameraCtrl>();
            entity.AddComponent<GameEntity>();
        }
        // No Android side here: the game's editor helper answers the device info.
        typeof(NativeCtrl).GetField("nativeHelper", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(GameEntity.NativeCtrl, new NativeEditorHelper());
        var web = new GameObject("WebRequest").AddComponent<WebRequestCtrl>();
        web.InitCtrl();
        return web;
    }

    static T Wait<T>(ETTask<T> task)
    {
        T result = default;
        bool done = false;
        async ETTask Run() { result = await task; done = true; }
        Run().Coroutine();
        for (var end = DateTime.Now.AddSeconds(10); !done && DateTime.Now < end; Thread.Sleep(2)) EngineLoop.Step(0.02f);
        Assert.True(done);
        return result;
    }
}
