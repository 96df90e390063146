/// <summary>
/// Two directions with implicit values, LeftToRight = 0 and TopToBottom = 1.
/// </summary>
public enum PrograssDirection
{
    LeftToRight,
    TopToBottom
} // 进度生成方向
