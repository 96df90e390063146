/// <summary>
/// 自动生成的类，禁止直接编辑
/// </summary>
/// <summary>
/// <list type="table">
/// <item>
/// <term><see cref="uiNames.uiUIUpgradeProcifiencyLvBtnItem"/></term>
/// <description>显示该文件</description>
/// </item>
/// </list>
/// </summary>
/// <summary>
/// 由AutoGenUiCodeProcessor自动生成，请勿手动修改此代码。
/// </summary>
//@@@auto generated code at 08/11/2024 15:15:12
public class uiUIUpgradeProcifiencyLvBtnItem : UnityEngine.MonoBehaviour
{
	public ButtonPress Btn = null;
	public MyText txtProficiencyLv = null;
	/// <summary>
	/// Activated only while the shop proficiency level can be upgraded.
	/// </summary>
	public UnityEngine.UI.Image imgRedDot = null;
	/// <summary>
	/// UIUpgradeProcifiencyLvBtnItem sets this slider to the held count divided by the needed count
	/// of the first upgrade prop.
	/// </summary>
	public UnityEngine.UI.Slider PropProgress = null;
	public MyText UpgradeNeedPropCount = null;
	private void Awake()
	{
		// Paths are relative to this object. The label and red dot are children of Btn, and the
		// count text is a child of PropProgress.
		Btn = this.transform.Find("Btn").GetComponent<ButtonPress>();
		txtProficiencyLv = this.transform.Find("Btn/txtProficiencyLv").GetComponent<MyText>();
		imgRedDot = this.transform.Find("Btn/imgRedDot").GetComponent<UnityEngine.UI.Image>();
		PropProgress = this.transform.Find("PropProgress").GetComponent<UnityEngine.UI.Slider>();
		UpgradeNeedPropCount = this.transform.Find("PropProgress/UpgradeNeedPropCount").GetComponent<MyText>();
	}
}
