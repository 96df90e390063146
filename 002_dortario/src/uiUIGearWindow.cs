/// <summary>
/// 自动生成的类，禁止直接编辑
/// </summary>
/// <summary>
/// <list type="table">
/// <item>
/// <term><see cref="uiNames.uiUIGearWindow"/></term>
/// <description>显示该文件</description>
/// </item>
/// </list>
/// </summary>
/// <summary>
/// 由AutoGenUiCodeProcessor自动生成，请勿手动修改此代码。
/// </summary>
//@@@auto generated code at 08/11/2024 15:15:12
public class uiUIGearWindow : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Drives the idle_02 and idle_03 animations in UIGearWindow.PlayBuildAnim.
	/// </summary>
	public Spine.Unity.SkeletonGraphic spineRole = null;
	public UnityEngine.RectTransform UIWeaponShopLvItem = null;
	/// <summary>
	/// Bound as an Image, while UIGearWindow takes its gameObject to awaken the income addition
	/// element.
	/// </summary>
	public UnityEngine.UI.Image UIGearIncomeAdditionItem = null;
	/// <summary>
	/// UIGearWindow activates this counter from blueprint level 100 and registers it as the divine
	/// stone fly target.
	/// </summary>
	public UnityEngine.RectTransform StoneCount = null;
	public MyText txtCount = null;
	/// <summary>
	/// Kept as GameObjects and passed straight to the Awake calls of the dressed-gears and bag
	/// elements.
	/// </summary>
	public UnityEngine.GameObject uiUIDressedGearsItem = null;
	public UnityEngine.GameObject uiUIGearBagItem = null;
	private void Awake()
	{
		spineRole = this.transform.Find("#TopPin/spineRole").GetComponent<Spine.Unity.SkeletonGraphic>();
		UIWeaponShopLvItem = this.transform.Find("#TopPin/UIWeaponShopLvItem#").GetComponent<UnityEngine.RectTransform>();
		UIGearIncomeAdditionItem = this.transform.Find("#TopPin/UIGearIncomeAdditionItem#").GetComponent<UnityEngine.UI.Image>();
		StoneCount = this.transform.Find("#TopPin/StoneCount").GetComponent<UnityEngine.RectTransform>();
		txtCount = this.transform.Find("#TopPin/StoneCount/txtCount").GetComponent<MyText>();
		uiUIDressedGearsItem = this.transform.Find("#TopPin/ui#UIDressedGearsItem").gameObject;
		// Unlike the other lookups, the bag item lives under #BottomPin.
		uiUIGearBagItem = this.transform.Find("#BottomPin/ui#UIGearBagItem").gameObject;
	}
}
