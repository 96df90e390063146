/*
 * Checks the game start two ways. The first test reads the shared StartedGame fixture: the game
 * has started, the main window is open, the save file is written and the account is marked new.
 * The second runs the host twice on one temporary save folder and expects the second run to be a
 * returning player with the same uid.
 */
using System.Diagnostics;
using System.IO;
using Dortario.Framework;
using Xunit;

[Collection("EngineLoop")]
public class StartTests
{
    readonly StartedGame game;
    public StartTests(StartedGame game) => this.game = game;

    [Fact]
    public void TheStartReachesTheTerrainsMainScreenAndWritesTheSave()
    {
        Assert.True(game.Started);
        Assert.NotNull(BaseEntity.UICtrl.GetOpenWindow<MainWindow>());
        Assert.True(File.Exists(Path.Combine(game.SaveFolder, "Ys19Ko.bin")));
        Assert.Equal(1, GameEntity.Account.AccountInfo.IsNew);
    }

    [Fact]
    public void ASecondStartOfTheSameSaveIsTheSamePlayerNotANewOne()
    {
        // Two starts of the host itself, one after the other, on one save folder.
        string save = Directory.CreateTempSubdirectory("dortario-host").FullName;
        string url = "http://127.0.0.1:" + StartedGame.FreePort();
        string first = RunHost(save, url), second = RunHost(save, url);
        Assert.Contains("(new player)", first);
        Assert.Contains("(returning player)", second);
        // Takes 12 characters from where "uid " begins, so the label and the start of the id are
        // compared.
        string Uid(string output) => output.Substring(output.IndexOf("uid "), 12);
        Assert.Equal(Uid(first), Uid(second));
    }

    static string RunHost(string save, string url)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{typeof(GameStart).Assembly.Location}\" \"{save}\"")
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(UnityEngine.Application.dataPath)
        };
        info.Environment["DORTARIO_SERVER_URL"] = url;
        using var host = Process.Start(info);
        // Closing standard input first means the host sees end of input at once instead of waiting
        // on it.
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        return output;
    }
}
