/*
 * Binds the consumables store page's views by finding fixed child paths in Awake; any missing path
 * makes the following GetComponent throw. UIStoreConsumablesPageItem reads these fields after
 * Awake, and it uses Content's first two children for scroll offsets.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIStoreConsumablesPageItem : MonoBehaviour
{
	public ScrollRect ProductList;
	public VerticalLayoutGroup Content;
	public MyText FreeDiamondTitle;
	public MyText DiamondCount;
	public Button ReceiveFreeDiamondBtn;
	public Image RedDot;
	public Image ReceivedDiamond;
	public MyText CountDown;
	public RawImage PdRole;
	public RectTransform _txtAreaR;
	public VerticalLayoutGroup ConsumablesSubTagGroupItem;

	private void Awake()
	{
		ProductList = transform.Find("ProductList").GetComponent<ScrollRect>();
		Content = transform.Find("ProductList/#Viewport/Content").GetComponent<VerticalLayoutGroup>();
		FreeDiamondTitle = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/#/FreeDiamondTitle").GetComponent<MyText>();
		DiamondCount = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/#/Diamond/DiamondCount").GetComponent<MyText>();
		ReceiveFreeDiamondBtn = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/ReceiveFreeDiamondBtn").GetComponent<Button>();
		// A child of the claim button, but also toggled directly by the page.
		RedDot = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/ReceiveFreeDiamondBtn/RedDot").GetComponent<Image>();
		ReceivedDiamond = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/ReceivedDiamond").GetComponent<Image>();
		// Under the received marker, so the countdown shows only after the free diamond has been
		// claimed.
		CountDown = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/ReceivedDiamond/CountDown").GetComponent<MyText>();
		PdRole = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/PdRole").GetComponent<RawImage>();
		_txtAreaR = transform.Find("ProductList/#Viewport/Content/FreeDiamond/#Anim/#_txtAreaR").GetComponent<RectTransform>();
		// Parent of the subtag items the page creates at runtime; its child count decides how many
		// new items are made.
		ConsumablesSubTagGroupItem = transform.Find("ProductList/#Viewport/Content/ConsumablesSubTagGroupItem#").GetComponent<VerticalLayoutGroup>();
	}
}
