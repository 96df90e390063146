/*
 * Caches the auto-build window's controls. Awake looks each one up by a fixed path under #Bg and
 * stores its component in a public field, which UIAutoBuildGearWindow reads through its bound ui
 * reference. Transform.Find returns null for a missing path, so renaming or moving a node in the
 * prefab makes the matching GetComponent call throw.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIAutoBuildGearWindow : MonoBehaviour
{
	public ButtonPress CloseBtn;
	public ButtonPress startBtn;
	public ButtonPress btnChoosHigherIncome;
	public Image imgChoosHigherIncome;
	public Image QListNode;
	public VerticalLayoutGroup QualityContent;
	public RectTransform ItemDisplayNode;
	public ButtonPress BtnQuality;
	public Image NumDrawer;
	public Image NListNode;
	public VerticalLayoutGroup NumContent;
	public MyText NumDisplay;
	public ButtonPress BtnNum;
	public Image BuyPrivilegeNode;
	public ButtonPress obtainBtn;
	public MyText txtCountDown;

	void Awake()
	{
		CloseBtn = transform.Find("#Bg/CloseBtn").GetComponent<ButtonPress>();
		startBtn = transform.Find("#Bg/startBtn").GetComponent<ButtonPress>();
		btnChoosHigherIncome = transform.Find("#Bg/#higherIncome/btnChoosHigherIncome").GetComponent<ButtonPress>();
		imgChoosHigherIncome = transform.Find("#Bg/#higherIncome/btnChoosHigherIncome/imgChoosHigherIncome").GetComponent<Image>();
		// QListNode and NListNode are the drawer panels the window toggles and resizes.
		// QualityContent and NumContent sit inside their scroll masks and parent the created
		// items.
		QListNode = transform.Find("#Bg/#quality/#QualityDrawer/QListNode").GetComponent<Image>();
		QualityContent = transform.Find("#Bg/#quality/#QualityDrawer/QListNode/#ScrollView/#mask/QualityContent").GetComponent<VerticalLayoutGroup>();
		ItemDisplayNode = transform.Find("#Bg/#quality/#QualityDrawer/#MainBody/ItemDisplayNode").GetComponent<RectTransform>();
		BtnQuality = transform.Find("#Bg/#quality/#QualityDrawer/#MainBody/BtnQuality").GetComponent<ButtonPress>();
		NumDrawer = transform.Find("#Bg/#blueprintCost/NumDrawer").GetComponent<Image>();
		NListNode = transform.Find("#Bg/#blueprintCost/NumDrawer/NListNode").GetComponent<Image>();
		NumContent = transform.Find("#Bg/#blueprintCost/NumDrawer/NListNode/#ScrollView/#mask/NumContent").GetComponent<VerticalLayoutGroup>();
		NumDisplay = transform.Find("#Bg/#blueprintCost/NumDrawer/#NumDrawerBody/NumDisplay").GetComponent<MyText>();
		BtnNum = transform.Find("#Bg/#blueprintCost/NumDrawer/#NumDrawerBody/BtnNum").GetComponent<ButtonPress>();
		// BuyPrivilegeNode contains obtainBtn, so hiding it for subscribers also hides the button.
		BuyPrivilegeNode = transform.Find("#Bg/BuyPrivilegeNode").GetComponent<Image>();
		obtainBtn = transform.Find("#Bg/BuyPrivilegeNode/obtainBtn").GetComponent<ButtonPress>();
		txtCountDown = transform.Find("#Bg/txtCountDown").GetComponent<MyText>();
	}
}
