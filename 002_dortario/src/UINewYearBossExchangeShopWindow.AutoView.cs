/*
 * Caches the exchange shop window's child widgets in Awake so the window logic can reach them
 * through public fields. Each one is looked up by a fixed path under the object's transform, and
 * every path must match the prefab hierarchy. A missing node makes Find return null, and the
 * GetComponent call after it then throws.
 */
using UnityEngine;
public class uiUINewYearBossExchangeShopWindow : MonoBehaviour
{
public MyText TitleText;
public ButtonPress CloseButton;
public MyText CurrencyNumber;
public MyText CountDownText_MyText;
public UnityEngine.UI.ContentSizeFitter CountDownText_ContentSizeFitter;
public UnityEngine.UI.ScrollRect ScrollView;
public UnityEngine.RectTransform Content;

private void Awake()
{
this.TitleText = this.transform.Find("#Content/#Background/TitleText").GetComponent<MyText>();
this.CloseButton = this.transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
this.CurrencyNumber = this.transform.Find("#Content/#CurrencyBackground/CurrencyNumber").GetComponent<MyText>();
this.CountDownText_MyText = this.transform.Find("#Content/CountDownText").GetComponent<MyText>();
this.CountDownText_ContentSizeFitter = this.transform.Find("#Content/CountDownText").GetComponent<UnityEngine.UI.ContentSizeFitter>();
this.ScrollView = this.transform.Find("#Content/ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
this.Content = this.transform.Find("#Content/ScrollView/Content").GetComponent<UnityEngine.RectTransform>();
}
}
