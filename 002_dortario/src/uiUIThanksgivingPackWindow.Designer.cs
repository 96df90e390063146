using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingPackWindow : MonoBehaviour
{
    public ScrollRect sclvPackList;
    public RectTransform tranPackList;
    public Image UIThanksgivingPackItem;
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
    public UnityEngine.UI.HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter tranRewardItemList_ContentSizeFitter;
    private void Awake()
    {
        sclvPackList = transform.Find("sclvPackList").GetComponent<ScrollRect>();
        tranPackList = transform.Find("sclvPackList/#/tranPackList").GetComponent<RectTransform>();
        UIThanksgivingPackItem = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem").GetComponent<Image>();
        txtName = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#titleNode/txtName").GetComponent<MyText>();
        imgSoldOut = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/imgSoldOut").GetComponent<Image>();
        txtSoldOut = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        btnRedeem = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnRedeem").GetComponent<ButtonPress>();
        imgProp = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnRedeem/imgProp").GetComponent<Image>();
        propNum = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        redeemRed = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
        btnFree_Image = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnFree").GetComponent<Image>();
        btnFree_PurchaseButton = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnPurchase_Image = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnPurchase").GetComponent<Image>();
        btnPurchase_PurchaseButton = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/sclvRewardItemList").GetComponent<ScrollRect>();
        tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        tranRewardItemList_ContentSizeFitter = transform.Find("sclvPackList/#/tranPackList/UIThanksgivingPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.ContentSizeFitter>();
    }
}
