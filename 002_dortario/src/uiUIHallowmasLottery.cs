/*
 * Binds the lottery panel's child objects to public fields by finding each one under a fixed
 * hierarchy path in Awake and taking its component. UIHallowmasLottery reads these fields to wire
 * the buttons, place the cells, size the progress bar and run the reward animations. Several
 * fields share one node, such as a text with its ContentSizeFitter or an Image with its Mask.
 * Moving or renaming one node therefore breaks every field that points at it.
 */
using UnityEngine;

public class uiUIHallowmasLottery : MonoBehaviour
{
    public MyText CurrencyCount_MyText;
    public UnityEngine.UI.ContentSizeFitter CurrencyCount_ContentSizeFitter;
    /// <summary>
    /// The two draw buttons: the lottery controller subscribes to them and turns interactable off
    /// for the length of a spin.
    /// </summary>
    public ButtonPress DrawOnce;
    public MyText DrawOnceCount_MyText;
    public UnityEngine.UI.ContentSizeFitter DrawOnceCount_ContentSizeFitter;
    public MyText DrawOnceText;
    public ButtonPress DrawTenTimes;
    public MyText DrawTenTimesCount_MyText;
    public UnityEngine.UI.ContentSizeFitter DrawTenTimesCount_ContentSizeFitter;
    public MyText DrawTenTimesText;
    /// <summary>
    /// Four containers that receive the lottery cells three at a time, filled in Group1 to Group4
    /// order; horizontal and vertical groups alternate.
    /// </summary>
    public UnityEngine.UI.HorizontalLayoutGroup Group1;
    public UnityEngine.UI.VerticalLayoutGroup Group2;
    public UnityEngine.UI.HorizontalLayoutGroup Group3;
    public UnityEngine.UI.VerticalLayoutGroup Group4;
    /// <summary>
    /// Played with its start and idle animations by the draw flow; raycastTarget is on only while a
    /// spin runs.
    /// </summary>
    public Spine.Unity.SkeletonGraphic Spine;
    public MyText DrawCount_MyText;
    public UnityEngine.UI.ContentSizeFitter DrawCount_ContentSizeFitter;
    /// <summary>
    /// Its horizontalNormalizedPosition is tweened toward the next unclaimed cumulative reward.
    /// </summary>
    public UnityEngine.UI.ScrollRect ScrollView;
    /// <summary>
    /// Its rect width is subtracted from the content width to get the scroll range.
    /// </summary>
    public UnityEngine.UI.Image Viewport_Image;
    public UnityEngine.UI.Mask Viewport_Mask;
    /// <summary>
    /// Parent of the cumulative reward cells; its width, padding, spacing and child count feed the
    /// progress calculation.
    /// </summary>
    public UnityEngine.UI.ContentSizeFitter Content_ContentSizeFitter;
    public UnityEngine.UI.HorizontalLayoutGroup Content_HorizontalLayoutGroup;
    /// <summary>
    /// Progress is a child of Content, which is why the controller subtracts one from Content's
    /// child count; its offsetMax.x is added to the progress width.
    /// </summary>
    public UnityEngine.UI.Slider Progress_Slider;
    public UnityEngine.UI.LayoutElement Progress_LayoutElement;
    public RectTransform BigPrizeArea;
    public MyText BigPrizePoint_MyText;
    public UnityEngine.UI.ContentSizeFitter BigPrizePoint_ContentSizeFitter;
    public Spine.Unity.SkeletonGraphic BigPrizeSpine;
    /// <summary>
    /// Clicking claims the big prize or opens its info window; OnFocusBigPrize pulses its scale.
    /// </summary>
    public ButtonPress CommonBackground;
    public UnityEngine.UI.Image BigPrizeIcon;
    public MyText BigPrizeNumber_MyText;
    public UnityEngine.UI.ContentSizeFitter BigPrizeNumber_ContentSizeFitter;
    /// <summary>
    /// Shown when the big prize is reachable but unclaimed, and hidden once it is claimed.
    /// </summary>
    public UnityEngine.UI.Image RedDot;
    /// <summary>
    /// Active once the big prize is claimed; OnFocusBigPrize also reads it as the claimed flag.
    /// </summary>
    public RectTransform CheckedBackground;
    /// <summary>
    /// Its children's world positions are the start points of multi-reward flights.
    /// </summary>
    public UnityEngine.UI.GridLayoutGroup RewardArea;
    /// <summary>
    /// Overlay shown while rewards fly.
    /// </summary>
    public UnityEngine.UI.Image Mask;

    /// <summary>
    /// Transform.Find takes paths relative to this object. If a node is renamed or moved, Find
    /// returns null and the GetComponent call throws, so these paths must follow the prefab
    /// hierarchy. Values assigned in the Inspector are overwritten here.
    /// </summary>
    private void Awake()
    {
        CurrencyCount_MyText = transform.Find("#Top/#CurrencyArea/CurrencyCount").GetComponent<MyText>();
        CurrencyCount_ContentSizeFitter = transform.Find("#Top/#CurrencyArea/CurrencyCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        // The # characters are literal parts of node names and must match exactly.
        DrawOnce = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawOnce").GetComponent<ButtonPress>();
        DrawOnceCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<MyText>();
        DrawOnceCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawOnce/#Currency/DrawOnceCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        DrawOnceText = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawOnce/DrawOnceText").GetComponent<MyText>();
        DrawTenTimes = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawTenTimes").GetComponent<ButtonPress>();
        DrawTenTimesCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<MyText>();
        DrawTenTimesCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawTenTimes/#Currency/DrawTenTimesCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        DrawTenTimesText = transform.Find("#ScrollView/#Viewport/#Content/#Bottom/DrawTenTimes/DrawTenTimesText").GetComponent<MyText>();
        Group1 = transform.Find("#ScrollView/#Viewport/#Content/#Center/#LotteryArea/Group1").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        Group2 = transform.Find("#ScrollView/#Viewport/#Content/#Center/#LotteryArea/Group2").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        Group3 = transform.Find("#ScrollView/#Viewport/#Content/#Center/#LotteryArea/Group3").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        Group4 = transform.Find("#ScrollView/#Viewport/#Content/#Center/#LotteryArea/Group4").GetComponent<UnityEngine.UI.VerticalLayoutGroup>();
        Spine = transform.Find("#ScrollView/#Viewport/#Content/#Center/Spine").GetComponent<Spine.Unity.SkeletonGraphic>();
        DrawCount_MyText = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/DrawCount").GetComponent<MyText>();
        DrawCount_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/DrawCount").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        ScrollView = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/ScrollView").GetComponent<UnityEngine.UI.ScrollRect>();
        Viewport_Image = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/ScrollView/Viewport").GetComponent<UnityEngine.UI.Image>();
        Viewport_Mask = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/ScrollView/Viewport").GetComponent<UnityEngine.UI.Mask>();
        // Content and Progress are looked up by separate full paths, even though Progress sits
        // under Content.
        Content_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        Content_HorizontalLayoutGroup = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/ScrollView/Viewport/Content").GetComponent<UnityEngine.UI.HorizontalLayoutGroup>();
        Progress_Slider = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<UnityEngine.UI.Slider>();
        Progress_LayoutElement = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/ScrollView/Viewport/Content/Progress").GetComponent<UnityEngine.UI.LayoutElement>();
        BigPrizeArea = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea").GetComponent<RectTransform>();
        BigPrizePoint_MyText = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<MyText>();
        BigPrizePoint_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/BigPrizePoint").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        BigPrizeSpine = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/#Center/BigPrizeSpine").GetComponent<Spine.Unity.SkeletonGraphic>();
        CommonBackground = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/#Center/CommonBackground").GetComponent<ButtonPress>();
        BigPrizeIcon = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeIcon").GetComponent<UnityEngine.UI.Image>();
        BigPrizeNumber_MyText = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<MyText>();
        BigPrizeNumber_ContentSizeFitter = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/BigPrizeNumber").GetComponent<UnityEngine.UI.ContentSizeFitter>();
        RedDot = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/#Center/CommonBackground/RedDot").GetComponent<UnityEngine.UI.Image>();
        CheckedBackground = transform.Find("#ScrollView/#Viewport/#Content/#Center/#RecordArea/BigPrizeArea/#Center/CheckedBackground").GetComponent<RectTransform>();
        RewardArea = transform.Find("#ScrollView/#Viewport/#Content/#Center/RewardArea").GetComponent<UnityEngine.UI.GridLayoutGroup>();
        // Mask is a direct child of this object, outside the #ScrollView branch.
        Mask = transform.Find("Mask").GetComponent<UnityEngine.UI.Image>();
    }
}
