using Dortario;

/// <summary>
/// Activity pass state: default 0, then open 1 and close 2.
/// </summary>
public enum ActivityPassState
{
    [EnumName("默认")]
    None = 0,
    [EnumName("开放")]
    Open,
    [EnumName("关闭")]
    Close,
}
