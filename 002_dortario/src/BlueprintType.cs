using System;
using Dortario;

/// <summary>
/// Blueprint kinds: random 0, directional 1, then unlabeled Cannon 2 and Material 3.
/// </summary>
public enum BlueprintType
{
    [EnumName("随机")]
    Random = 0,
    [EnumName("定向")]
    Directional=1,
    Cannon,
    Material,
}
