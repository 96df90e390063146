/*
 * Holds the exchange shop window's widgets, resolved in Awake by child path under #Content; a
 * renamed or moved child makes transform.Find return null, and the GetComponent call then throws.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterBossExchangeShopWindow : MonoBehaviour
{
    public MyText CountDownText_MyText;
    public ContentSizeFitter CountDownText_ContentSizeFitter;
    public MyText CurrencyNumber;
    public ButtonPress CloseButton;
    public ScrollRect ScrollView;
    public RectTransform Content;
    private void Awake()
    {
        CountDownText_MyText =  transform.Find("#Content/#TopBackground/#Background/CountDownText").GetComponent<MyText>();
        // The same CountDownText node supplies both its text and its ContentSizeFitter.
        CountDownText_ContentSizeFitter =  transform.Find("#Content/#TopBackground/#Background/CountDownText").GetComponent<ContentSizeFitter>();
        CurrencyNumber =  transform.Find("#Content/#TopBackground/#Background/#CurrencyBackground/CurrencyNumber").GetComponent<MyText>();
        CloseButton =  transform.Find("#Content/CloseButton").GetComponent<ButtonPress>();
        // ScrollView is the ScrollRect that the window later queries for its UICircularScrollView
        // component.
        ScrollView =  transform.Find("#Content/ScrollView").GetComponent<ScrollRect>();
        Content =  transform.Find("#Content/ScrollView/Content").GetComponent<RectTransform>();

    }
}
