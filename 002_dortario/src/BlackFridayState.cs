using Dortario;

/// <summary>
/// Black Friday states: closed 0, preview, open, and closed with storage shown.
/// </summary>
public enum BlackFridayState
{
    [EnumName("关闭")]
    Close = 0,
    [EnumName("预告")]
    Preview,
    [EnumName("开放")]
    Open,
    [EnumName("关闭且显示仓库")]
    CloseAndShow,
}
