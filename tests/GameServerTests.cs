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
    public GameServerTests(StartedGame game) { }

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
            UnityEngine.Object.Destroy(web.gameObject);
            Directory.Delete(Path.GetDirectoryName(state), true);
        }
    }

    static string DataFile([CallerFilePath] string here = "") =>
        Path.Combine(Path.GetDirectoryName(here), "..", "stubs", "GameServer", "server-data.json");

    /// <summary>A request controller of the started game's own kind, pointed at this test's server.</summary>
    static WebRequestCtrl StartGame(string url)
    {
        string gameUrl = HwGameConfig.Instance.ServerUrl;
        HwGameConfig.Instance.ServerUrl = url;
        var web = new GameObject("WebRequest").AddComponent<WebRequestCtrl>();
        web.InitCtrl();
        HwGameConfig.Instance.ServerUrl = gameUrl;
        return web;
    }

    static T Wait<T>(ETTask<T> task)
    {
        T result = default;
        bool done = false;
        async ETTask Run() { result = await task; done = true; }
        Run().Coroutine();
        for (var end = DateTime.Now.AddSeconds(10); !done && DateTime.Now < end;) HostCommands.Frame();
        Assert.True(done);
        return result;
    }
}
