/*
 * Holds references to the lottery screen's widgets, so code can reach them by field instead of
 * searching. Awake fills every field by calling transform.Find with a slash-separated path
 * relative to this object, then GetComponent for the field's type. Paths must match node names
 * exactly, including each '#'. If a node is renamed or moved, Find returns null and that line
 * throws in Awake. The fields are public, so any value assigned before Awake is overwritten when
 * it runs.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIThanksgivingLottery : MonoBehaviour
{
    public MyText txtWheatCount;
    /// <summary>
    /// CurrencyCount_MyText and CurrencyCount_ContentSizeFitter are two components read from the
    /// same node.
    /// </summary>
    public MyText CurrencyCount_MyText;
    public ContentSizeFitter CurrencyCount_ContentSizeFitter;
    /// <summary>
    /// Center is the container under the outer scroll content that holds the wheel background,
    /// #RecordArea and RewardArea. Bottom is its sibling.
    /// </summary>
    public RectTransform Center;
    public Image ImgInternal;
    public RectTransform LotteryArea;
    /// <summary>
    /// RewardItem1 to RewardItem10 are ten slot transforms under LotteryArea. Their node names end
    /// in a literal '#' that the field names lack, so each path carries that suffix.
    /// </summary>
    public RectTransform RewardItem1;
    public RectTransform RewardItem2;
    public RectTransform RewardItem3;
    public RectTransform RewardItem4;
    public RectTransform RewardItem5;
    public RectTransform RewardItem6;
    public RectTransform RewardItem7;
    public RectTransform RewardItem8;
    public RectTransform RewardItem9;
    public RectTransform RewardItem10;
    /// <summary>
    /// Spine2 to Spine6 come from #LightSpines under the wheel background. Spine1 is declared
    /// further down and sits under #Spines, a different parent.
    /// </summary>
    public SkeletonGraphic Spine2;
    public SkeletonGraphic Spine3;
    public SkeletonGraphic Spine4;
    public SkeletonGraphic Spine5;
    public SkeletonGraphic Spine6;
    public MyText DrawCount_MyText;
    public ContentSizeFitter DrawCount_ContentSizeFitter;
    /// <summary>
    /// This is the inner scroll rect inside #RecordArea, not the outer #ScrollView node that every
    /// path starts from.
    /// </summary>
    public ScrollRect ScrollView;
    public Image Viewport_Image;
    public Mask Viewport_Mask;
    public ContentSizeFitter Content_ContentSizeFitter;
    public HorizontalLayoutGroup Content_HorizontalLayoutGroup;
    /// <summary>
    /// Progress_Slider and Progress_LayoutElement are both read from the Progress node inside the
    /// inner scroll content. That content node also supplies the ContentSizeFitter and
    /// HorizontalLayoutGroup fields.
    /// </summary>
    public Slider Progress_Slider;
    public LayoutElement Progress_LayoutElement;
    /// <summary>
    /// BigPrizeArea holds the big prize point text, the spine and the CommonBackground button. The
    /// button's children include the icon, the number text and RedDot.
    /// </summary>
    public RectTransform BigPrizeArea;
    public MyText BigPrizePoint_MyText;
    public ContentSizeFitter BigPrizePoint_ContentSizeFitter;
    public SkeletonGraphic BigPrizeSpine;
    public ButtonPress CommonBackground;
    public Image BigPrizeIcon;
    public MyText BigPrizeNumber_MyText;
    public ContentSizeFitter BigPrizeNumber_ContentSizeFitter;
    public Image RedDot;
    /// <summary>
    /// CheckedBackground is a sibling of CommonBackground under #Center, not its child.
    /// </summary>
    public RectTransform CheckedBackground;
    /// <summary>
    /// This field holds the grid layout component of the RewardArea node, not its transform.
    /// </summary>
    public GridLayoutGroup RewardArea;
    public RectTransform Bottom;
    /// <summary>
    /// DrawOnce and DrawTenTimes share one layout: a ButtonPress, a count text with its fitter
    /// under #Currency, and a label text beside it.
    /// </summary>
    public ButtonPress DrawOnce;
    public MyText DrawOnceCount_MyText;
    public ContentSizeFitter DrawOnceCount_ContentSizeFitter;
    public MyText DrawOnceText;
    public ButtonPress DrawTenTimes;
    public MyText DrawTenTimesCount_MyText;
    public ContentSizeFitter DrawTenTimesCount_ContentSizeFitter;
    public MyText DrawTenTimesText;
    public SkeletonGraphic Spine1;
    /// <summary>
    /// Mask is an Image component, unlike Viewport_Mask, which holds a UI Mask.
    /// </summary>
    public Image Mask;
    /// <summary>
    /// Runs the lookups once, when Unity wakes this component. Each line is its own hierarchy
    /// search, so nodes read for two component types are searched twice.
    /// </summary>
    private void Awake()
    {
        txtWheatCount = transform.Find("#Top/#Background/#WheatCount/txtWheatCount").GetComponent<MyText>();
        CurrencyCount_MyText = transform.Find("#Top/#CurrencyArea/CurrencyCount").GetComponent<MyText>();
        CurrencyCount_ContentSizeFitter = transform.Find("#Top/#CurrencyArea/CurrencyCount").GetComponent<ContentSizeFitter>();
        Center = transform.Find("#ScrollView/#Viewport/#Content/Center").GetComponent<RectTransform>();
        ImgInternal = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal").GetComponent<Image>();
        LotteryArea = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea").GetComponent<RectTransform>();
        RewardItem1 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem1#").GetComponent<RectTransform>();
        RewardItem2 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem2#").GetComponent<RectTransform>();
        RewardItem3 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem3#").GetComponent<RectTransform>();
        RewardItem4 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem4#").GetComponent<RectTransform>();
        RewardItem5 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem5#").GetComponent<RectTransform>();
        RewardItem6 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem6#").GetComponent<RectTransform>();
        RewardItem7 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem7#").GetComponent<RectTransform>();
        RewardItem8 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem8#").GetComponent<RectTransform>();
        RewardItem9 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem9#").GetComponent<RectTransform>();
        RewardItem10 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/ImgInternal/LotteryArea/RewardItem10#").GetComponent<RectTransform>();
        Spine2 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine2").GetComponent<SkeletonGraphic>();
        Spine3 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine3").GetComponent<SkeletonGraphic>();
        Spine4 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine4").GetComponent<SkeletonGraphic>();
        Spine5 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine5").GetComponent<SkeletonGraphic>();
        Spine6 = transform.Find("#ScrollView/#Viewport/#Content/Center/#Background/#LightSpines/Spine6").GetComponent<SkeletonGraphic>();
        DrawCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<MyText>();
        DrawCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/DrawCount").GetComponent<ContentSizeFitter>();
        ScrollView = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView").GetComponent<ScrollRect>();
        Viewport_Image = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Image>();
        // Viewport_Image and Viewport_Mask share the Viewport node. If the node exists but lacks a
        // component type, GetComponent returns null and nothing fails until that field is used.
        Viewport_Mask = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport").GetComponent<Mask>();
        Content_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<ContentSizeFitter>();
        Content_HorizontalLayoutGroup = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<HorizontalLayoutGroup>();
        Progress_Slider = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<Slider>();
        Progress_LayoutElement = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<LayoutElement>();
        BigPrizeArea = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea").GetComponent<RectTransform>();
        BigPrizePoint_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<MyText>();
        BigPrizePoint_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<ContentSizeFitter>();
        BigPrizeSpine = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/BigPrizeSpine").GetComponent<SkeletonGraphic>();
        CommonBackground = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground").GetComponent<ButtonPress>();
        BigPrizeIcon = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeIcon").GetComponent<Image>();
        BigPrizeNumber_MyText = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<MyText>();
        BigPrizeNumber_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<ContentSizeFitter>();
        RedDot = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/RedDot").GetComponent<Image>();
        CheckedBackground = transform.Find("#ScrollView/#Viewport/#Content/Center/#RecordArea/BigPrizeArea/#Center/CheckedBackground").GetComponent<RectTransform>();
        RewardArea = transform.Find("#ScrollView/#Viewport/#Content/Center/RewardArea").GetComponent<GridLayoutGroup>();
        Bottom = transform.Find("#ScrollView/#Viewport/#Content/Bottom").GetComponent<RectTransform>();
        DrawOnce = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce").GetComponent<ButtonPress>();
        DrawOnceCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<MyText>();
        DrawOnceCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<ContentSizeFitter>();
        DrawOnceText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawOnce/DrawOnceText").GetComponent<MyText>();
        DrawTenTimes = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes").GetComponent<ButtonPress>();
        DrawTenTimesCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<MyText>();
        DrawTenTimesCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<ContentSizeFitter>();
        DrawTenTimesText = transform.Find("#ScrollView/#Viewport/#Content/Bottom/DrawTenTimes/DrawTenTimesText").GetComponent<MyText>();
        // Spine1's path leaves Center and goes through #Spines directly under the outer content.
        Spine1 = transform.Find("#ScrollView/#Viewport/#Content/#Spines/Spine1").GetComponent<SkeletonGraphic>();
        // This is the only lookup outside #ScrollView, so the Mask node must be a direct child of
        // this object.
        Mask = transform.Find("Mask").GetComponent<Image>();
    }
}
