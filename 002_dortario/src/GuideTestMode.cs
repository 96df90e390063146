/// <summary>
/// 引导测试模式
/// </summary>
public enum GuideTestMode
{
    /// <summary>
    /// 仅运行当前引导 / 直接跳转下一步
    /// </summary>
    JumpMode,
    /// <summary>
    /// 滚动运行 / 不跳过
    /// </summary>
    KeepMode,
}
