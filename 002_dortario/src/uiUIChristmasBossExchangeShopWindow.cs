/*
 * Holds the exchange shop window's child components, found by path under this transform in Unity's
 * Awake. The paths run through the "#Content" child.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasBossExchangeShopWindow : MonoBehaviour
{
	public MyText TitleText;
	public ButtonPress CloseButton;
	public MyText CurrencyNumber;
	public MyText CountDownText_MyText;
	public UnityEngine.UI.ContentSizeFitter CountDownText_ContentSizeFitter;
	public UnityEngine.UI.ScrollRect ScrollView;
	public UnityEngine.RectTransform Content;

		void Awake()
	{
		var tmpRectTransform = transform;
		TitleText = tmpRectTransform.Find("#Content/#TitleBackground/TitleText").GetComponent<MyText>();
		CloseButton = tmpRectTransform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
		CurrencyNumber = tmpRectTransform.Find("#Content/#CurrencyBackground/CurrencyNumber").GetComponent<MyText>();
		CountDownText_MyText = tmpRectTransform.Find("#Content/CountDownText").GetComponent<MyText>();
		CountDownText_ContentSizeFitter = tmpRectTransform.Find("#Content/CountDownText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
		// UIChristmasBossExchangeShopWindow fetches its UICircularScrollView from this object's
		// GameObject.
		ScrollView = tmpRectTransform.Find("#Content/ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
		Content = tmpRectTransform.Find("#Content/ScrollView/Content").GetComponent<UnityEngine.RectTransform>();
	}
}
