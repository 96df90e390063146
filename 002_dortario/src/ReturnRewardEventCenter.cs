/// <summary>
/// 回流礼包事件中心
/// </summary>
public class ReturnRewardEventCenter : Dortario.Framework.MonoEventBinder
{

}
