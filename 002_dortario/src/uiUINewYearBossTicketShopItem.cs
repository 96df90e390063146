/*
 * Binds the pack shop item prefab's children by path in Awake for UINewYearBossTicketShopItem.
 * These cover the title, the right-side buy controls (sold-out image, redeem, free, ad and cash
 * buttons, price and buy limit text) and the scrolling reward list. Several nodes are fetched
 * twice for different components on the same object.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;

public class uiUINewYearBossTicketShopItem: MonoBehaviour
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
        this.txtName = base.transform.Find("#titleNode/txtName").GetComponent<MyText>();
        this.imgSoldOut = base.transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
        this.txtSoldOut = base.transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        this.btnRedeem = base.transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
        this.imgProp = base.transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
        this.propNum = base.transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        this.redeemRed = base.transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
        // btnFree and btnPurchase each expose an Image, whose object is toggled to show the
        // button, and a PurchaseButton that receives the product.
        this.btnFree_Image = base.transform.Find("#rightNode/btnFree").GetComponent<Image>();
        this.btnFree_PurchaseButton = base.transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
        this.btnAD = base.transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
        // The watch-ad and use-ticket areas sit under the AD button's #btn child.
        this.WatchAdArea = base.transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
        this.UseTicketArea = base.transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
        this.btnPurchase_Image = base.transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
        this.btnPurchase_PurchaseButton = base.transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        this.txtPrice = base.transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        this.txtBuyLimit = base.transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
        this.sclvRewardItemList = base.transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
        // tranRewardItemList is the parent transform for created reward items; it sits under a
        // node named just # inside the scroll rect, and two components are taken from it.
        this.tranRewardItemList_HorizontalLayoutGroup = base.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
        this.tranRewardItemList_ContentSizeFitter = base.transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
    }
}
