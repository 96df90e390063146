/*
 * Fills public fields with the child components of one list entry prefab as soon as the component
 * wakes, so other scripts can use them without searching the hierarchy. Each field comes from
 * Transform.Find on a fixed path under #titleNode, #rightNode or sclvRewardItemList, so these
 * strings and the prefab's node names must stay in step. The fields are public, but Awake
 * overwrites whatever the Inspector assigned to them.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIBirthdayOneTokenShopItem : UnityEngine.MonoBehaviour {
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
    public UnityEngine.UI.Image btnPurchaseDiamond_Image;
    public PurchaseButton btnPurchaseDiamond_PurchaseButton;
    public MyText txtPriceDiamond;
    public MyText txtBuyLimit;
    public UnityEngine.UI.ScrollRect sclvRewardItemList;
    public UnityEngine.UI.HorizontalLayoutGroup tranRewardItemList_HorizontalLayoutGroup;
    public UnityEngine.UI.ContentSizeFitter tranRewardItemList_ContentSizeFitter;
    /// <summary>
    /// Unity calls Awake once, when the object is first active and before Start. The lookups run in
    /// order, and a missing node makes Find return null, so its GetComponent call throws and every
    /// later field stays unassigned.
    /// </summary>
    private void Awake() {
        var trans_titleNode_txtname = this.transform.Find("#titleNode/txtName");
        this.txtName = trans_titleNode_txtname.GetComponent<MyText>();
        var trans_rightnode_imgsoldout = this.transform.Find("#rightNode/imgSoldOut");
        this.imgSoldOut = trans_rightnode_imgsoldout.GetComponent<UnityEngine.UI.Image>();
        // txtSoldOut is found by its full path from this root, not relative to imgSoldOut's
        // Transform, so both paths must change together if imgSoldOut moves.
        var trans_rightnode_imgsoldout_txtsoldout = this.transform.Find("#rightNode/imgSoldOut/txtSoldOut");
        this.txtSoldOut = trans_rightnode_imgsoldout_txtsoldout.GetComponent<MyText>();
        var trans_rightnode_btnredeem = this.transform.Find("#rightNode/btnRedeem");
        this.btnRedeem = trans_rightnode_btnredeem.GetComponent<ButtonPress>();
        var trans_rightnode_btnredeem_impprop = this.transform.Find("#rightNode/btnRedeem/imgProp");
        this.imgProp = trans_rightnode_btnredeem_impprop.GetComponent<UnityEngine.UI.Image>();
        var trans_rightnode_btnredeem_propnum = this.transform.Find("#rightNode/btnRedeem/propNum");
        this.propNum = trans_rightnode_btnredeem_propnum.GetComponent<MyText>();
        var trans_rightnode_btnredeem_redeemred = this.transform.Find("#rightNode/btnRedeem/redeemRed");
        this.redeemRed = trans_rightnode_btnredeem_redeemred.GetComponent<UnityEngine.UI.Image>();
        var trans_rightnode_btnfree = this.transform.Find("#rightNode/btnFree");
        // btnFree, btnPurchase and btnPurchaseDiamond each carry an Image and a PurchaseButton on
        // one node. Each pair is read from the same Transform, and GetComponent returns null for a
        // component that node lacks.
        this.btnFree_Image = trans_rightnode_btnfree.GetComponent<UnityEngine.UI.Image>();
        this.btnFree_PurchaseButton = trans_rightnode_btnfree.GetComponent<PurchaseButton>();
        var trans_rightnode_btnad = this.transform.Find("#rightNode/btnAD");
        this.btnAD = trans_rightnode_btnad.GetComponent<VideoButton>();
        // WatchAdArea and UseTicketArea are fetched only as RectTransforms, and both are children
        // of the #btn node under btnAD.
        var trans_rightnode_btnad_btn_watchadarea = this.transform.Find("#rightNode/btnAD/#btn/WatchAdArea");
        this.WatchAdArea = trans_rightnode_btnad_btn_watchadarea.GetComponent<UnityEngine.RectTransform>();
        var trans_rightnode_btnad_btn_usetciketarea = this.transform.Find("#rightNode/btnAD/#btn/UseTicketArea");
        this.UseTicketArea = trans_rightnode_btnad_btn_usetciketarea.GetComponent<UnityEngine.RectTransform>();
        var trans_rightnode_btnpurchase = this.transform.Find("#rightNode/btnPurchase");
        this.btnPurchase_Image = trans_rightnode_btnpurchase.GetComponent<UnityEngine.UI.Image>();
        this.btnPurchase_PurchaseButton = trans_rightnode_btnpurchase.GetComponent<PurchaseButton>();
        var trans_rightnode_btnpurchase_txtprice = this.transform.Find("#rightNode/btnPurchase/txtPrice");
        this.txtPrice = trans_rightnode_btnpurchase_txtprice.GetComponent<MyText>();
        var trans_rightnode_btnpurchasediamond = this.transform.Find("#rightNode/btnPurchaseDiamond");
        this.btnPurchaseDiamond_Image = trans_rightnode_btnpurchasediamond.GetComponent<UnityEngine.UI.Image>();
        this.btnPurchaseDiamond_PurchaseButton = trans_rightnode_btnpurchasediamond.GetComponent<PurchaseButton>();
        var trans_rightnode_btnpurchasediamond_txtpricediamond = this.transform.Find("#rightNode/btnPurchaseDiamond/txtPriceDiamond");
        this.txtPriceDiamond = trans_rightnode_btnpurchasediamond_txtpricediamond.GetComponent<MyText>();
        var trans_rightnode_txtbuylimit = this.transform.Find("#rightNode/txtBuyLimit");
        this.txtBuyLimit = trans_rightnode_txtbuylimit.GetComponent<MyText>();
        // The ScrollRect sits on sclvRewardItemList directly under this root, outside #rightNode.
        var trans_sclvrewarditemlist = this.transform.Find("sclvRewardItemList");
        this.sclvRewardItemList = trans_sclvrewarditemlist.GetComponent<UnityEngine.UI.ScrollRect>();
        // The content node sits under an intermediate child literally named '#', and the layout
        // group and size fitter below are both read from it.
        var trans_sclvrewarditemlist_trewarditemlist = this.transform.Find("sclvRewardItemList/#/tranRewardItemList");
        this.tranRewardItemList_HorizontalLayoutGroup = trans_sclvrewarditemlist_trewarditemlist.GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        this.tranRewardItemList_ContentSizeFitter = trans_sclvrewarditemlist_trewarditemlist.GetComponent<UnityEngine.UI.ContentSizeFitter>();
    }
}
