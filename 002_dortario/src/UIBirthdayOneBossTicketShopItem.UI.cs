/*
 * Caches references to a shop row's child widgets by looking each one up by hierarchy path when
 * Awake runs, so other code can read them as public fields. The widgets include the title, the
 * sold-out marker, the redeem, free, ad and purchase buttons with their inner parts, and a
 * horizontal reward list.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOneBossTicketShopItem : MonoBehaviour {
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
    /// <summary>
    /// The fields are filled only here, so they hold their found values only after Unity has run
    /// Awake on an active object. Each path is relative to this transform. If a child is renamed or
    /// moved, Find returns null, GetComponent throws, and the lookups after it never run.
    /// </summary>
    private void Awake(){
		this.txtName=transform.Find("#titleNode/txtName").GetComponent<MyText>();
		this.imgSoldOut=transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
		this.txtSoldOut=transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
		this.btnRedeem=transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
		this.imgProp=transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
		this.propNum=transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
		this.redeemRed=transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
		// btnFree carries two components, so the same node is looked up once per type; the
		// btnPurchase lookups below do the same.
		this.btnFree_Image=transform.Find("#rightNode/btnFree").GetComponent<Image>();
		this.btnFree_PurchaseButton=transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
		this.btnAD=transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
		// Transform.Find treats only '/' as a separator, so "#btn" and the other '#' names are
		// matched as literal child names.
		this.WatchAdArea=transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
		this.UseTicketArea=transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
		this.btnPurchase_Image=transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
		this.btnPurchase_PurchaseButton=transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
		this.txtPrice=transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
		this.txtBuyLimit=transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
		// Unlike the button widgets, the scroll view sits directly under this object rather than
		// under "#rightNode".
		this.sclvRewardItemList=transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
		// The list node is reached through a content child literally named "#" and holds both a
		// layout group and a size fitter.
		this.tranRewardItemList_HorizontalLayoutGroup=transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
		this.tranRewardItemList_ContentSizeFitter=transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
	}
}
