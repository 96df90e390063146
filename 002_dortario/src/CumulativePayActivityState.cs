using Dortario;

/// <summary>
/// Cumulative pay activity state: default 0 or open 1.
/// </summary>
public enum CumulativePayActivityState
{
    [EnumName("默认")]
    None = 0,
    [EnumName("开放")]
    Open,
}
