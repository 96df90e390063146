/// <summary>
/// Unit for time amounts.
/// </summary>
public enum TimeUnit
{
    Second,
    Minute,
    Hour,
    Day,
}
