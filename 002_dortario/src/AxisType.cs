/// <summary>
/// 轴类型
/// </summary>
public enum AxisType
{
    None = 0,
    Horizontal = 1,
    Vertical = 2,
    Both = 3
}
