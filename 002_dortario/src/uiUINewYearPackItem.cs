/*
 * Holds references to the parts of one pack entry's prefab and looks each one up in Awake by its
 * path under this transform, so the paths must match the prefab hierarchy. UINewYearPackItem reads
 * these fields through its ui binding to set the name, the buttons, the price, the limit text and
 * the reward row.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearPackItem : MonoBehaviour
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

    /// <summary>
    /// Runs on Unity's Awake and overwrites any values set in the Inspector. Transform.Find returns
    /// null for a missing path, and calling GetComponent on that null throws, so a renamed node
    /// stops every lookup after it.
    /// </summary>
    private void Awake()
    {
        txtName = transform.Find("#titleNode/txtName").GetComponent<MyText>();
            imgSoldOut = transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
            txtSoldOut = transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
            btnRedeem = transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
            imgProp = transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
            propNum = transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
            redeemRed = transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
            // btnFree carries both an Image, which is toggled for visibility, and a
            // PurchaseButton, which is given the product. btnPurchase below is set up the same
            // way.
            btnFree_Image = transform.Find("#rightNode/btnFree").GetComponent<Image>();
            btnFree_PurchaseButton = transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
            btnAD = transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
            WatchAdArea = transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
            UseTicketArea = transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
            btnPurchase_Image = transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
            btnPurchase_PurchaseButton = transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
            txtPrice = transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
            txtBuyLimit = transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
            sclvRewardItemList = transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
            // tranRewardItemList carries both the layout group and the size fitter. The fitter's
            // transform is the parent that new reward cells are created under.
            tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
            tranRewardItemList_ContentSizeFitter = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
    }
}
