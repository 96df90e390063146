/*
 * Binds the New Year window's header widgets, role buttons, content area and tab row by fixed
 * child paths when the object wakes. The window class reads these fields from its own OnAwake
 * onward.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUINewYearWindow : MonoBehaviour
{
    public SkeletonGraphic spineBanner;
    public MyText CurrencyCount_MyText;
    public ContentSizeFitter CurrencyCount_ContentSizeFitter;
    public MyText txtCountDown;
    public ButtonPress btnClose;
    public ButtonPress btnRole1;
    public ButtonPress btnRole2;
    public SkeletonGraphic SpineRole2;
    public Image contentBg;
    public RectTransform tranContent;
    public HorizontalLayoutGroup tranPageList;

    private void Awake()
    {
        spineBanner = transform.Find("#banner/#bannerInfo/spineBanner").GetComponent<SkeletonGraphic>();
        CurrencyCount_MyText = transform.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<MyText>();
        // The same CurrencyCount object supplies both the text and its size fitter.
        CurrencyCount_ContentSizeFitter = transform.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<ContentSizeFitter>();
        txtCountDown = transform.Find("#banner/#bannerInfo/#cdBg/txtCountDown").GetComponent<MyText>();
        btnClose = transform.Find("#banner/#bannerInfo/btnClose").GetComponent<ButtonPress>();
        btnRole1 = transform.Find("#banner/#bannerInfo/btnRole1").GetComponent<ButtonPress>();
        btnRole2 = transform.Find("#banner/#bannerInfo/btnRole2").GetComponent<ButtonPress>();
        // SpineRole2 is a child of btnRole2, so the animated role sits inside the clickable
        // button.
        SpineRole2 = transform.Find("#banner/#bannerInfo/btnRole2/SpineRole2").GetComponent<SkeletonGraphic>();
        contentBg = transform.Find("contentBg").GetComponent<Image>();
        // Both the page parent and the tab row live under contentBg, next to each other.
        tranContent = transform.Find("contentBg/tranContent").GetComponent<RectTransform>();
        tranPageList = transform.Find("contentBg/tranPageList").GetComponent<HorizontalLayoutGroup>();
    }
}
