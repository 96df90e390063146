/*
 * View holder for the renovate confirm window. On Awake it finds each child by its fixed path
 * under the root and caches the needed component in a public field, so window code can reach the
 * widgets by name. The paths must match the prefab hierarchy exactly: Transform.Find returns null
 * for a missing path, and GetComponent on that null then throws, stopping the rest of Awake. Any
 * values assigned to these fields in the inspector are overwritten here.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIActRenovateConfirmWindow : MonoBehaviour
{
	public Image MainContent;
	public ButtonPress BtnClose;
	public Image productBg;
	public Image imgProduct;
	public MyText txtCurLv;
	public MyText txtNextLv;
	public Image imgCoin;
	public MyText txtCurMultiplier;
	public MyText txtNextMultiplier;
	public RectTransform BuyPropNode;
	public HorizontalLayoutGroup PropNodeParent_HorizontalLayoutGroup;
	public ContentSizeFitter PropNodeParent_ContentSizeFitter;
	public HorizontalLayoutGroup PropNode;
	public Image imgProp_Image;
	public LayoutElement imgProp_LayoutElement;
	public MyText txtCount;
	public ButtonPress BtnCancel;
	public ButtonPress BtnRenovate;
	public ButtonPress BtnBuy;
	public MyText txtCostDiamond;
	private void Awake()
	{
		MainContent = transform.Find("MainContent").GetComponent<Image>();
		// BtnClose, BtnCancel, BtnRenovate and BtnBuy use the project's ButtonPress component, not
		// the standard Unity Button.
		BtnClose = transform.Find("MainContent/BtnClose").GetComponent<ButtonPress>();
		productBg = transform.Find("MainContent/#Bg/productBg").GetComponent<Image>();
		imgProduct = transform.Find("MainContent/#Bg/productBg/imgProduct").GetComponent<Image>();
		txtCurLv = transform.Find("MainContent/#Bg/#LvNode/txtCurLv").GetComponent<MyText>();
		txtNextLv = transform.Find("MainContent/#Bg/#LvNode/txtNextLv").GetComponent<MyText>();
		imgCoin = transform.Find("MainContent/#Bg/#IncomeAdditionBg/imgCoin").GetComponent<Image>();
		txtCurMultiplier = transform.Find("MainContent/#Bg/#IncomeAdditionBg/txtCurMultiplier").GetComponent<MyText>();
		txtNextMultiplier = transform.Find("MainContent/#Bg/#IncomeAdditionBg/txtNextMultiplier").GetComponent<MyText>();
		BuyPropNode = transform.Find("MainContent/#Bg/BuyPropNode").GetComponent<RectTransform>();
		PropNodeParent_HorizontalLayoutGroup = transform.Find("MainContent/#Bg/BuyPropNode/#bg/PropNodeParent").GetComponent<HorizontalLayoutGroup>();
		// PropNodeParent is looked up twice because one node carries both a layout group and a
		// size fitter. Fields named with a component suffix come in such pairs from one node.
		PropNodeParent_ContentSizeFitter = transform.Find("MainContent/#Bg/BuyPropNode/#bg/PropNodeParent").GetComponent<ContentSizeFitter>();
		PropNode = transform.Find("MainContent/#Bg/BuyPropNode/#bg/PropNodeParent/PropNode").GetComponent<HorizontalLayoutGroup>();
		imgProp_Image = transform.Find("MainContent/#Bg/BuyPropNode/#bg/PropNodeParent/PropNode/imgProp").GetComponent<Image>();
		// The same pairing holds for imgProp, whose image and layout element sit on the same
		// object.
		imgProp_LayoutElement = transform.Find("MainContent/#Bg/BuyPropNode/#bg/PropNodeParent/PropNode/imgProp").GetComponent<LayoutElement>();
		txtCount = transform.Find("MainContent/#Bg/BuyPropNode/#bg/PropNodeParent/PropNode/txtCount").GetComponent<MyText>();
		BtnCancel = transform.Find("MainContent/BtnCancel").GetComponent<ButtonPress>();
		BtnRenovate = transform.Find("MainContent/BtnRenovate").GetComponent<ButtonPress>();
		BtnBuy = transform.Find("MainContent/BtnBuy").GetComponent<ButtonPress>();
		txtCostDiamond = transform.Find("MainContent/BtnBuy/txtCostDiamond").GetComponent<MyText>();
	}
}
