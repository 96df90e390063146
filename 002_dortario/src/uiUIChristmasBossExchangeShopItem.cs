/*
 * Holds the exchange shop row's child components. Unity's Awake finds them by path under this
 * transform so UIChristmasBossExchangeShopItem can drive them. Each path must match the prefab
 * hierarchy exactly. Transform.Find returns null for a missing child, and calling GetComponent on
 * that null throws here. Several fields read different components from one child, such as
 * ExchangeButton and SoldOutText.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasBossExchangeShopItem : MonoBehaviour
{
	public UnityEngine.UI.Image Background;
	public MyText AwardName;
	/// <summary>
	/// Root that the nested reward-icon element is awakened on.
	/// </summary>
	public UnityEngine.RectTransform AwardItem;
	public UnityEngine.UI.HorizontalLayoutGroup LimitArea;
	public MyText LimitValue;
	/// <summary>
	/// The item code swaps this button's image sprite and turns its targetGraphic raycast on or off
	/// to show the sold-out state.
	/// </summary>
	public ButtonPress ExchangeButton_ButtonPress;
	public UnityEngine.UI.HorizontalLayoutGroup ExchangeButton_HorizontalLayoutGroup;
	public UnityEngine.UI.Image CurrencyIcon_Image;
	public UnityEngine.UI.LayoutElement CurrencyIcon_LayoutElement;
	/// <summary>
	/// The price text. It is hidden together with CurrencyIcon_Image when sold out.
	/// </summary>
	public MyText CurrencyNumber;
	public MyText SoldOutText_MyText;
	public UnityEngine.UI.ContentSizeFitter SoldOutText_ContentSizeFitter;
	public UnityEngine.UI.LayoutElement SoldOutText_LayoutElement;
	/// <summary>
	/// Shown with SoldOutText_MyText once the purchase limit is reached.
	/// </summary>
	public UnityEngine.UI.Image SoldOutMask;
	public UnityEngine.UI.Image RedDot;

	void Awake()
	{
		var tmpRectTransform = transform;
		Background = tmpRectTransform.Find("Background").GetComponent<UnityEngine.UI.Image>();
		AwardName = tmpRectTransform.Find("Background/AwardName").GetComponent<MyText>();
		// The lookup string includes the trailing '#' of the child's name.
		AwardItem = tmpRectTransform.Find("Background/AwardItem#").GetComponent<UnityEngine.RectTransform>();
		LimitArea = tmpRectTransform.Find("Background/LimitArea").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		LimitValue = tmpRectTransform.Find("Background/LimitArea/LimitValue").GetComponent<MyText>();
		ExchangeButton_ButtonPress = tmpRectTransform.Find("Background/ExchangeButton").GetComponent<ButtonPress>();
		ExchangeButton_HorizontalLayoutGroup = tmpRectTransform.Find("Background/ExchangeButton").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
		CurrencyIcon_Image = tmpRectTransform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<UnityEngine.UI.Image>();
		CurrencyIcon_LayoutElement = tmpRectTransform.Find("Background/ExchangeButton/CurrencyIcon").GetComponent<UnityEngine.UI.LayoutElement>();
		CurrencyNumber = tmpRectTransform.Find("Background/ExchangeButton/CurrencyNumber").GetComponent<MyText>();
		SoldOutText_MyText = tmpRectTransform.Find("Background/ExchangeButton/SoldOutText").GetComponent<MyText>();
		SoldOutText_ContentSizeFitter = tmpRectTransform.Find("Background/ExchangeButton/SoldOutText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		SoldOutText_LayoutElement = tmpRectTransform.Find("Background/ExchangeButton/SoldOutText").GetComponent<UnityEngine.UI.LayoutElement>();
		SoldOutMask = tmpRectTransform.Find("Background/SoldOutMask").GetComponent<UnityEngine.UI.Image>();
		RedDot = tmpRectTransform.Find("Background/RedDot").GetComponent<UnityEngine.UI.Image>();
	}
}
