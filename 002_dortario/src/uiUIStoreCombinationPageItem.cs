/*
 * Binds the combination store page's views. In Awake, it finds each child by a fixed path under
 * this transform and caches one component from it. Every path must exist; Transform.Find returns
 * null for a missing child, and the GetComponent call that follows then throws.
 * UIStoreCombinationPageItem reads these public fields after Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIStoreCombinationPageItem : MonoBehaviour
{
	public ScrollRect ProductList;
	public VerticalLayoutGroup Content;
	public LayoutElement FreeEnerge;
	public MyText EnergyCount;
	public Button ReceiveFreeEnergeBtn;
	public Image RedDot;
	public Image ReceivedReceiveFreeEnerge;
	public MyText CountDown;
	public VerticalLayoutGroup PackContent;
	public RectTransform UIStoreHelmentPackItem;
	public RectTransform UIStoreArenaPackItem;
	public RectTransform UIStorePetPackItem;
	public RectTransform UIStoreFlagPackItem;
	public RectTransform UIStoreNewPlayerPackItem;
	public RectTransform UIStoreSholveUpgradePackItem;

	private void Awake()
	{
		ProductList = transform.Find("ProductList").GetComponent<ScrollRect>();
		Content = transform.Find("ProductList/#Viewport/Content").GetComponent<VerticalLayoutGroup>();
		// UIStoreCombinationPageItem toggles this LayoutElement's game object to show or hide the
		// whole free-energy block.
		FreeEnerge = transform.Find("ProductList/#Viewport/Content/FreeEnerge").GetComponent<LayoutElement>();
		EnergyCount = transform.Find("ProductList/#Viewport/Content/FreeEnerge/#Anim/#/EnergyCount").GetComponent<MyText>();
		ReceiveFreeEnergeBtn = transform.Find("ProductList/#Viewport/Content/FreeEnerge/#Anim/ReceiveFreeEnergeBtn").GetComponent<Button>();
		// A child of the claim button, so it hides along with it.
		RedDot = transform.Find("ProductList/#Viewport/Content/FreeEnerge/#Anim/ReceiveFreeEnergeBtn/RedDot").GetComponent<Image>();
		ReceivedReceiveFreeEnerge = transform.Find("ProductList/#Viewport/Content/FreeEnerge/#Anim/ReceivedReceiveFreeEnerge").GetComponent<Image>();
		// A child of the received marker, so the countdown is visible only while the free energy
		// cannot be claimed.
		CountDown = transform.Find("ProductList/#Viewport/Content/FreeEnerge/#Anim/ReceivedReceiveFreeEnerge/CountDown").GetComponent<MyText>();
		PackContent = transform.Find("ProductList/#Viewport/Content/PackContent").GetComponent<VerticalLayoutGroup>();
		// Each of these six roots is the object on which UIStoreCombinationPageItem awakes one
		// pack element.
		UIStoreHelmentPackItem = transform.Find("ProductList/#Viewport/Content/PackContent/UIStoreHelmentPackItem#").GetComponent<RectTransform>();
		UIStoreArenaPackItem = transform.Find("ProductList/#Viewport/Content/PackContent/UIStoreArenaPackItem#").GetComponent<RectTransform>();
		UIStorePetPackItem = transform.Find("ProductList/#Viewport/Content/PackContent/UIStorePetPackItem#").GetComponent<RectTransform>();
		UIStoreFlagPackItem = transform.Find("ProductList/#Viewport/Content/PackContent/UIStoreFlagPackItem#").GetComponent<RectTransform>();
		UIStoreNewPlayerPackItem = transform.Find("ProductList/#Viewport/Content/PackContent/UIStoreNewPlayerPackItem#").GetComponent<RectTransform>();
		UIStoreSholveUpgradePackItem = transform.Find("ProductList/#Viewport/Content/PackContent/UIStoreSholveUpgradePackItem#").GetComponent<RectTransform>();
	}
}
