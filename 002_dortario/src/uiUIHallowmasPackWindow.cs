/*
 * Caches references to the Hallowmas pack window's child components. Awake looks each one up by
 * hierarchy path and stores it in a public field. Paths are relative to this object's transform,
 * and each lookup chains GetComponent onto Find, so the prefab layout has to match them exactly.
 * Apart from the pack scroll view and its content node, every field points into the
 * UIHallowmasPackItem node under tranPackList and its reward list.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIHallowmasPackWindow : MonoBehaviour
{
    /// <summary>
    /// Outer scroll view that holds the pack list.
    /// </summary>
    public ScrollRect sclvPackList;
    public RectTransform tranPackList;
    public Image UIHallowmasPackItem;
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

    private void Awake()
    {
        // All lookups run in Awake, so other scripts can read these fields only after this
        // component has awakened.
        sclvPackList = transform.Find("sclvPackList").GetComponent<ScrollRect>();
        tranPackList = transform.Find("sclvPackList/#/tranPackList").GetComponent<RectTransform>();
        // From here down, the fields bind inside the child named UIHallowmasPackItem, which
        // Transform.Find locates by its exact path under tranPackList.
        UIHallowmasPackItem = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem").GetComponent<Image>();
        txtName = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#titleNode/txtName").GetComponent<MyText>();
        imgSoldOut = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/imgSoldOut").GetComponent<Image>();
        txtSoldOut = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        // The redeem button holds its own prop icon, count and red-dot image as children.
        btnRedeem = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnRedeem").GetComponent<ButtonPress>();
        imgProp = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnRedeem/imgProp").GetComponent<Image>();
        propNum = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        redeemRed = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
        // btnFree and btnPurchase each expose an Image and a PurchaseButton taken from the same
        // GameObject, which is why the field names come in pairs.
        btnFree_Image = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnFree").GetComponent<Image>();
        btnFree_PurchaseButton = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnPurchase_Image = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnPurchase").GetComponent<Image>();
        btnPurchase_PurchaseButton = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/sclvRewardItemList").GetComponent<ScrollRect>();
        // The layout group and the size fitter come from the same tranRewardItemList node, so the
        // row lays out its children horizontally and sizes itself to them.
        tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<HorizontalLayoutGroup>();
        tranRewardItemList_ContentSizeFitter = transform.Find("sclvPackList/#/tranPackList/UIHallowmasPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<ContentSizeFitter>();
    }
}
