/*
 * Binds the ticket shop pack prefab. Awake finds each child by its path under this transform and
 * caches its component in a public field for UIMothersDayBossTicketShopItem. Some objects are
 * bound twice, once per component type, such as btnFree and btnPurchase, which provide both an
 * Image for toggling visibility and a PurchaseButton for setting the product. If a child is
 * renamed or moved in the prefab, Find returns null and the GetComponent call throws.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
#pragma warning disable 0219,0414
[AddComponentMenu("")]
public class uiUIMothersDayBossTicketShopItem : MonoBehaviour
{
	public MyText txtName;
	/// <summary>
	/// The sold-out image is toggled as the inverse of the buy-limit check, and its text child is
	/// bound separately.
	/// </summary>
	public Image imgSoldOut;
	public MyText txtSoldOut;
	/// <summary>
	/// The redeem button and its children are bound here, but the shop item always hides this
	/// button.
	/// </summary>
	public ButtonPress btnRedeem;
	public Image imgProp;
	public MyText propNum;
	public Image redeemRed;
	public Image btnFree_Image;
	public PurchaseButton btnFree_PurchaseButton;
	/// <summary>
	/// Shown only for AD-type packs while the buy limit allows it.
	/// </summary>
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
	
	#region Unity
	private void Awake()
	{
		this.txtName = this.transform.Find("#titleNode/txtName").GetComponent<MyText>();
		this.imgSoldOut = this.transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
		this.txtSoldOut = this.transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
		this.btnRedeem = this.transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
		this.imgProp = this.transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
		this.propNum = this.transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
		this.redeemRed = this.transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
		this.btnFree_Image = this.transform.Find("#rightNode/btnFree").GetComponent<Image>();
		this.btnFree_PurchaseButton = this.transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
		this.btnAD = this.transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
		this.WatchAdArea = this.transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
		this.UseTicketArea = this.transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
		this.btnPurchase_Image = this.transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
		this.btnPurchase_PurchaseButton = this.transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
		this.txtPrice = this.transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
		// The buy-limit counter text is hidden whenever the pack's LimitNum is 0.
		this.txtBuyLimit = this.transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
		this.sclvRewardItemList = this.transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
		// The reward icons are parented to this content object inside the scroll view. The object
		// carries both a layout group and a size fitter.
		this.tranRewardItemList_HorizontalLayoutGroup = this.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
		this.tranRewardItemList_ContentSizeFitter = this.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
	}
	#endregion
}
