/*
 * Caches an upgrade row in Awake: an icon with a sub-icon, a description area with title and
 * detail text, and a button that holds a red dot, a currency icon and a currency count. Button,
 * RedDot and CurrencyIcon are each looked up twice to get two components from one GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIMainUpgradeAvailableItem : MonoBehaviour
{
	public Image UpgradeIcon;

	public Image UpgradeSubIcon;

	public RectTransform DescriptionArea;

	public MyText TitleText;

	public MyText DetailText;

	public ButtonPress Button_ButtonPress;

	public HorizontalLayoutGroup Button_HorizontalLayoutGroup;

	public Image RedDot_Image;

	public LayoutElement RedDot_LayoutElement;

	public Image CurrencyIcon_Image;

	public LayoutElement CurrencyIcon_LayoutElement;

	public MyText CurrencyCount;

	void Awake()
	{
		UpgradeIcon = this.transform.Find("UpgradeIcon").GetComponent<Image>();
		UpgradeSubIcon = this.transform.Find("UpgradeIcon/UpgradeSubIcon").GetComponent<Image>();
		DescriptionArea = this.transform.Find("DescriptionArea").GetComponent<RectTransform>();
		TitleText = this.transform.Find("DescriptionArea/TitleText").GetComponent<MyText>();
		DetailText = this.transform.Find("DescriptionArea/DetailText").GetComponent<MyText>();
		Button_ButtonPress = this.transform.Find("Button").GetComponent<ButtonPress>();
		// The button's HorizontalLayoutGroup places RedDot, CurrencyIcon and CurrencyCount in a
		// row, and their LayoutElement components let each one's size in that row be set.
		Button_HorizontalLayoutGroup = this.transform.Find("Button").GetComponent<HorizontalLayoutGroup>();
		RedDot_Image = this.transform.Find("Button/RedDot").GetComponent<Image>();
		RedDot_LayoutElement = this.transform.Find("Button/RedDot").GetComponent<LayoutElement>();
		CurrencyIcon_Image = this.transform.Find("Button/CurrencyIcon").GetComponent<Image>();
		CurrencyIcon_LayoutElement = this.transform.Find("Button/CurrencyIcon").GetComponent<LayoutElement>();
		CurrencyCount = this.transform.Find("Button/CurrencyCount").GetComponent<MyText>();
	}
}
