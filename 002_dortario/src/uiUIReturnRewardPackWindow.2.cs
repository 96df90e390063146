/*
 * Holds references to the pack window's widgets, filled in Awake by looking up fixed child paths
 * under this transform. The paths also reach into one pack item placed under the pack list, so the
 * fields from txtName down belong to that single item. If a path stops matching the prefab, Find
 * returns null and the following GetComponent call throws a NullReferenceException.
 */
using UnityEngine.UI;

public class uiUIReturnRewardPackWindow : UnityEngine.MonoBehaviour
{
    public ButtonPress btnClose;
    public ButtonPress btnInfo;
    public Image imgBanner;
    public MyText txtCountDown;
    public ScrollRect sclvPackList;
    public UnityEngine.RectTransform tranPackList;
    /// <summary>
    /// Bound to the pack item under tranPackList; the fields from here down take their paths from
    /// this same node.
    /// </summary>
    public Image UIReturnRewardPackItem;
    public MyText txtName;
    public Image imgSoldOut;
    public MyText txtSoldOut;
    public ButtonPress btnRedeem;
    public Image imgProp;
    public MyText propNum;
    public Image redeemRed;
    /// <summary>
    /// btnFree is looked up twice so that both its Image and its PurchaseButton are held;
    /// btnPurchase below follows the same pattern.
    /// </summary>
    public Image btnFree_Image;
    public PurchaseButton btnFree_PurchaseButton;
    public Image btnPurchase_Image;
    public PurchaseButton btnPurchase_PurchaseButton;
    public MyText txtPrice;
    public MyText txtBuyLimit;
    public ScrollRect sclvRewardItemList;
    /// <summary>
    /// Both layout fields come from the same tranRewardItemList object, one per component it
    /// carries.
    /// </summary>
    public UnityEngine.UI.HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter tranRewardItemList_ContentSizeFitter;
    // Awake is called before the first frame update
    private void Awake()
    {
        this.btnClose = this.transform.Find("#bg/btnClose").GetComponent<ButtonPress>();
        this.btnInfo = this.transform.Find("#bg/#titleBg/btnInfo").GetComponent<ButtonPress>();
        this.imgBanner = this.transform.Find("#bg/#mainNode/#/imgBanner").GetComponent<Image>();
        this. txtCountDown = this.transform.Find("#bg/#mainNode/#/txtCountDown").GetComponent<MyText>();
        // sclvPackList is the scroll view, and tranPackList below is the content transform inside
        // it.
        this.sclvPackList = this.transform.Find("#bg/#mainNode/sclvPackList").GetComponent<ScrollRect>();
        this.tranPackList = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList").GetComponent<UnityEngine.RectTransform>();
        this.UIReturnRewardPackItem = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem").GetComponent<Image>();
        this.txtName = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#titleNode/txtName").GetComponent<MyText>();
        this.imgSoldOut = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/imgSoldOut").GetComponent<Image>();
        this.txtSoldOut = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        this.btnRedeem = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnRedeem").GetComponent<ButtonPress>();
        this.imgProp = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnRedeem/imgProp").GetComponent<Image>();
        this.propNum = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        this.redeemRed = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
        this.btnFree_Image = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnFree").GetComponent<Image>();
        this.btnFree_PurchaseButton = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnFree").GetComponent<PurchaseButton>();
        this.btnPurchase_Image = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnPurchase").GetComponent<Image>();
        this.btnPurchase_PurchaseButton = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        this.txtPrice = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        // txtBuyLimit sits beside the buttons under the item's right node, not inside any button.
        this.txtBuyLimit = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/#rightNode/txtBuyLimit").GetComponent<MyText>();
        // The reward scroll view belongs to the pack item, so each reward row scrolls inside that
        // item.
        this.sclvRewardItemList = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/sclvRewardItemList").GetComponent<ScrollRect>();
        this.tranRewardItemList_HorizontalLayoutGroup = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.tranRewardItemList_ContentSizeFitter = this.transform.Find("#bg/#mainNode/sclvPackList/#/tranPackList/UIReturnRewardPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.ContentSizeFitter>();        
    }
}
