/*
 * Caches the pass panel's widgets by looking up fixed child paths in Awake, taking one component
 * from each. A missing path makes Transform.Find return null and the GetComponent call throw.
 * UIMothersDayPass reads these fields through its ui binding.
 */
using Dortario;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Image = UnityEngine.UI.Image;

public class uiUIMothersDayPass : MonoBehaviour
{
    public Image Filler;
    public MyText Level;
    public MyText Exp;
    public ScrollRect ScrollArea;
    public Image PlusLine;
    public ButtonPress PlusButton;
    public HorizontalLayoutGroup SpecialPassItem;
    public Image ClearMask;
    public Image BuyPremiumButton_Image;
    public PurchaseButton BuyPremiumButton_PurchaseButton;
    public MyText BuyPremiumButtonText;
    private void Awake()
    {
        Filler = this.transform.Find("#Top/#ProgressBar/Filler").GetComponent<Image>();
        Level = this.transform.Find("#Top/#ProgressBar/#LevelBackground/Level").GetComponent<MyText>();
        Exp = this.transform.Find("#Top/#ProgressBar/Exp").GetComponent<MyText>();
        ScrollArea = this.transform.Find("#Center/#Content/ScrollArea").GetComponent<ScrollRect>();
        // PlusLine is a direct child of the scroll area, and the panel places it using the
        // content's offset.
        PlusLine = this.transform.Find("#Center/#Content/ScrollArea/PlusLine").GetComponent<Image>();
        PlusButton = this.transform.Find("#Center/#Content/ScrollArea/PlusLine/PlusButton").GetComponent<ButtonPress>();
        // SpecialPassItem# holds the preview row, and the panel awakes a pass row element on this
        // object.
        SpecialPassItem = this.transform.Find("#Center/#Content/SpecialPassItem#")
            .GetComponent<HorizontalLayoutGroup>();
        ClearMask = this.transform.Find("#Center/#Content/ClearMask").GetComponent<Image>();
        BuyPremiumButton_Image = this.transform.Find("#Bottom/BuyPremiumButton").GetComponent<Image>();
        BuyPremiumButton_PurchaseButton =
            this.transform.Find("#Bottom/BuyPremiumButton").GetComponent<PurchaseButton>();
        BuyPremiumButtonText = this.transform.Find("#Bottom/BuyPremiumButton/BuyPremiumButtonText").GetComponent<MyText>();
    }
}
