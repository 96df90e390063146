/// <summary>
/// 购买按钮类型
/// </summary>
public enum PurchaseButtonType
{
    /// <summary>
    /// Normal is the in-game price; ActBundle shows a real-money price.
    /// </summary>
    Normal = 0,//游戏中显示 花费原石
    ActBundle = 1,//活动礼包   显示 €$￥  商店显示现在的  否则显示原价
}
