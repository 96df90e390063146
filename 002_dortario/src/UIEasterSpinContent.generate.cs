/*
 * Holds direct references to the spin panel's widgets, looked up once in Awake by fixed paths
 * under this transform, so UIEasterSpinContent can use them as plain fields. Each path must match
 * the prefab hierarchy: a missing node makes transform.Find return null and the following
 * GetComponent call throw. Several fields come from one node, such as the draw-count text and its
 * size fitter, or the content row's fitter and layout group.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class uiUIEasterSpinContent : MonoBehaviour
{
    public ScrollRect DesktopScroll;
    /// <summary>
    /// Parent of the egg positions; UIEasterSpinContent creates one egg slot under each child and
    /// puts its hammers under this node itself.
    /// </summary>
    public RectTransform EggsArea;
    /// <summary>
    /// Ten egg anchor points; the one-smash index range 0 to 9 lines up with these.
    /// </summary>
    public RectTransform EggSlotPos1;
    public RectTransform EggSlotPos2;
    public RectTransform EggSlotPos3;
    public RectTransform EggSlotPos4;
    public RectTransform EggSlotPos5;
    public RectTransform EggSlotPos6;
    public RectTransform EggSlotPos7;
    public RectTransform EggSlotPos8;
    public RectTransform EggSlotPos9;
    public RectTransform EggSlotPos10;
    public MyText DrawCount_MyText;
    public ContentSizeFitter DrawCount_ContentSizeFitter;
    public ScrollRect CumRewardScrollView;
    public Image CumRewardsViewport_Image;
    public Mask CumRewardsViewport_Mask;
    /// <summary>
    /// Content node of the cumulative row; its width, padding and spacing feed the scroll and
    /// progress maths.
    /// </summary>
    public ContentSizeFitter ComulativeRewardContent_ContentSizeFitter;
    public HorizontalLayoutGroup ComulativeRewardContent_HorizontalLayoutGroup;
    /// <summary>
    /// Child of the content row, which is why the cell count in the progress maths subtracts one.
    /// </summary>
    public Slider Progress_Slider;
    public LayoutElement Progress_LayoutElement;
    public RectTransform UIEasterSpineGrandPrize;
    public ButtonPress BtnOneKill;
    public MyText OneKillPrice;
    public MyText OneKillTips;
    public ButtonPress BtnTenKill;
    public MyText TenKillPrice;
    public MyText TenKillTips;
    /// <summary>
    /// Full-panel blocker shown while rewards fly.
    /// </summary>
    public Image Mask;

    private void Awake()
    {
        // Paths are relative to this object, and names containing '#' are looked up with that
        // character included.
        DesktopScroll = transform.Find("#Desktop/DesktopScroll").GetComponent<ScrollRect>();
        EggsArea = transform.Find("EggsArea").GetComponent<RectTransform>();
        EggSlotPos1 = transform.Find("EggsArea/EggSlotPos1#").GetComponent<RectTransform>();
        EggSlotPos2 = transform.Find("EggsArea/EggSlotPos2#").GetComponent<RectTransform>();
        EggSlotPos3 = transform.Find("EggsArea/EggSlotPos3#").GetComponent<RectTransform>();
        EggSlotPos4 = transform.Find("EggsArea/EggSlotPos4#").GetComponent<RectTransform>();
        EggSlotPos5 = transform.Find("EggsArea/EggSlotPos5#").GetComponent<RectTransform>();
        EggSlotPos6 = transform.Find("EggsArea/EggSlotPos6#").GetComponent<RectTransform>();
        EggSlotPos7 = transform.Find("EggsArea/EggSlotPos7#").GetComponent<RectTransform>();
        EggSlotPos8 = transform.Find("EggsArea/EggSlotPos8#").GetComponent<RectTransform>();
        EggSlotPos9 = transform.Find("EggsArea/EggSlotPos9#").GetComponent<RectTransform>();
        EggSlotPos10 = transform.Find("EggsArea/EggSlotPos10#").GetComponent<RectTransform>();
        DrawCount_MyText = transform.Find("#RecordArea/DrawCount").GetComponent<MyText>();
        DrawCount_ContentSizeFitter = transform.Find("#RecordArea/DrawCount").GetComponent<ContentSizeFitter>();
        CumRewardScrollView = transform.Find("#RecordArea/CumRewardScrollView").GetComponent<ScrollRect>();
        CumRewardsViewport_Image = transform.Find("#RecordArea/CumRewardScrollView/CumRewardsViewport").GetComponent<Image>();
        CumRewardsViewport_Mask = transform.Find("#RecordArea/CumRewardScrollView/CumRewardsViewport").GetComponent<Mask>();
        ComulativeRewardContent_ContentSizeFitter = transform.Find("#RecordArea/CumRewardScrollView/CumRewardsViewport/ComulativeRewardContent").GetComponent<ContentSizeFitter>();
        ComulativeRewardContent_HorizontalLayoutGroup = transform.Find("#RecordArea/CumRewardScrollView/CumRewardsViewport/ComulativeRewardContent").GetComponent<HorizontalLayoutGroup>();
        Progress_Slider = transform.Find("#RecordArea/CumRewardScrollView/CumRewardsViewport/ComulativeRewardContent/Progress").GetComponent<Slider>();
        Progress_LayoutElement = transform.Find("#RecordArea/CumRewardScrollView/CumRewardsViewport/ComulativeRewardContent/Progress").GetComponent<LayoutElement>();
        UIEasterSpineGrandPrize = transform.Find("#RecordArea/UIEasterSpineGrandPrize#").GetComponent<RectTransform>();
        BtnOneKill = transform.Find("#BtnArea/BtnOneKill").GetComponent<ButtonPress>();
        OneKillPrice = transform.Find("#BtnArea/BtnOneKill/OneKillPrice").GetComponent<MyText>();
        OneKillTips = transform.Find("#BtnArea/BtnOneKill/OneKillTips").GetComponent<MyText>();
        BtnTenKill = transform.Find("#BtnArea/BtnTenKill").GetComponent<ButtonPress>();
        TenKillPrice = transform.Find("#BtnArea/BtnTenKill/TenKillPrice").GetComponent<MyText>();
        TenKillTips = transform.Find("#BtnArea/BtnTenKill/TenKillTips").GetComponent<MyText>();
        Mask = transform.Find("Mask").GetComponent<Image>();
    }
}
