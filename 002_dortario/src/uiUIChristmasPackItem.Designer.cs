public class uiUIChristmasPackItem : UnityEngine.MonoBehaviour {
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
        txtName = transform.Find("#titleNode/txtName").GetComponent<MyText>();
        imgSoldOut = transform.Find("#rightNode/imgSoldOut").GetComponent<UnityEngine.UI.Image>();
        txtSoldOut = transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
        btnRedeem = transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
        imgProp = transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<UnityEngine.UI.Image>();
        propNum = transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
        redeemRed = transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<UnityEngine.UI.Image>();
        btnFree_Image = transform.Find("#rightNode/btnFree").GetComponent<UnityEngine.UI.Image>();
        btnFree_PurchaseButton = transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
        btnAD = transform.Find("#rightNode/btnAD").GetComponent<VideoButton>();
        WatchAdArea = transform.Find("#rightNode/btnAD/#btn/WatchAdArea").GetComponent<UnityEngine.RectTransform>();
        UseTicketArea = transform.Find("#rightNode/btnAD/#btn/UseTicketArea").GetComponent<UnityEngine.RectTransform>();
        btnPurchase_Image = transform.Find("#rightNode/btnPurchase").GetComponent<UnityEngine.UI.Image>();
        btnPurchase_PurchaseButton = transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
        txtPrice = transform.Find("#rightNode/btnPurchase/txtPrice").GetComponent<MyText>();
        txtBuyLimit = transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
        sclvRewardItemList = transform.Find("sclvRewardItemList").GetComponent<UnityEngine.UI.ScrollRect>();
        tranRewardItemList_HorizontalLayoutGroup = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        tranRewardItemList_ContentSizeFitter = transform.Find("sclvRewardItemList/#/tranRewardItemList").GetComponent<UnityEngine.UI.ContentSizeFitter>();
    }
}
