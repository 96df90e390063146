using Dortario;

/// <summary>
/// Body sizes: default 0, small 1, normal 2.
/// </summary>
public enum BodyType
{
    [EnumName("默认")]
    None = 0,
    [EnumName("小")]
    Small = 1,
    [EnumName("标准")]
    Normal = 2,
}
