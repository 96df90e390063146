using Dortario;

/// <summary>
/// Bundle push modes from 0; the unlabeled Refuse implicitly equals 3.
/// </summary>
public enum ActBundlePushEnum
{
    [EnumName("无")]
    None                    = 0,

    [EnumName("引导")]
    Guide                   = 1,

    [EnumName("活动窗口显示")]
    Push                    = 2,
    Refuse,
}
