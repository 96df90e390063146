/// <summary>
/// Four implicit states, None = 0 through Close = 3, so reordering members renumbers them.
/// </summary>
public enum HallowmasState
{
    None,
    Open,
    CloseAndShow,
    Close
}
