/*
 * Looks up the pass screen's child nodes by path in Awake and exposes them to UIBirthdayOnePass.
 * The nodes fall into top progress, centre list and bottom buy areas.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBirthdayOnePass : MonoBehaviour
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
        Filler = transform.Find("#Top/#ProgressBar/Filler").GetComponent<Image>();
        Level = transform.Find("#Top/#ProgressBar/#LevelBackground/Level").GetComponent<MyText>();
        Exp = transform.Find("#Top/#ProgressBar/Exp").GetComponent<MyText>();
        ScrollArea = transform.Find("#Center/#Content/ScrollArea").GetComponent<ScrollRect>();
        // Found directly under ScrollArea; RefreshPlusLine adds the content's y offset when
        // placing it.
        PlusLine = transform.Find("#Center/#Content/ScrollArea/PlusLine").GetComponent<Image>();
        PlusButton = transform.Find("#Center/#Content/ScrollArea/PlusLine/PlusButton").GetComponent<ButtonPress>();
        // The trailing '#' is part of the node name.
        SpecialPassItem = transform.Find("#Center/#Content/SpecialPassItem#").GetComponent<HorizontalLayoutGroup>();
        ClearMask = transform.Find("#Center/#Content/ClearMask").GetComponent<Image>();
        BuyPremiumButton_Image = transform.Find("#Bottom/BuyPremiumButton").GetComponent<Image>();
        // Same object as BuyPremiumButton_Image, which is needed for a second component.
        BuyPremiumButton_PurchaseButton = transform.Find("#Bottom/BuyPremiumButton").GetComponent<PurchaseButton>();
        BuyPremiumButtonText = transform.Find("#Bottom/BuyPremiumButton/BuyPremiumButtonText").GetComponent<MyText>();
        
    }
}
