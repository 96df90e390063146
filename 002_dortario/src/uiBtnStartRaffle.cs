/*
 * Looks up the start-raffle button's child objects by relative path when the component wakes, and
 * stores their components in public fields for other code to read. The lookups run in Awake, so
 * they replace anything assigned in the inspector, and readers should wait until Awake has run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Field paths must match the prefab hierarchy; dicountLine is the strike line drawn over the full
/// price text.
/// </summary>
public class uiBtnStartRaffle : MonoBehaviour
{
  public ButtonPress btn;
  public HorizontalLayoutGroup btnStartRaffleContent;
  public Image wishCoinIcon;
  public MyText noDiscountTxt1_MyText;
  public ContentSizeFitter noDiscountTxt1_ContentSizeFitter;
  public MyText slash_MyText;
  public ContentSizeFitter slash_ContentSizeFitter;
  public RectTransform realDiscount;
  public MyText noDiscountTxt2_MyText;
  public ContentSizeFitter noDiscountTxt2_ContentSizeFitter;
  public Image dicountLine;
  public RectTransform discount;
  public MyText discountTxt;
  public MyText btnWishText;
  
  /// <summary>
  /// Transform.Find returns null for a missing path, so a renamed or moved child makes the chained
  /// GetComponent call throw here and leaves the later fields unfilled.
  /// </summary>
  private void Awake()
  {
    var trans = this.transform;
    this.btn = trans.Find("btn").GetComponent<ButtonPress>();
    this.btnStartRaffleContent = trans.Find("btnStartRaffleContent").GetComponent<HorizontalLayoutGroup>();
    this.wishCoinIcon = trans.Find("btnStartRaffleContent/wishCoinIcon").GetComponent<Image>();
    // The same child is found twice so that its text and its size fitter come from one object;
    // slash and noDiscountTxt2 below follow this pattern.
    this.noDiscountTxt1_MyText = trans.Find("btnStartRaffleContent/noDiscountTxt1").GetComponent<MyText>();
    this.noDiscountTxt1_ContentSizeFitter = trans.Find("btnStartRaffleContent/noDiscountTxt1").GetComponent<ContentSizeFitter>();
    this.slash_MyText = trans.Find("btnStartRaffleContent/slash").GetComponent<MyText>();
    this.slash_ContentSizeFitter = trans.Find("btnStartRaffleContent/slash").GetComponent<ContentSizeFitter>();
    this.realDiscount = trans.Find("btnStartRaffleContent/realDiscount").GetComponent<RectTransform>();
    this.noDiscountTxt2_MyText = trans.Find("btnStartRaffleContent/realDiscount/noDiscountTxt2").GetComponent<MyText>();
    this.noDiscountTxt2_ContentSizeFitter = trans.Find("btnStartRaffleContent/realDiscount/noDiscountTxt2").GetComponent<ContentSizeFitter>();
    this.dicountLine = trans.Find("btnStartRaffleContent/realDiscount/noDiscountTxt2/dicountLine").GetComponent<Image>();
    this.discount = trans.Find("btnStartRaffleContent/discount").GetComponent<RectTransform>();
    this.discountTxt = trans.Find("btnStartRaffleContent/discount/discountTxt").GetComponent<MyText>();
    this.btnWishText = trans.Find("btnWishText").GetComponent<MyText>();
  }
}
