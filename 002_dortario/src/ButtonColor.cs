/*
 * Button colors 1 to 6 with Chinese labels; None at 0 has no label.
 */
using Dortario;

/// <summary>
/// 按钮颜色
/// </summary>
public enum ButtonColor
{
    None = 0,

    [EnumName("灰")]
    Gray = 1,

    [EnumName("绿")]
    Green = 2,

    [EnumName("蓝")]
    Blue = 3,

    [EnumName("黄")]
    Yellow = 4,

    [EnumName("牛皮纸")]
    Cream = 5,

    [EnumName("红")]
    Red = 6,
}
