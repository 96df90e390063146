/// <summary>
/// Values index blacksmith processing actions; Bar has no comment.
/// </summary>
public enum ProcessingActionType
{
	None = 0,
	Sword = 1,//铁匠铺-武器-剑
	Bow = 2,//铁匠铺-武器-弓
	Bar = 3,
	Suit = 4,//铁匠铺-护甲
	Helmet = 5,//铁匠铺-头盔
	Forge = 6,//铁匠铺-火炉
}
