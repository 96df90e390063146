/// <summary>
/// 自动生成的类，禁止直接编辑
/// </summary>
/// <summary>
/// <list type="table">
/// <item>
/// <term><see cref="uiNames.uiUIGearIncomeAdditionItem"/></term>
/// <description>显示该文件</description>
/// </item>
/// </list>
/// </summary>
/// <summary>
/// 由AutoGenUiCodeProcessor自动生成，请勿手动修改此代码。
/// </summary>
//@@@auto generated code at 08/11/2024 15:15:12
public class uiUIGearIncomeAdditionItem : UnityEngine.MonoBehaviour
{
	public MyText txtIncomeAddition = null;
	public ButtonPress BtnDetail = null;
	/// <summary>
	/// Both nodes have to be direct children of this object.
	/// </summary>
	private void Awake()
	{
		txtIncomeAddition = this.transform.Find("txtIncomeAddition").GetComponent<MyText>();
		BtnDetail = this.transform.Find("BtnDetail").GetComponent<ButtonPress>();
	}
}
