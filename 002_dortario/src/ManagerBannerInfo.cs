/// <summary>
/// A value type holding banner counts, a discount, a bundle id and a window type; assigning it
/// copies every field.
/// </summary>
public struct ManagerBannerInfo
{
	public double upgradeCount;
	public double cardCount;
	public double managerCount;
	public int showDiscount;
	public int bundleId;
	public ActivityGiftPackWindowType windowType;

}
