/*
 * Finds the parts of a Black Friday bundle card by child path when Awake runs: the title, the
 * discount image with its ratio text, the award list, the limit text, the buy button with its
 * price text, and the sold-out button. A missing path makes Find return null, and the chained
 * GetComponent then throws.
 */
using UnityEngine;
using UnityEngine.UI;
public class uiUIBlackFridayValueBundleItem:MonoBehaviour
{
    public MyText titleText;
    public Image  discount;
    public MyText ValueRatio;
    public HorizontalLayoutGroup  awardList;
    public MyText limit;
    public ButtonPress  buyBtn;
    public MyText Price;
    public ButtonPress  SoldOut;

    private void Awake() {
    this.titleText = this.transform.Find("titleText").GetComponent<MyText>();
    this.discount = this.transform.Find("discount").GetComponent<Image>();
    this.ValueRatio = this.transform.Find("discount/ValueRatio").GetComponent<MyText>();
    this.awardList = this.transform.Find("awardList").GetComponent<HorizontalLayoutGroup>();
    this.limit = this.transform.Find("limit").GetComponent<MyText>();
    this.buyBtn = this.transform.Find("buyBtn").GetComponent<ButtonPress>();
    this.Price = this.transform.Find("buyBtn/Price").GetComponent<MyText>();
    this.SoldOut = this.transform.Find("SoldOut").GetComponent<ButtonPress>();
  }
}
