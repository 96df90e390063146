/*
 * Gathers the controls of one pack entry in Awake: the name under #titleNode, and the sold-out
 * marker, redeem, free and purchase buttons with price and limit texts under #rightNode. It also
 * finds a horizontally laid-out reward list inside a scroll view. Each lookup is a fixed path
 * relative to this transform.
 */
using Dortario.Framework;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;

public class uiUIReturnRewardPackItem : MonoBehaviour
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
    public Image btnPurchase_Image;
    public PurchaseButton btnPurchase_PurchaseButton;
    public MyText txtPrice;
    public MyText txtBuyLimit;
    public ScrollRect sclvRewardItemList;
    public HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
    public ContentSizeFitter tranRewardItemList_ContentSizeFitter;

    /// <summary>
    /// Paths use '/' to step down one level, so '#rightNode/btnRedeem/imgProp' is the imgProp child
    /// of btnRedeem; the '#' characters are part of the node names, not special syntax for
    /// Transform.Find.
    /// </summary>
    void Awake()
    {
        txtName = transform.Find("#titleNode/txtName").GetComponent<MyText>();
        imgSoldOut = transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
        txtSoldOut = transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        btnRedeem = transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
        imgProp = transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
        propNum = transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        redeemRed = transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
        // btnFree and btnPurchase each hold both an Image and a PurchaseButton, so each node is
        // looked up twice.
        btnFree_Image = transform.Find("#rightNode/btnFree").GetComponent<Image>();
        btnFree_PurchaseButton = transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnPurchase_Image = transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
        btnPurchase_PurchaseButton = transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = transform.Find("sclvRewardItemList").GetComponent<ScrollRect>();
        // The list container sits under an intermediate node named just '#', between the
        // ScrollRect node and the layout group.
        tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
        tranRewardItemList_ContentSizeFitter = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();

    }

}
