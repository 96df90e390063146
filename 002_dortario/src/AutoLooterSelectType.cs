/*
 * How auto-looter filters combine: And is 0, Or is 1.
 */
using Dortario;

public enum AutoLooterSelectType
{
    [EnumName("与操作")]
    And = 0,

    [EnumName("或操作")]
    Or = 1,

}
