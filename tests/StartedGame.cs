using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Dortario.Framework;
using UnityEngine;
using Xunit;

/// <summary>The tests that drive the engine loop share one process-wide world: the game, started once through the
/// host's own start on a server port of its own and a new save.</summary>
[CollectionDefinition("EngineLoop")]
public class EngineLoopCollection : ICollectionFixture<StartedGame> { }

public class StartedGame
{
    public readonly bool Started;
    public readonly string SaveFolder = Directory.CreateTempSubdirectory("dortario-test").FullName;

    public StartedGame()
    {
        HwGameConfig.Instance.ServerUrl = "http://127.0.0.1:" + FreePort();
        Started = GameStart.Start(SaveFolder);
    }

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>Frames at the clock's pace, as the host runs them between a player's commands.</summary>
    public static void Wait(float seconds) => HostCommands.RunFrames(seconds);

    /// <summary>How many grants of that many coins the analytics saw (each grant is reported once), as customers pay
    /// theirs beside.</summary>
    public static int CoinGrants(int value) => AndroidPlayer.Events.Count(e => e.Contains($"{{\"value\":\"{value}\",\"resource_type\":\"COINS\"}}"));

    /// <summary>The host's own tap (down, held, up through the EventSystem).</summary>
    public static void Tap(GameObject go) =>
        typeof(HostCommands).GetMethod("Tap", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { go });

    public static void Tap(Component c) => Tap(c.gameObject);

    /// <summary>The host's tap on a terrain object once no other clickable (a wandering monster, whose collider the
    /// game's raycast may find first) stands over it, as a player waits for it to pass.</summary>
    public static void TapUncovered(Component c)
    {
        var at = c.GetComponentInChildren<Collider2D>().bounds.center;
        GameStart.RunUntil(() => Physics2D.OverlapPointAll(at).All(o => o.GetComponentInParent<IClickable>() is not { } k || ReferenceEquals(k, c)), 20);
        Tap(c);
    }

    /// <summary>The host's tap on the window's first active button of that name.</summary>
    public static void Tap(UIWindow window, string name) =>
        Tap(window.gameObject.GetComponentsInChildren<ButtonPress>().First(b => b.name == name));

    /// <summary>The action run in the season's activity terrain, entered as its entry does; back on the main terrain after.</summary>
    public static void InTheActivityTerrain(Action action)
    {
        GameEntity.DataCtrl.SystemStatus.AddSystemToUnlockSet(Dortario.PB.SystemIDEnum.ActivityTerrain);
        try
        {
            GameEntity.GameSceneCtrl.EnterTerrain(GameEntity.DataCtrl.ActivityTerrain.CurTerrainId);
            Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<UIActMainWindow>(), 20));
            action();
        }
        finally
        {
            BackToTheMainTerrain();
        }
    }

    /// <summary>Every window closed and the main terrain entered again (its saved levels read anew), on its tab.</summary>
    public static void BackToTheMainTerrain()
    {
        GameEntity.UICtrl.CloseAllWindow();
        GameEntity.GameSceneCtrl.BackToCurMainTerrain();
        Assert.True(GameStart.RunUntil(() => GameEntity.UICtrl.HasOpen<MainWindow>(), 20));
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
    }

    /// <summary>Back on the terrain tab with the pop-ups closed, as a player starts a job.</summary>
    public static void Home()
    {
        GameEntity.MainTab.SetTab(MainTabEnum.Terrain);
        ClosePopUps();
    }

    /// <summary>Every open window closed but the screen's own (by default the main screen's: main, top and bottom bars, ad bubble).</summary>
    public static void ClosePopUps(params string[] screen)
    {
        if (screen.Length == 0) screen = new[] { "MainWindow", "UITopWindow", "UIBottomWindow", "UIAdBubbleWindow" };
        foreach (UIGroupEnum group in Enum.GetValues(typeof(UIGroupEnum)))
            foreach (var w in GameEntity.UICtrl.GetAllOpenWindows(group)?.ToList() ?? new())
                if (!screen.Contains(w.WindowName))
                    GameEntity.UICtrl.CloseWindow(w);
        Wait(0.3f);
    }
}
