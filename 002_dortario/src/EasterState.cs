/*
 * Easter states 0 to 4, separating client-closed but still active from expired.
 */
using Dortario;

public enum EasterState
{
    [EnumName("无")]
    None = 0,

    [EnumName("开放")]
    Open,

    [EnumName("还在活动但客户端关闭")]
    Keep,

    [EnumName("活动过期客户端关闭")]
    Close,

    [EnumName("End")]
    End,
}
