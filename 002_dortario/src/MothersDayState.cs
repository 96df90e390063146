/// <summary>
/// Five implicit states, None = 0 through End = 4.
/// </summary>
public enum MothersDayState
{
    None,
    Open,
    Keep,
    Close,
    End
}
