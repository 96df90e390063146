using System.IO;
using System.Net;
using System.Net.Sockets;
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
}
