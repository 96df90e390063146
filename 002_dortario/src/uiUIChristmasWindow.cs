/*
 * View binding for the holiday window. On Unity's Awake it finds each widget by its path under
 * this transform and caches the component in public fields, which UIChristmasWindow reads through
 * its ui field. If a node is renamed or moved, Find returns null and the GetComponent call on it
 * throws.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class uiUIChristmasWindow : MonoBehaviour
{
    public SkeletonGraphic spineBanner;
    public  MyText CurrencyCount_MyText;
    public  ContentSizeFitter CurrencyCount_ContentSizeFitter;
    public  MyText   txtCountDown;
    public  ButtonPress   btnClose;
    public  ButtonPress   btnSkin1;
    public  ButtonPress   btnSkin2;
    public  ButtonPress   btnChristmasTree;
    public  Image contentBg;
    public  RectTransform tranContent;
    public  HorizontalLayoutGroup tranPageList;
    private void Awake()
    {
        var tmpref = transform;
        spineBanner = tmpref.Find("#banner/#bannerInfo/spineBanner").GetComponent<SkeletonGraphic>();
        // The same node supplies both the text and its size fitter.
        CurrencyCount_MyText = tmpref.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<MyText>();
        CurrencyCount_ContentSizeFitter = tmpref.Find("#banner/#bannerInfo/#CurrencyArea/CurrencyCount").GetComponent<ContentSizeFitter>();
        txtCountDown = tmpref.Find("#banner/#bannerInfo/#cdBg/txtCountDown").GetComponent<MyText>();
        btnClose = tmpref.Find("#banner/#bannerInfo/btnClose").GetComponent<ButtonPress>();
        btnSkin1 = tmpref.Find("#banner/#bannerInfo/btnSkin1").GetComponent<ButtonPress>();
        btnSkin2 = tmpref.Find("#banner/#bannerInfo/btnSkin2").GetComponent<ButtonPress>();
        btnChristmasTree = tmpref.Find("#banner/#bannerInfo/btnChristmasTree").GetComponent<ButtonPress>();
        contentBg = tmpref.Find("contentBg").GetComponent<Image>();
        // tranContent parents the per-page content views, and tranPageList parents the tab items.
        tranContent = tmpref.Find("contentBg/tranContent").GetComponent<RectTransform>();
        tranPageList = tmpref.Find("contentBg/tranPageList").GetComponent<HorizontalLayoutGroup>();
    }
}
