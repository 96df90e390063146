/// <summary>
/// Which server the game talks to (HwGameConfig.Server). PreRelease and Prerelease are two
/// spellings of the same server.
/// </summary>
public enum ServerType
{
    Local = 0,
    Dev = 1,
    Release = 2,
    PreRelease = 3,
    Prerelease = PreRelease,
    Formal = 4,
}
