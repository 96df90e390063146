using Dortario;

/// <summary>
/// Bundle check kinds 1 to 3: activity open hours, milestone phase, device level.
/// </summary>
public enum ActBundleCheckType
{
    [EnumName("全活动期开放时长")]
    AfterActivityOpenHours                      = 1,

    [EnumName("里程碑到达阶段")]
    MilestonePhaseReach                         = 2,

    [EnumName("大机器等级到达")]
    DeviceLvReach                               = 3,
}
