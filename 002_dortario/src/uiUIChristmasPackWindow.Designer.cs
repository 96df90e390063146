public class uiUIChristmasPackWindow : UnityEngine.MonoBehaviour {
    public UnityEngine.UI.ScrollRect sclvPackList;
    public UnityEngine.RectTransform tranPackList;
    public UnityEngine.UI.Image UIChristmasPackItem;
    public MyText txtName;
    public UnityEngine.UI.Image imgSoldOut;
    public MyText txtSoldOut;
    public ButtonPress btnRedeem;
    public UnityEngine.UI.Image imgProp;
    public MyText propNum;
    public UnityEngine.UI.Image redeemRed;
    public UnityEngine.UI.Image btnFree_Image;
    public PurchaseButton btnFree_PurchaseButton;
    public VideoButton btnAD;
    public UnityEngine.RectTransform WatchAdArea;
    public UnityEngine.RectTransform UseTicketArea;
    public UnityEngine.UI.Image btnPurchase_Image;
    public PurchaseButton btnPurchase_PurchaseButton;
    public MyText txtPrice;
    public MyText txtBuyLimit;
    public UnityEngine.UI.ScrollRect sclvRewardItemList;
    public UnityEngine.UI.HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter tranRewardItemList_ContentSizeFitter;
    private void Awake() {
        sclvPackList = transform.Find("sclvPackList").GetComponent<UnityEngine.UI.ScrollRect>();
        tranPackList = transform.Find("sclvPackList/#/tranPackList").GetComponent<UnityEngine.RectTransform>();
        UIChristmasPackItem = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem").GetComponent<UnityEngine.UI.Image>();
        txtName = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#titleNode/txtName").GetComponent<MyText>();
        imgSoldOut = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/imgSoldOut").GetComponent<UnityEngine.UI.Image>();
        txtSoldOut = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        btnRedeem = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnRedeem").GetComponent<ButtonPress>();
        imgProp = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnRedeem/imgProp").GetComponent<UnityEngine.UI.Image>();
        propNum = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        redeemRed = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnRedeem/redeemRed").GetComponent<UnityEngine.UI.Image>();
        btnFree_Image = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnFree").GetComponent<UnityEngine.UI.Image>();
        btnFree_PurchaseButton = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnAD = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnAD").GetComponent<VideoButton>();
        WatchAdArea = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnAD/#btn/WatchAdArea").GetComponent<UnityEngine.RectTransform>();
        UseTicketArea = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnAD/#btn/UseTicketArea").GetComponent<UnityEngine.RectTransform>();
        btnPurchase_Image = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnPurchase").GetComponent<UnityEngine.UI.Image>();
        btnPurchase_PurchaseButton = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/sclvRewardItemList").GetComponent<UnityEngine.UI.ScrollRect>();
        tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        tranRewardItemList_ContentSizeFitter = transform.Find("sclvPackList/#/tranPackList/UIChristmasPackItem/sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.ContentSizeFitter>();
    }
}
