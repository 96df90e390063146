/// <summary>
/// Holds the number of Christmas types, fixed at 4.
/// </summary>
public static class ChristmasConst
{
    public const int ChristmasTypeCount = 4;
}
