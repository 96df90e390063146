/*
 * Caches references to the pass screen's widgets by their child paths when the object wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterPassContent:MonoBehaviour
{
	public Image Filler;
	public MyText Level;
	public MyText Exp;
	public ScrollRect ContentScrollArea;
	public Image PlusLine;
	public ButtonPress PlusButton;
	public Image ClearMask;
	public HorizontalLayoutGroup UIEasterPassItem_Special;
	public Image BuyPremiumButton_Image;
	public PurchaseButton BuyPremiumButton_PurchaseButton;
	public MyText BuyPremiumButtonText;


	private void Awake()
	{
		// Filler is the progress bar fill; the pass screen sets its X scale to the level progress.
		Filler = this.transform.Find("#Top/#ProgressBar/Filler").GetComponent<Image>();
		Level = this.transform.Find("#Top/#ProgressBar/#LevelBackground/Level").GetComponent<MyText>();
		Exp = this.transform.Find("#Top/#ProgressBar/Exp").GetComponent<MyText>();
		ContentScrollArea = this.transform.Find("#Center/#Content/ContentScrollArea").GetComponent<ScrollRect>();
		// PlusLine and PlusButton sit inside the scroll area, so they can be placed at the row of
		// the current level.
		PlusLine = this.transform.Find("#Center/#Content/ContentScrollArea/PlusLine").GetComponent<Image>();
		PlusButton = this.transform.Find("#Center/#Content/ContentScrollArea/PlusLine/PlusButton").GetComponent<ButtonPress>();
		ClearMask = this.transform.Find("#Center/#Content/ClearMask").GetComponent<Image>();
		// The trailing "#" is part of the object's name, and the object hosts the pinned special
		// pass item.
		UIEasterPassItem_Special = this.transform.Find("#Center/#Content/UIEasterPassItem_Special#").GetComponent<HorizontalLayoutGroup>();
		// The premium button supplies both an Image and a PurchaseButton from the same object.
		BuyPremiumButton_Image = this.transform.Find("#Bottom/BuyPremiumButton").GetComponent<Image>();
		BuyPremiumButton_PurchaseButton = this.transform.Find("#Bottom/BuyPremiumButton").GetComponent<PurchaseButton>();
		BuyPremiumButtonText = this.transform.Find("#Bottom/BuyPremiumButton/BuyPremiumButtonText").GetComponent<MyText>();
	}
}
