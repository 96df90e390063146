/*
 * Binding template that, when Unity calls Awake, resolves each widget of the cumulative-pay window
 * from a fixed child path under its own transform. Each widget is stored in a public field, which
 * UIBirthdayOneCumulativePayWindow reads through its ui field.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dortario.Framework;

/// <summary>
/// 生日活动1，累冲活动界面 绑定模板
/// </summary>
public class uiUIBirthdayOneCumulativePayWindow : MonoBehaviour
{
    /// <summary>
    /// 主内容区域背景
    /// </summary>
    public Image MainContent;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public ButtonPress BtnClose;

    /// <summary>
    /// 活动banner
    /// </summary>
    public Image imgBanner;

    /// <summary>
    /// 倒计时文本
    /// </summary>
    public MyText txtTime;

    /// <summary>
    /// 奖励预览滚动区域
    /// </summary>
    public ScrollRect RewardSV;

    /// <summary>
    /// 奖励预览视口范围
    /// </summary>
    public RectMask2D RewardViewport;

    /// <summary>
    /// 奖励预览内容容器-水平布局
    /// </summary>
    public HorizontalLayoutGroup RewardContent_HorizontalLayoutGroup;

    /// <summary>
    /// 奖励预览内容容器-内容大小自适应
    /// </summary>
    public ContentSizeFitter RewardContent_ContentSizeFitter;

    /// <summary>
    /// 每日钻石领取节点
    /// </summary>
    public RectTransform DailyRewardNode;

    /// <summary>
    /// 每日钻石奖励物体
    /// </summary>
    public RectTransform DailyRewardItem;

    /// <summary>
    /// 每日钻石奖励领取时-可领取的小红点
    /// </summary>
    public Image dailyRewardRedDot;

    /// <summary>
    /// 每日钻石奖励领取时-领取的对号
    /// </summary>
    public Image DailyRewardMask;

    /// <summary>
    /// 奖励领取滚动区域
    /// </summary>
    public ScrollRect SV;

    /// <summary>
    /// 视口范围遮罩
    /// </summary>
    public RectMask2D Viewport;

    /// <summary>
    /// 奖励领取容器-垂直布局
    /// </summary>
    public VerticalLayoutGroup Content;

    /// <summary>
    /// 组件初始化方法
    /// </summary>
    private void Awake()
    {
        // Paths must match the prefab hierarchy literally, '#' segments included; if a node is
        // missing, Find returns null and the chained GetComponent throws.
        MainContent = transform.Find("MainContent").GetComponent<Image>();
        BtnClose = transform.Find("MainContent/#Top/BtnClose").GetComponent<ButtonPress>();
        imgBanner = transform.Find("MainContent/#Main/#Top/imgBanner").GetComponent<Image>();
        // The window rewrites the countdown text here on every timer tick.
        txtTime = transform.Find("MainContent/#Main/#Top/txtTime").GetComponent<MyText>();
        RewardSV = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV").GetComponent<ScrollRect>();
        RewardViewport = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport").GetComponent<RectMask2D>();
        // Both layout fields come from the same RewardContent node; the window parents preview
        // icons under the ContentSizeFitter's transform.
        RewardContent_HorizontalLayoutGroup = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<HorizontalLayoutGroup>();
        RewardContent_ContentSizeFitter = transform.Find("MainContent/#Main/#Top/#/#RewardPreviewNode/RewardSV/RewardViewport/RewardContent").GetComponent<ContentSizeFitter>();
        DailyRewardNode = transform.Find("MainContent/#Main/#Top/DailyRewardNode").GetComponent<RectTransform>();
        // The trailing '#' is part of the node name; the window awaits the daily diamond icon's
        // Awake on this node.
        DailyRewardItem = transform.Find("MainContent/#Main/#Top/DailyRewardNode/DailyRewardItem#").GetComponent<RectTransform>();
        // The window shows this red dot while today's diamond is unclaimed, and the mask below
        // once it is claimed.
        dailyRewardRedDot = transform.Find("MainContent/#Main/#Top/DailyRewardNode/dailyRewardRedDot").GetComponent<Image>();
        DailyRewardMask = transform.Find("MainContent/#Main/#Top/DailyRewardNode/DailyRewardMask").GetComponent<Image>();
        SV = transform.Find("MainContent/#Main/#/SV").GetComponent<ScrollRect>();
        Viewport = transform.Find("MainContent/#Main/#/SV/Viewport").GetComponent<RectMask2D>();
        // Reward rows are created under this vertical layout's transform.
        Content = transform.Find("MainContent/#Main/#/SV/Viewport/Content").GetComponent<VerticalLayoutGroup>();
    }
}
