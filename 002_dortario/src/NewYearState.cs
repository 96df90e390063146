/// <summary>
/// Four implicit states, None = 0 through Close = 3, laid out the same way as HallowmasState.
/// </summary>
public enum NewYearState
{
    None,
    Open,
    CloseAndShow,
    Close
}
