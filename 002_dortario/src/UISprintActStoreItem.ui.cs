/*
 * Holds the store entry's child views, which Awake looks up by fixed transform paths under this
 * object. Each path must exist in the prefab, or the GetComponent call hits a null reference.
 * UISprintActStoreItem reads these fields through its ui binding. The free and purchase buttons
 * each expose an Image and a PurchaseButton found on the same node: the entry toggles the image
 * and sets the product on the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUISprintActStoreItem : MonoBehaviour
{
  public MyText itemName;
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
  public MyText purchaseValue;
  public MyText txtBuyLimit;
  public ScrollRect scrollRect;
  public RectMask2D mask2D;
  public GridLayoutGroup content;

  private void Awake()
  {
    itemName = transform.Find("#titleNode/itemName").GetComponent<MyText>();
    imgSoldOut = transform.Find("#rightNode/imgSoldOut").GetComponent<Image>();
    txtSoldOut = transform.Find("#rightNode/imgSoldOut/txtSoldOut").GetComponent<MyText>();
    btnRedeem = transform.Find("#rightNode/btnRedeem").GetComponent<ButtonPress>();
    imgProp = transform.Find("#rightNode/btnRedeem/imgProp").GetComponent<Image>();
    propNum = transform.Find("#rightNode/btnRedeem/propNum").GetComponent<MyText>();
    redeemRed = transform.Find("#rightNode/btnRedeem/redeemRed").GetComponent<Image>();
    btnFree_Image = transform.Find("#rightNode/btnFree").GetComponent<Image>();
    btnFree_PurchaseButton = transform.Find("#rightNode/btnFree").GetComponent<PurchaseButton>();
    btnPurchase_Image = transform.Find("#rightNode/btnPurchase").GetComponent<Image>();
    btnPurchase_PurchaseButton = transform.Find("#rightNode/btnPurchase").GetComponent<PurchaseButton>();
    purchaseValue = transform.Find("#rightNode/btnPurchase/purchaseValue").GetComponent<MyText>();
    txtBuyLimit = transform.Find("#rightNode/txtBuyLimit").GetComponent<MyText>();
    scrollRect = transform.Find("scrollRect").GetComponent<ScrollRect>();
    mask2D = transform.Find("scrollRect/mask2D").GetComponent<RectMask2D>();
    // The reward grid sits under the scroll rect and mask, and RefreshRewardNode clones and fills
    // the grid's children as cells.
    content = transform.Find("scrollRect/mask2D/content").GetComponent<GridLayoutGroup>();
  }
}
