/*
 * Looks up the pack item's child nodes by path in Awake and exposes them as public fields for
 * UIBirthdayOnePackItem. The '#' characters are part of the node names as written in the paths.
 * btnFree, btnPurchase and tranRewardItemList each get two fields because two different components
 * on the same object are needed.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOnePackItem : MonoBehaviour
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
    /// Transform.Find returns null for a missing path, so a renamed node makes the GetComponent
    /// call throw a NullReferenceException.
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
        btnFree_Image = transform.Find("#rightNode/btnFree").GetComponent<Image>();
        // Same object as btnFree_Image: the Image field toggles visibility and the PurchaseButton
        // receives the product.
        btnFree_PurchaseButton = transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnAD = transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
        // Both areas sit under the "#btn" child of the ad button.
        WatchAdArea = transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<RectTransform>();
        UseTicketArea = transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<RectTransform>();
        btnPurchase_Image = transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
        btnPurchase_PurchaseButton = transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
        tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
        // This transform is the parent that UIBirthdayOnePackItem creates reward elements under.
        tranRewardItemList_ContentSizeFitter = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
        
    }
}
