/*
 * Holds the view references that UIActivityCombineGiftPack reads through its bound ui field. Awake
 * fills each one from a fixed path: top-bar parts sit under "#node/#top", the three pack columns
 * sit under "#node/#content/itemN", and the two spine effects sit directly under the root.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortario.Framework;
using Spine.Unity;

public class uiUIActivityCombineGiftPack : MonoBehaviour
{
    /// <summary>
    /// spineCommon and spineStar are switched on and off together by the window's SetSpineActive.
    /// </summary>
    public SkeletonGraphic spineCommon;
    public MyText title;
    public ButtonPress btnClose;
    /// <summary>
    /// time_MyText and time_ContentSizeFitter are two components taken from the same "time" node;
    /// the window writes the countdown text into the first.
    /// </summary>
    public MyText time_MyText;
    public ContentSizeFitter time_ContentSizeFitter;
    public RectTransform item1;
    public ScrollRect item1Sw;
    /// <summary>
    /// Parent container where CreatItem spawns reward elements. Its childCount decides how many new
    /// elements are created.
    /// </summary>
    public VerticalLayoutGroup item1Content;
    public MyText Item1DisCountTxt1;
    public MyText Item1DisCountTxt2;
    public Image item1BuyBtn_Image;
    /// <summary>
    /// The PurchaseButton and the Image above it come from the same item1BuyBtn object. The window
    /// assigns the product to this button and hides it once the product is bought.
    /// </summary>
    public PurchaseButton item1BuyBtn_PurchaseButton;
    public MyText item1ShowPrice;
    public MyText itemPrice;
    /// <summary>
    /// Shown in place of the buy button when the product is already in the combine list.
    /// </summary>
    public MyText item1IsBuyTxt;
    public RectTransform item2;
    public ScrollRect item2Sw;
    public VerticalLayoutGroup item2Content;
    public MyText Item2DisCountTxt1;
    public MyText Item2DisCountTxt2;
    public Image item2BuyBtn_Image;
    public PurchaseButton item2BuyBtn_PurchaseButton;
    public MyText item2ShowPrice;
    public MyText item2Price;
    public MyText item2IsBuyTxt;
    public RectTransform item3;
    /// <summary>
    /// Receives the third pack's discount text, since this column has no discount labels of its
    /// own.
    /// </summary>
    public MyText item3Name;
    public ScrollRect item3Sw;
    public VerticalLayoutGroup item3Content;
    public Image item3BuyBtn_Image;
    public PurchaseButton item3BuyBtn_PurchaseButton;
    public MyText item3ShowPrice;
    public MyText item3Price;
    public MyText item3IsBuyTxt;
    public SkeletonGraphic spineStar;
    /// <summary>
    /// "#" segments in these paths are literal child names, so each path must match the prefab
    /// hierarchy exactly.
    /// </summary>
    void Awake(){
    	this.spineCommon = this.transform.Find("spineCommon").GetComponent<SkeletonGraphic>();
    	this.title = this.transform.Find("#node/#top/title").GetComponent<MyText>();
    	this.btnClose = this.transform.Find("#node/#top/btnClose").GetComponent<ButtonPress>();
    	this.time_MyText = this.transform.Find("#node/#top/time").GetComponent<MyText>();
    	this.time_ContentSizeFitter = this.transform.Find("#node/#top/time").GetComponent<ContentSizeFitter>();
    	this.item1 = this.transform.Find("#node/#content/item1").GetComponent<RectTransform>();
    	this.item1Sw = this.transform.Find("#node/#content/item1/item1Sw").GetComponent<ScrollRect>();
    	this.item1Content = this.transform.Find("#node/#content/item1/item1Sw/#/item1Content").GetComponent<VerticalLayoutGroup>();
    	this.Item1DisCountTxt1 = this.transform.Find("#node/#content/item1/#/#/Item1DisCountTxt1").GetComponent<MyText>();
    	this.Item1DisCountTxt2 = this.transform.Find("#node/#content/item1/#/#/#/Item1DisCountTxt2").GetComponent<MyText>();
    	this.item1BuyBtn_Image = this.transform.Find("#node/#content/item1/item1BuyBtn").GetComponent<Image>();
    	this.item1BuyBtn_PurchaseButton = this.transform.Find("#node/#content/item1/item1BuyBtn").GetComponent<PurchaseButton>();
    	this.item1ShowPrice = this.transform.Find("#node/#content/item1/item1BuyBtn/item1ShowPrice").GetComponent<MyText>();
    	this.itemPrice = this.transform.Find("#node/#content/item1/item1BuyBtn/itemPrice").GetComponent<MyText>();
    	this.item1IsBuyTxt = this.transform.Find("#node/#content/item1/item1IsBuyTxt").GetComponent<MyText>();
    	this.item2 = this.transform.Find("#node/#content/item2").GetComponent<RectTransform>();
    	this.item2Sw = this.transform.Find("#node/#content/item2/item2Sw").GetComponent<ScrollRect>();
    	this.item2Content = this.transform.Find("#node/#content/item2/item2Sw/#/item2Content").GetComponent<VerticalLayoutGroup>();
    	this.Item2DisCountTxt1 = this.transform.Find("#node/#content/item2/#/#/Item2DisCountTxt1").GetComponent<MyText>();
    	this.Item2DisCountTxt2 = this.transform.Find("#node/#content/item2/#/#/#/Item2DisCountTxt2").GetComponent<MyText>();
    	this.item2BuyBtn_Image = this.transform.Find("#node/#content/item2/item2BuyBtn").GetComponent<Image>();
    	this.item2BuyBtn_PurchaseButton = this.transform.Find("#node/#content/item2/item2BuyBtn").GetComponent<PurchaseButton>();
    	this.item2ShowPrice = this.transform.Find("#node/#content/item2/item2BuyBtn/item2ShowPrice").GetComponent<MyText>();
    	this.item2Price = this.transform.Find("#node/#content/item2/item2BuyBtn/item2Price").GetComponent<MyText>();
    	this.item2IsBuyTxt = this.transform.Find("#node/#content/item2/item2IsBuyTxt").GetComponent<MyText>();
    	this.item3 = this.transform.Find("#node/#content/item3").GetComponent<RectTransform>();
    	this.item3Name = this.transform.Find("#node/#content/item3/#/item3Name").GetComponent<MyText>();
    	this.item3Sw = this.transform.Find("#node/#content/item3/item3Sw").GetComponent<ScrollRect>();
    	this.item3Content = this.transform.Find("#node/#content/item3/item3Sw/#/item3Content").GetComponent<VerticalLayoutGroup>();
    	this.item3BuyBtn_Image = this.transform.Find("#node/#content/item3/item3BuyBtn").GetComponent<Image>();
    	this.item3BuyBtn_PurchaseButton = this.transform.Find("#node/#content/item3/item3BuyBtn").GetComponent<PurchaseButton>();
    	this.item3ShowPrice = this.transform.Find("#node/#content/item3/item3BuyBtn/item3ShowPrice").GetComponent<MyText>();
    	this.item3Price = this.transform.Find("#node/#content/item3/item3BuyBtn/item3Price").GetComponent<MyText>();
    	this.item3IsBuyTxt = this.transform.Find("#node/#content/item3/item3IsBuyTxt").GetComponent<MyText>();
    	this.spineStar = this.transform.Find("spineStar").GetComponent<SkeletonGraphic>();
    }
}
