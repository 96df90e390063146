/// <summary>
/// Two directions with implicit values, Vertical = 0 and Horizontal = 1.
/// </summary>
public enum GradientDir
{
    Vertical,
    Horizontal
}
