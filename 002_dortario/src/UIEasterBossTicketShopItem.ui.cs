/*
 * Binds one Easter boss ticket shop entry's view. Awake resolves each field from a fixed child
 * path under this transform and overwrites any Inspector value. The game-side item logic later
 * uses these fields to show the name, sold-out mark, buy limit, price and the free, ad or cash
 * buttons. If any path is missing, Find returns null and GetComponent throws, which leaves the
 * remaining fields unset.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterBossTicketShopItem : MonoBehaviour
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
    void Awake()
    {
        var tr = transform;
        txtName = tr.Find("#titleNode/txtName").GetComponent<MyText>();
        imgSoldOut = tr.Find("#rightNode/imgSoldOut").GetComponent<Image>();
        txtSoldOut = tr.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        btnRedeem = tr.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
        imgProp = tr.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
        propNum = tr.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        redeemRed = tr.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
        // btnFree carries both an Image and a PurchaseButton. The Image is used to show or hide
        // the button and the PurchaseButton to bind a product.
        btnFree_Image = tr.Find("#rightNode/btnFree").GetComponent<Image>();
        btnFree_PurchaseButton = tr.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnAD = tr.Find("#rightNode/btnAD").GetComponent<VideoButton>();
        // Both areas sit inside the ad button, so hiding btnAD hides them too.
        WatchAdArea = tr.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
        UseTicketArea = tr.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
        btnPurchase_Image = tr.Find("#rightNode/btnPurchase").GetComponent<Image>();
        btnPurchase_PurchaseButton = tr.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = tr.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = tr.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = tr.Find("sclvRewardItemList").GetComponent<ScrollRect>();
        // Both components come from the same list node. Reward icons are created under its
        // transform.
        tranRewardItemList_HorizontalLayoutGroup = tr.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
        tranRewardItemList_ContentSizeFitter = tr.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
    }
}
