/// <summary>
/// Names time units and duration display formats, including H_M_S and Auto.
/// </summary>
public enum TimeUnit
{
    Second,
    Minute,
    Hour,
    Day,
    H_M_S,
    HH_MM_SS,
    Auto,
    Millisecond,
}
