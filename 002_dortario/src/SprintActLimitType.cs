/*
 * Limit kinds with None = 0 and explicit values 1 to 6.
 */
using UnityEngine;

public enum SprintActLimitType
{
    None = 0,
    Free=1,
    Day=2,
    Act=3,
    Infinite=4,
    AD = 5, // 看广告
    Week = 6, // 周购买

}
