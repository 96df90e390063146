/// <summary>
/// 成长礼包解锁类型
/// </summary>
public enum GrowthPackUnlockType
{
    /// <summary>
    /// 解锁装备
    /// </summary>
    DeviceUnlock = 1,

}
