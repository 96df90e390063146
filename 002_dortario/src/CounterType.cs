using Dortario;

/// <summary>
/// Counter kinds: default 0, sell 1, relay 2.
/// </summary>
public enum CounterType
{
    [EnumName("默认")]
    None = 0,
    [EnumName("售卖")]
    Sell = 1,
    [EnumName("接力")]
    Relay = 2,
}
