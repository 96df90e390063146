/// <summary>
/// Two compile-time constants; C# copies const values into calling code when it compiles, so a
/// change needs that code rebuilt.
/// </summary>
public static class GameConst
{
    public const int RankScoreCommitInterval = 60;
    public const int UNLOCK_ROLE_PICS = 1;
}
