/*
 * States of the automatic gear-building process, numbered implicitly 0 to 6 in declaration order.
 */
using Dortario;

public enum AutoBuildGearState
{
    [EnumName("默认")]
    None = 0,

    [EnumName("播放自动打造动画")]
    PlayBuildAnim,

    [EnumName("请求设置自动打造装备")]
    GetBuildGear,

    [EnumName("处理打造")]
    ProcessOneGear,

    [EnumName("检查是否全部打造完成")]
    CheckIsAnyGearNotProcess,

    [EnumName("自动打造结束")]
    ThisAutoBuildEnd,

    [EnumName("检查自动打造是否完")]
    CheckAutoBuildEnd,
}
