/*
 * Holds references to the battle pass panel's child components, resolved in Awake from fixed
 * hierarchy paths under this object. UIBattlePassContent reaches them through its ui field.
 */
using UnityEngine;
using UnityEngine.UI;

public class uiUIBattlePassContent : MonoBehaviour
{
    public Image bannerRegion;
    public MyText BPTitle;
    public MyText BPTitleUp;
    public MyText countDownText;
    public RectTransform Mid;
    public Image midRegion;
    public Image progressBar;
    public Image expIcon;
    public MyText curLvText;
    public MyText progressBarText;
    public Image vipLowTitle_Image;
    public PurchaseButton vipLowTitle_PurchaseButton;
    public Image priceBg2;
    public MyText vipLowPrice;
    public Image vipHighTitle_Image;
    public PurchaseButton vipHighTitle_PurchaseButton;
    public Image priceBg3;
    public MyText vipHighPrice;
    public ScrollRect scrollRect;
    public RectTransform rewardList;
    public Image seperateLine;
    public ButtonPress addIcon;
    public RectTransform nextAwardNode;
    public Image hasgainAllNode;
    public ButtonPress TaskBtn;
    public Image taskRedDot;
    
    /// <summary>
    /// Each path must exist under this transform; Find returns null for a missing child, and the
    /// GetComponent call on it then throws. vipLowTitle and vipHighTitle each give both an Image
    /// and a PurchaseButton from the same object. rewardList and seperateLine are siblings under
    /// #Viewport, which is why the separator is placed from rewardList's y. addIcon is a child of
    /// seperateLine, so it moves with the line.
    /// </summary>
    void Awake()
    {
        bannerRegion = transform.Find("bannerRegion").GetComponent<Image>();
        BPTitle = transform.Find("bannerRegion/#TitleNode/BPTitle").GetComponent<MyText>();
        BPTitleUp = transform.Find("bannerRegion/#TitleNode/#rectmask2d/BPTitleUp").GetComponent<MyText>();
        countDownText = transform.Find("bannerRegion/#countDownNode/countDownText").GetComponent<MyText>();
        Mid = transform.Find("Mid").GetComponent<RectTransform>();
        midRegion = transform.Find("Mid/midRegion").GetComponent<Image>();
        progressBar = transform.Find("Mid/midRegion/#progressNode/progressBar").GetComponent<Image>();
        expIcon = transform.Find("Mid/midRegion/#progressNode/expIcon").GetComponent<Image>();
        curLvText = transform.Find("Mid/midRegion/#progressNode/#bg/curLvText").GetComponent<MyText>();
        progressBarText = transform.Find("Mid/midRegion/#progressNode/progressBarText").GetComponent<MyText>();
        vipLowTitle_Image = transform.Find("Mid/#rewardTitleNode/vipLowTitle").GetComponent<Image>();
        vipLowTitle_PurchaseButton = transform.Find("Mid/#rewardTitleNode/vipLowTitle").GetComponent<PurchaseButton>();
        priceBg2 = transform.Find("Mid/#rewardTitleNode/vipLowTitle/priceBg2").GetComponent<Image>();
        vipLowPrice = transform.Find("Mid/#rewardTitleNode/vipLowTitle/priceBg2/vipLowPrice").GetComponent<MyText>();
        vipHighTitle_Image = transform.Find("Mid/#rewardTitleNode/vipHighTitle").GetComponent<Image>();
        vipHighTitle_PurchaseButton = transform.Find("Mid/#rewardTitleNode/vipHighTitle").GetComponent<PurchaseButton>();
        priceBg3 = transform.Find("Mid/#rewardTitleNode/vipHighTitle/priceBg3").GetComponent<Image>();
        vipHighPrice = transform.Find("Mid/#rewardTitleNode/vipHighTitle/priceBg3/vipHighPrice").GetComponent<MyText>();
        // The content script also looks up the #Viewport child of this scroll rect by name to get
        // the viewport height, so that name must stay as it is.
        scrollRect = transform.Find("Mid/scrollRect").GetComponent<ScrollRect>();
        rewardList = transform.Find("Mid/scrollRect/#Viewport/rewardList").GetComponent<RectTransform>();
        seperateLine = transform.Find("Mid/scrollRect/#Viewport/seperateLine").GetComponent<Image>();
        addIcon = transform.Find("Mid/scrollRect/#Viewport/seperateLine/addIcon").GetComponent<ButtonPress>();
        nextAwardNode = transform.Find("Mid/nextAwardNode").GetComponent<RectTransform>();
        hasgainAllNode = transform.Find("Mid/hasgainAllNode").GetComponent<Image>();
        TaskBtn = transform.Find("TaskBtn").GetComponent<ButtonPress>();
        taskRedDot = transform.Find("TaskBtn/taskRedDot").GetComponent<Image>();
    }
}
