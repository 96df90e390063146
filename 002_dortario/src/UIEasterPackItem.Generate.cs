/*
 * Caches references to the pack row's widgets by their child paths when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterPackItem:MonoBehaviour
{
	public MyText txtName;
	public Image imgSoldOut;
	public MyText txtSoldOut;
	public ButtonPress btnRedeem;
	public Image imgProp;
	public MyText propNum;
	public Image redeemRed;
	public Image btnFree_Image;
	public PurchaseButton btnFree_PurchaseButton;
	public VideoButton btnAD;
	public RectTransform WatchAdArea;
	public RectTransform UseTicketArea;
	public Image btnPurchase_Image;
	public PurchaseButton btnPurchase_PurchaseButton;
	public MyText txtPrice;
	public MyText txtBuyLimit;
	public ScrollRect sclvRewardItemList;
	public HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
	public ContentSizeFitter tranRewardItemList_ContentSizeFitter;


	private void Awake()
	{
		// Each line fails with a NullReferenceException if the child path is missing, because
		// Transform.Find then returns null.
		txtName = this.transform.Find("#titleNode/txtName").GetComponent<MyText>();
		imgSoldOut = this.transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
		txtSoldOut = this.transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
		btnRedeem = this.transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
		imgProp = this.transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
		propNum = this.transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
		redeemRed = this.transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
		// btnFree and btnPurchase each supply two components from the same object: an Image used
		// to show or hide the button and a PurchaseButton that holds the product.
		btnFree_Image = this.transform.Find("#rightNode/btnFree").GetComponent<Image>();
		btnFree_PurchaseButton = this.transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
		btnAD = this.transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
		// WatchAdArea and UseTicketArea are both nested under the AD button's "#btn" child.
		WatchAdArea = this.transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
		UseTicketArea = this.transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
		btnPurchase_Image = this.transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
		btnPurchase_PurchaseButton = this.transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
		txtPrice = this.transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
		txtBuyLimit = this.transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
		sclvRewardItemList = this.transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
		// The HorizontalLayoutGroup and ContentSizeFitter come from one object, the parent that
		// reward items are created under.
		tranRewardItemList_HorizontalLayoutGroup = this.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
		tranRewardItemList_ContentSizeFitter = this.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
	}
}
