/*
 * Binds the nodes of a window with a banner, currency count, countdown and pages by path in
 * Unity's Awake. Logic using these fields lives elsewhere. Nothing here sets values, so every
 * field holds only what Find and GetComponent return.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIThanksgivingWindow : MonoBehaviour
{
    /// <summary>
    /// A Spine UI skeleton that draws the banner animation.
    /// </summary>
    public SkeletonGraphic spineBanner;
    public MyText CurrencyCount_MyText;
    public ContentSizeFitter CurrencyCount_ContentSizeFitter;
    public MyText txtCountDown;
    public ButtonPress btnClose;
    public ButtonPress btnThor;
    public ButtonPress btnDemeter;
    public Image contentBg;
    public RectTransform tranContent;
    public HorizontalLayoutGroup tranPageList;
    private void Awake()
    {
        spineBanner = transform.Find("#banner/#bannerInfo/spineBanner").GetComponent<SkeletonGraphic>();
        // This node and the next lookup are the same node, so the text and its size fitter stay in
        // one object.
        CurrencyCount_MyText = transform.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<MyText>();
        CurrencyCount_ContentSizeFitter = transform.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<ContentSizeFitter>();
        txtCountDown = transform.Find("#banner/#bannerInfo/#cdBg/txtCountDown").GetComponent<MyText>();
        btnClose = transform.Find("#banner/#bannerInfo/btnClose").GetComponent<ButtonPress>();
        btnThor = transform.Find("#banner/#bannerInfo/btnThor").GetComponent<ButtonPress>();
        btnDemeter = transform.Find("#banner/#bannerInfo/btnDemeter").GetComponent<ButtonPress>();
        // The content background is also the root for the content and page-list lookups below.
        contentBg = transform.Find("contentBg").GetComponent<Image>();
        tranContent = transform.Find("contentBg/tranContent").GetComponent<RectTransform>();
        // The page list is laid out horizontally by its layout group.
        tranPageList = transform.Find("contentBg/tranPageList").GetComponent<HorizontalLayoutGroup>();
    }
}
