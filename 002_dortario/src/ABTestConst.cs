/// <summary>
/// Holds the key string used for the number test.
/// </summary>
public static class ABTestConst
{
    public const string NumberTestKey = "numbertest";
}
