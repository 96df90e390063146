/*
 * Flag set of attribute groups; each value is a single bit, so Basic | Percentage is 9.
 */
using System;
using Dortario;

[Flags]
public enum AttributeType
{
    [EnumName("基础")]
    Basic       = 0b_1,

    [EnumName("攻击防御")]
    Attribute   = 0b_10,

    [EnumName("元素抗性")]
    Resistance  = 0b_100,

    [EnumName("百分数值")]
    Percentage  = 0b_1000,
}
