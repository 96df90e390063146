/// <summary>
/// 品质(策划文档定义，改动需对比商定)
/// </summary>
public enum SkinQuality
{
    /// <summary>
    /// Only D and C are pinned; B to SSS continue implicitly, so SSS is 7 and higher means better.
    /// </summary>
    D = 1,
    C = 2,
    B,
    A,
    S,
    SS,
    SSS
}
