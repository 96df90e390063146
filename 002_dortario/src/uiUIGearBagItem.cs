/// <summary>
/// 自动生成的类，禁止直接编辑
/// </summary>
/// <summary>
/// <list type="table">
/// <item>
/// <term><see cref="uiNames.uiUIGearBagItem"/></term>
/// <description>显示该文件</description>
/// </item>
/// </list>
/// </summary>
/// <summary>
/// 由AutoGenUiCodeProcessor自动生成，请勿手动修改此代码。
/// </summary>
//@@@auto generated code at 08/11/2024 15:15:12
public class uiUIGearBagItem : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Every field stays null until Awake binds it, so readers must wait until Unity has run this
	/// component's Awake.
	/// </summary>
	public ButtonPress BtnDecomposeGear = null;
	public ButtonPress BtnDecomposePrint = null;
	public UnityEngine.UI.ScrollRect GearSV = null;
	public UnityEngine.RectTransform Content = null;
	public ButtonPress BtnSelect_All = null;
	public ButtonPress BtnSelect_Gear = null;
	public ButtonPress BtnSelect_Print = null;
	public ButtonPress BtnSelect_Material = null;
	public ButtonPress BtnBuild = null;
	public UnityEngine.UI.Image imgAutoBuild = null;
	public UnityEngine.UI.Image imgFinger = null;
	public MyText txtAutoBuild = null;
	public UnityEngine.UI.Image imgAutoBuildAD = null;
	public MyText txtAutoBuildTime = null;
	public ButtonPress BtnBuildRandomBlueprint = null;
	public MyText txtRandomBlueprintCount_MyText = null;
	public UnityEngine.UI.ContentSizeFitter txtRandomBlueprintCount_ContentSizeFitter = null;
	public UnityEngine.GameObject uiUIUpgradeProcifiencyLvBtnItem = null;
	private void Awake()
	{
		// Each lookup uses a path under this transform. If a path stops matching the hierarchy,
		// Find returns null and the chained GetComponent call throws a NullReferenceException.
		BtnDecomposeGear = this.transform.Find("BtnDecomposeGear").GetComponent<ButtonPress>();
		BtnDecomposePrint = this.transform.Find("BtnDecomposePrint").GetComponent<ButtonPress>();
		// Names starting or ending with '#' are literal object names in the path, so the scroll
		// view sits two levels under #GearBagBg.
		GearSV = this.transform.Find("#GearBagBg/#/GearSV").GetComponent<UnityEngine.UI.ScrollRect>();
		Content = this.transform.Find("#GearBagBg/#/GearSV/#Viewport/Content").GetComponent<UnityEngine.RectTransform>();
		// The trailing '#' belongs to the object name and must match it exactly.
		BtnSelect_All = this.transform.Find("BtnSelect_All#").GetComponent<ButtonPress>();
		BtnSelect_Gear = this.transform.Find("BtnSelect_Gear#").GetComponent<ButtonPress>();
		BtnSelect_Print = this.transform.Find("BtnSelect_Print#").GetComponent<ButtonPress>();
		BtnSelect_Material = this.transform.Find("BtnSelect_Material#").GetComponent<ButtonPress>();
		BtnBuild = this.transform.Find("BtnBuild").GetComponent<ButtonPress>();
		// These five lookups resolve children of the BtnBuild object.
		imgAutoBuild = this.transform.Find("BtnBuild/imgAutoBuild").GetComponent<UnityEngine.UI.Image>();
		imgFinger = this.transform.Find("BtnBuild/imgFinger").GetComponent<UnityEngine.UI.Image>();
		txtAutoBuild = this.transform.Find("BtnBuild/txtAutoBuild").GetComponent<MyText>();
		imgAutoBuildAD = this.transform.Find("BtnBuild/imgAutoBuildAD").GetComponent<UnityEngine.UI.Image>();
		txtAutoBuildTime = this.transform.Find("BtnBuild/txtAutoBuildTime").GetComponent<MyText>();
		BtnBuildRandomBlueprint = this.transform.Find("BtnBuildRandomBlueprint").GetComponent<ButtonPress>();
		// This field and the next one both come from the same txtRandomBlueprintCount object, one
		// per component type.
		txtRandomBlueprintCount_MyText = this.transform.Find("BtnBuildRandomBlueprint/txtRandomBlueprintCount").GetComponent<MyText>();
		txtRandomBlueprintCount_ContentSizeFitter = this.transform.Find("BtnBuildRandomBlueprint/txtRandomBlueprintCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		// Stores the child's GameObject rather than a component. UIGearWindow uses the same form
		// for the child objects it hands to element Awake calls.
		uiUIUpgradeProcifiencyLvBtnItem = this.transform.Find("ui#UIUpgradeProcifiencyLvBtnItem").gameObject;
	}
}
