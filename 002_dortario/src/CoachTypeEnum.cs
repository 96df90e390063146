using Dortario;

/// <summary>
/// Coach kinds: none, offline, double income, quadruple income.
/// </summary>
public enum CoachTypeEnum
{
    [EnumName("默认")]
    None = 0,
    [EnumName("离线教练")]
    Offline = 1,
    [EnumName("双倍收益")]
    DoubleIncome = 2,
    [EnumName("四倍收益")]
    QuadrupleIncome = 3,
}
