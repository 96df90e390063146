/// <summary>
/// Codes mirror the redeem response codes: 200 success, 400 bad request, 1300 upward for code
/// errors; 1306 is absent.
/// </summary>
public enum RedeemCodeResEnum
{
    SuccessUse = 200,//兑换成功
    InvalidRequest = 400,//请求无效
    CodeNotExist = 1300,//未找到对应的兑换码
    CodeAlreadyUsed = 1301,//兑换码已使用或领取次数已达到上限
    CodeInvalid = 1302,//兑换码无效
    UserNotQualified = 1303,//玩家不满足兑换要求
    CodeExpired = 1304,//兑换码已过期
    CodeNotActive = 1305,//兑换码未激活
    SelfCodeNotAllowed = 1307,//自己邀请码不能使用
}
