using Dortario;

/// <summary>
/// Activity terrain states 0 to 3: default, waiting to open, open, countdown.
/// </summary>
public enum ActivityTerrainState
{
    [EnumName("默认")]
    None = 0,

    [EnumName("未开始")]
    WaitOpen,

    [EnumName("开放")]
    Open,

    [EnumName("倒计时")]
    CountDown,
}
