using Dortario;

/// <summary>
/// Christmas states 0 to 3; both 0 and 3 carry the closed label.
/// </summary>
public enum ChristmasState
{
    [EnumName("关闭")]
    None = 0,
    [EnumName("开放")]
    Open,
    [EnumName("关闭且显示仓库")]
    CloseAndShow,
    [EnumName("关闭")]
    Close,
}
