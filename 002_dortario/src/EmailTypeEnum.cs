/*
 * Mail kinds: none, content only, reward only, or both, numbered 0 to 3.
 */
using Dortario;

public enum EmailTypeEnum
{
    [EnumName("无")]
    None = 0,
    //只有正文
    [EnumName("只有正文")]
    OnlyContent = 1,
    //只有奖励
    [EnumName("只有奖励")]
    OnlyReward = 2,
    //有正文和奖励
    [EnumName("有正文和奖励")]
    ContentAndReward = 3,

}
