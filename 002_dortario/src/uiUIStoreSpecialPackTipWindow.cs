/*
 * Binds the special pack popup's widgets by looking up fixed child paths under the root transform
 * in Awake. A renamed or moved node makes that lookup fail.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIStoreSpecialPackTipWindow: MonoBehaviour
{
    public Image TitleBanner;
    public MyText Title;
    public Image banner;
    public Image allCoachTipNode;
    public ButtonPress CloseBtn;
    public MyText Desc1;
    public MyText Desc2;
    public MyText Desc3;
    /// <summary>
    /// This field and the next come from the same "BuyBtn" node: the image toggles visibility and
    /// the PurchaseButton holds the product and the click handling.
    /// </summary>
    public Image BuyBtn_Image;
    public PurchaseButton BuyBtn_PurchaseButton;
    public MyText OriginPrice;
    public MyText CurrPrice;
    public ButtonPress BoughtBtn;
    private void Awake()
    {
        this.TitleBanner = this.transform.Find("#Bg/TitleBanner").GetComponent<Image>();
        this.Title = this.transform.Find("#Bg/TitleBanner/Title").GetComponent<MyText>();
        this.banner = this.transform.Find("#Bg/banner").GetComponent<Image>();
        this.allCoachTipNode = this.transform.Find("#Bg/allCoachTipNode").GetComponent<Image>();
        this.CloseBtn = this.transform.Find("#Bg/CloseBtn").GetComponent<ButtonPress>();
        // The three description texts share a parent literally named "#" under "#Bg".
        this.Desc1 = this.transform.Find("#Bg/#/Desc1").GetComponent<MyText>();
        this.Desc2 = this.transform.Find("#Bg/#/Desc2").GetComponent<MyText>();
        this.Desc3 = this.transform.Find("#Bg/#/Desc3").GetComponent<MyText>();
        this.BuyBtn_Image = this.transform.Find("#Bg/BuyBtn").GetComponent<Image>();
        this.BuyBtn_PurchaseButton = this.transform.Find("#Bg/BuyBtn").GetComponent<PurchaseButton>();
        // Both price texts are children of the buy button, so hiding that button hides them too.
        this.OriginPrice = this.transform.Find("#Bg/BuyBtn/OriginPrice").GetComponent<MyText>();
        this.CurrPrice = this.transform.Find("#Bg/BuyBtn/CurrPrice").GetComponent<MyText>();
        this.BoughtBtn = this.transform.Find("#Bg/BoughtBtn").GetComponent<ButtonPress>();
    }
}
