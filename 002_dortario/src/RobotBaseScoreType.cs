/// <summary>
/// Type1 and Type2 both grant the reward on reaching the target; Type3 accumulates up to a cap.
/// </summary>
public enum RobotBaseScoreType
{
    Type1 = 1,//达成后领奖
    Type2 = 2,//达成后领奖
    Type3 = 3,//累加上限领奖
}
