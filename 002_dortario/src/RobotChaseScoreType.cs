/// <summary>
/// A chases automatically, B to a set target, C manually.
/// </summary>
public enum RobotChaseScoreType
{
    A = 1,//自动追分
    B = 2,//设定追分 达成后领奖
    C = 3,//手动追分,
    GoldBoost,
    WeeklyCardBoost,
}
