/*
 * Binds the VIP pass purchase window's view objects to fields: the banner animation, the title,
 * the close button, the effect rows, the worth panel and the pay button. Awake looks each one up
 * under the #Content root by a fixed path. UIActivityPassVIPWindow reads these fields to set
 * skins, colours, sprites, texts and the close handler.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public partial class uiUIActivityPassVIPWindow:MonoBehaviour
{
	public SkeletonGraphic spine;
	public Image TitleBackground;
	public MyText TitleText;
	public ButtonPress CloseButton;
	public Image CenterBackground;
	public Image EffectIcon1;
	public MyText EffectText1;
	public Image EffectIcon2;
	public MyText EffectText2;
	public Image EffectIcon3;
	public MyText EffectText3;
	public MyText Description;
	public Image WorthBackground;
	public MyText WorthValue;
	public Image PayButton_Image;
	public PurchaseButton PayButton_PurchaseButton;
	public MyText PayValue;
	

	private void Awake()
	{
		// Every lookup is relative to this object's transform and starts at #Content. A renamed or
		// moved node makes Find return null, and GetComponent on it throws, which leaves the later
		// fields unset.
		spine = transform.Find("#Content/#TopBackground/spine").GetComponent<SkeletonGraphic>();
		TitleBackground = transform.Find("#Content/TitleBackground").GetComponent<Image>();
		TitleText = transform.Find("#Content/TitleBackground/TitleText").GetComponent<MyText>();
		CloseButton = transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
		CenterBackground = transform.Find("#Content/CenterBackground").GetComponent<Image>();
		EffectIcon1 = transform.Find("#Content/CenterBackground/EffectIcon1").GetComponent<Image>();
		EffectText1 = transform.Find("#Content/CenterBackground/EffectIcon1/EffectText1").GetComponent<MyText>();
		EffectIcon2 = transform.Find("#Content/CenterBackground/EffectIcon2").GetComponent<Image>();
		EffectText2 = transform.Find("#Content/CenterBackground/EffectIcon2/EffectText2").GetComponent<MyText>();
		EffectIcon3 = transform.Find("#Content/CenterBackground/EffectIcon3").GetComponent<Image>();
		EffectText3 = transform.Find("#Content/CenterBackground/EffectIcon3/EffectText3").GetComponent<MyText>();
		Description = transform.Find("#Content/CenterBackground/Description").GetComponent<MyText>();
		WorthBackground = transform.Find("#Content/CenterBackground/WorthBackground").GetComponent<Image>();
		WorthValue = transform.Find("#Content/CenterBackground/WorthBackground/WorthValue").GetComponent<MyText>();
		// The PayButton node supplies two fields, because its Image and its PurchaseButton are
		// fetched separately from the same transform.
		PayButton_Image = transform.Find("#Content/PayButton").GetComponent<Image>();
		PayButton_PurchaseButton = transform.Find("#Content/PayButton").GetComponent<PurchaseButton>();
		PayValue = transform.Find("#Content/PayButton/PayValue").GetComponent<MyText>();
		
	}
}
