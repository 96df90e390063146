// Generated UI MonoBehaviour Component
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On Awake, resolves the window's controls by hierarchy path and exposes them as fields for
/// UINewYearCumulativePayWindow.
/// </summary>
public class uiUINewYearCumulativePayWindow : MonoBehaviour
{
    public Image MainContent;
    public ButtonPress BtnClose;
    public Image imgBanner;
    public MyText txtTime;
    public ScrollRect RewardSV;
    public RectMask2D RewardViewport;
    public HorizontalLayoutGroup RewardContent_HorizontalLayoutGroup;
    public ContentSizeFitter RewardContent_ContentSizeFitter;
    public RectTransform DailyRewardNode;
    public RectTransform DailyRewardItem;
    public Image dailyRewardRedDot;
    public Image DailyRewardMask;
    public ScrollRect SV;
    public RectMask2D Viewport;
    public VerticalLayoutGroup Content;

    private void Awake()
    {
        // Every lookup is relative to this transform. If a node is renamed or moved, Find returns
        // null and the GetComponent call throws, so paths must follow the prefab.
        MainContent = transform.Find("MainContent").GetComponent<Image>();
        BtnClose = transform.Find("MainContent/#Top/BtnClose").GetComponent<ButtonPress>();
        imgBanner = transform.Find("MainContent/#Main/#Top/imgBanner").GetComponent<Image>();
        txtTime = transform.Find("MainContent/#Main/#Top/txtTime").GetComponent<MyText>();
        RewardSV = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV").GetComponent<ScrollRect>();
        RewardViewport = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport").GetComponent<RectMask2D>();
        // The same RewardContent object supplies both its layout group and its size fitter. The
        // window parents preview icons under the fitter's transform.
        RewardContent_HorizontalLayoutGroup = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<HorizontalLayoutGroup>();
        RewardContent_ContentSizeFitter = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<ContentSizeFitter>();
        DailyRewardNode = transform.Find("MainContent/#Main/#Top/DailyRewardNode").GetComponent<RectTransform>();
        // The trailing # is part of the node name and must match exactly. The window attaches its
        // daily reward icon to this node.
        DailyRewardItem = transform.Find("MainContent/#Main/#Top/DailyRewardNode/DailyRewardItem#").GetComponent<RectTransform>();
        dailyRewardRedDot = transform.Find("MainContent/#Main/#Top/DailyRewardNode/dailyRewardRedDot").GetComponent<Image>();
        DailyRewardMask = transform.Find("MainContent/#Main/#Top/DailyRewardNode/DailyRewardMask").GetComponent<Image>();
        // The window instantiates tier rows under this scroll view's content transform; the
        // Content field below points at that same node's layout group.
        SV = transform.Find("MainContent/#Main/#/SV").GetComponent<ScrollRect>();
        Viewport = transform.Find("MainContent/#Main/#/SV/Viewport").GetComponent<RectMask2D>();
        Content = transform.Find("MainContent/#Main/#/SV/Viewport/Content").GetComponent<VerticalLayoutGroup>();
    }
}
