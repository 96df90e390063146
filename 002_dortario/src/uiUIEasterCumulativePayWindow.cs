/*
 * Caches every component the cumulative-pay window binds to, found by fixed hierarchy paths under
 * the window root during Unity's Awake. The paths must match the prefab exactly. If Find returns
 * null, the chained GetComponent throws and every field after it stays unassigned.
 */
using ET;
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;

public class uiUIEasterCumulativePayWindow : MonoBehaviour
{
    public ButtonPress BtnClose;
    public Image imgBanner;
    public MyText txtTime;
    public HorizontalLayoutGroup RewardContent_HorizontalLayoutGroup;
    public ContentSizeFitter RewardContent_ContentSizeFitter;
    public RectTransform DailyRewardNode;
    public RectTransform DailyRewardItem;
    public Image dailyRewardRedDot;
    public Image DailyRewardMask;
    public ScrollRect SV;
    public RectMask2D Viewport;
    public VerticalLayoutGroup Content;
    public ButtonPress BtnInactiveBG_All;
    public Image BtnActiveBG_All;
    public ButtonPress BtnInactiveBG_Day;
    public Image BtnActiveBG_Day;

    private void Awake()
    {
        BtnClose = transform.Find("#Main/#Top/BtnClose").GetComponent<ButtonPress>();
        imgBanner = transform.Find("#Main/#Middle/#Top/imgBanner").GetComponent<Image>();
        txtTime = transform.Find("#Main/#Middle/#Top/txtTime").GetComponent<MyText>();
        // RewardContent_HorizontalLayoutGroup and RewardContent_ContentSizeFitter are two
        // components of the same RewardContent object, and the window parents its preview reward
        // icons under that object's transform.
        RewardContent_HorizontalLayoutGroup = transform.Find("#Main/#Middle/#Top/#Reward/#RewardPreviewNode/#RewardSV/#RewardViewport/RewardContent").GetComponent<HorizontalLayoutGroup>();
        RewardContent_ContentSizeFitter = transform.Find("#Main/#Middle/#Top/#Reward/#RewardPreviewNode/#RewardSV/#RewardViewport/RewardContent").GetComponent<ContentSizeFitter>();
        DailyRewardNode = transform.Find("#Main/#Middle/#Top/DailyRewardNode").GetComponent<RectTransform>();
        // This child's name ends with '#', which must stay in the path for Find to match it.
        DailyRewardItem = transform.Find("#Main/#Middle/#Top/DailyRewardNode/DailyRewardItem#").GetComponent<RectTransform>();
        dailyRewardRedDot = transform.Find("#Main/#Middle/#Top/DailyRewardNode/dailyRewardRedDot").GetComponent<Image>();
        DailyRewardMask = transform.Find("#Main/#Middle/#Top/DailyRewardNode/DailyRewardMask").GetComponent<Image>();
        SV = transform.Find("#Main/#Middle/#ContentScrollView/SV").GetComponent<ScrollRect>();
        Viewport = transform.Find("#Main/#Middle/#ContentScrollView/SV/Viewport").GetComponent<RectMask2D>();
        // Vertical layout inside the scroll view's viewport; the window spawns its reward-tier
        // rows under this transform.
        Content = transform.Find("#Main/#Middle/#ContentScrollView/SV/Viewport/Content").GetComponent<VerticalLayoutGroup>();
        // #BtnAll and #BtnPer each hold a pressable inactive background and a separate image for
        // the active background, read from sibling objects.
        BtnInactiveBG_All = transform.Find("#Main/#Bottom/#BtnAll/BtnInactiveBG_All").GetComponent<ButtonPress>();
        BtnActiveBG_All = transform.Find("#Main/#Bottom/#BtnAll/BtnActiveBG_All").GetComponent<Image>();
        BtnInactiveBG_Day = transform.Find("#Main/#Bottom/#BtnPer/BtnInactiveBG_Day").GetComponent<ButtonPress>();
        BtnActiveBG_Day = transform.Find("#Main/#Bottom/#BtnPer/BtnActiveBG_Day").GetComponent<Image>();
    }
}
