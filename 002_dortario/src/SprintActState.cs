/// <summary>
/// Seven implicit states, None = 0 through Close = 6, numbered in declaration order.
/// </summary>
public enum SprintActState 
{
    None,
    WaitOpen,
    Open,
    CountDown,
    WaitGetReward,
    End,
    Close,
}
