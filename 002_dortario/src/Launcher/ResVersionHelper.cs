using ET;

/// <summary>
/// Versions of the hot-fix resources the launcher installed. There is no launcher here, so the
/// host sets them (0 until it does).
/// </summary>
public static class ResVersionHelper
{
    public static int LocalResVersion { get; set; }
    public static int SrcVersion { get; set; }

    public static async ETTask<(int localResVersion, int srcVersion)> LoadLocalResVersion()
    {
        await ETTask.CompletedTask;
        return (LocalResVersion, SrcVersion);
    }
}
