/*
 * Finds, by child path, the window's tab row, background images, close button, panel area and
 * banner texts. Paths must match the prefab.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class uiUIReturnRewardWindow : MonoBehaviour
{	
    public HorizontalLayoutGroup content;
    public Image commonBg;
    public ButtonPress btnClose;
    public RectTransform contentNode;
    public RectTransform bannerNode;
    public Image bannerBg;
    public Image bannerImage;
    public MyText bannerName1;
    public MyText bannerName2;
    public MyText bannerDesc;
    public MyText bannerCountDown;
    void Awake()
    {
        // The tab button row sits outside #bg, under #UIReturnRewardTabNode.
        content = transform.Find("#UIReturnRewardTabNode/content").GetComponent<HorizontalLayoutGroup>();
        commonBg = transform.Find("#bg/commonBg").GetComponent<Image>();
        // The logic class attaches its close-window handler to this button in OnAwake.
        btnClose = transform.Find("#bg/#titleNode/btnClose").GetComponent<ButtonPress>();
        // Tab panels are created under this node.
        contentNode = transform.Find("#bg/contentNode").GetComponent<RectTransform>();
        bannerNode = transform.Find("#bg/bannerNode").GetComponent<RectTransform>();
        bannerBg = transform.Find("#bg/bannerNode/bannerBg").GetComponent<Image>();
        bannerImage = transform.Find("#bg/bannerNode/bannerImage").GetComponent<Image>();
        // InitBanner writes the same text ID to bannerName1 and bannerName2.
        bannerName1 = transform.Find("#bg/bannerNode/bannerImage/bannerName1").GetComponent<MyText>();
        bannerName2 = transform.Find("#bg/bannerNode/bannerImage/#/bannerName2").GetComponent<MyText>();
        bannerDesc = transform.Find("#bg/bannerNode/bannerImage/bannerDesc").GetComponent<MyText>();
        // The countdown text is rewritten by both InitBanner and each countdown event.
        bannerCountDown = transform.Find("#bg/bannerNode/bannerImage/bannerCountDown").GetComponent<MyText>();
    }
}
