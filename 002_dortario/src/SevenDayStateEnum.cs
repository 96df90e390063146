/// <summary>
/// Four implicit states: None = 0, which is the default, Close = 1, Open = 2 and WaitReward = 3.
/// </summary>
public enum SevenDayStateEnum
{
    None,
    Close,
    Open,
    WaitReward
}
