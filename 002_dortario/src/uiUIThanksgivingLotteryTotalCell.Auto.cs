/*
 * Holds references to a milestone reward cell's widgets, filled in Awake by finding each child
 * path under this object and reading the field's component type. If a path is missing, Find
 * returns null and that line throws. UIThanksgivingLotteryTotalCell drives these fields. It shows
 * TacticalBackground, EquipBackground or Icon depending on the reward type, and toggles
 * CheckedBackground, CanReceiveBackground and RedDot from the claim state. It also listens to
 * CommonBackground and CanReceiveBackground as buttons.
 */
using Dortario.Framework;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class uiUIThanksgivingLotteryTotalCell : MonoBehaviour
{
    public MyText Point_MyText;
    public ContentSizeFitter Point_ContentSizeFitter;
    public ButtonPress CommonBackground;
    public ButtonPress CanReceiveBackground;
    /// <summary>
    /// SpineNode is a child of CanReceiveBackground, so it is inactive whenever that button object
    /// is inactive.
    /// </summary>
    public SkeletonGraphic SpineNode;
    public Image TacticalBackground_Image;
    public CanvasGroup TacticalBackground_CanvasGroup;
    public Image TaticalIcon;
    public HorizontalLayoutGroup StarArea;
    /// <summary>
    /// Star is the template InitView clones under StarArea; the template itself counts as the first
    /// star.
    /// </summary>
    public Image Star;
    public Image EquipBackground_Image;
    public CanvasGroup EquipBackground_CanvasGroup;
    public Image EquipIcon;
    public Image Icon;
    public MyText Count_MyText;
    public ContentSizeFitter Count_ContentSizeFitter;
    /// <summary>
    /// CheckedBackground and RedDot are switched together with CanReceiveBackground by RefreshView.
    /// </summary>
    public RectTransform CheckedBackground;
    public Image RedDot;
    private void Awake()
    {
        Point_MyText = transform.Find("Point").GetComponent<MyText>();
        Point_ContentSizeFitter = transform.Find("Point").GetComponent<ContentSizeFitter>();
        CommonBackground = transform.Find("CommonBackground").GetComponent<ButtonPress>();
        CanReceiveBackground = transform.Find("CanReceiveBackground").GetComponent<ButtonPress>();
        SpineNode = transform.Find("CanReceiveBackground/SpineNode").GetComponent<SkeletonGraphic>();
        TacticalBackground_Image = transform.Find("TacticalBackground").GetComponent<Image>();
        TacticalBackground_CanvasGroup = transform.Find("TacticalBackground").GetComponent<CanvasGroup>();
        TaticalIcon = transform.Find("TacticalBackground/TaticalIcon").GetComponent<Image>();
        StarArea = transform.Find("TacticalBackground/StarArea").GetComponent<HorizontalLayoutGroup>();
        Star = transform.Find("TacticalBackground/StarArea/Star").GetComponent<Image>();
        EquipBackground_Image = transform.Find("EquipBackground").GetComponent<Image>();
        EquipBackground_CanvasGroup = transform.Find("EquipBackground").GetComponent<CanvasGroup>();
        EquipIcon = transform.Find("EquipBackground/EquipIcon").GetComponent<Image>();
        Icon = transform.Find("Icon").GetComponent<Image>();
        Count_MyText = transform.Find("Count").GetComponent<MyText>();
        Count_ContentSizeFitter = transform.Find("Count").GetComponent<ContentSizeFitter>();
        CheckedBackground = transform.Find("CheckedBackground").GetComponent<RectTransform>();
        RedDot = transform.Find("RedDot").GetComponent<Image>();
    }
}
