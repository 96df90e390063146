/// <summary>
/// Close, Open and WaitReward are 0 to 2; Init follows implicitly as 3.
/// </summary>
public enum ReturnRewardStateEnum
{
    Close = 0,
    Open = 1,
    WaitReward = 2,
    Init,
}
